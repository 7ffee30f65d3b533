/*
 * Edits the weekday flags and two '#'-separated option groups of one schedule record kept in the
 * PlayerPrefs key Define_Schedule_Screen, where records are separated by '|' and fields within a
 * record by '*'. viewWeeklyRecurrence must run first: it picks the record from the caller's button
 * name, loads its fields into the counters, flags and arrays, and draws the buttons, checkboxes
 * and labels. Clicks then change only that in-memory state. Btn_Next writes it back over the
 * record and moves to the profile panel, while updateEditTextBoxValue writes only a new day value
 * straight into the stored record.
 */
using UnityEngine;

public class Mnthly_Yearrly_Recurrence : MonoBehaviour
{
	private MainUI mainCls;
	/// <summary>
	/// btns is indexed by role: 0 and 1 show the two month names, 4 the day value, 5 the ordinal,
	/// and 6 and 7 the Day and Every radio sprites. CheckBoxes holds one checkbox per weekday,
	/// Monday first, in the same order as the stored flag string.
	/// </summary>
	public GameObject[] btns,CheckBoxes;
	/// <summary>
	/// These are defaults until viewWeeklyRecurrence overwrites them from the stored record; the
	/// radio handlers set dayCheck and everyCheck as 1/0 or 0/1.
	/// </summary>
	private int month_counter1 =2,month_counter2=2,num_counter = 1,dayCheck=1,everyCheck=0;
	public UILabel lbl_mnth1, lbl_mnth2,lbl_title1st,lbl_title2nd;
	private int dayValue = 1;
	/// <summary>
	/// Weekday flags of the loaded record, one '0' or '1' per checkbox; its length sets how many
	/// checkboxes Btn_Next reads.
	/// </summary>
	private char[] weekDaylist;
	/// <summary>
	/// The loaded record split on '*'; Btn_Next copies back every field except 2, 3 and 4
	/// unchanged.
	/// </summary>
	private string[] entryFields;
	private string btnClickedName;
	/// <summary>
	/// Record position parsed from the button name; it stays -1 until viewWeeklyRecurrence runs.
	/// </summary>
	private int btnIndex = -1;
	public UILabel lbl_back, lbl_next, lbl_monday, lbl_tuesday, lbl_wednesday, lbl_thursday, lbl_friday, lbl_saturday, lbl_sunday;
	public UILabel lbl_day,lbl_every;
	public SmartLocTutorial smartLoc;
	// Use this for initialization
	void Start ()
	{
		mainCls = GameObject.Find ("code").GetComponent<MainUI> ();
		for(int i=0;i<btns.Length;i++){
			UIEventListener.Get(btns[i].gameObject).onClick+= btnClick;
		}
		for(int i=0;i<CheckBoxes.Length;i++){
			UIEventListener.Get(CheckBoxes[i].gameObject).onClick+= chkBtnClick;
		}
	}

	private void chkBtnClick(GameObject obj)
	{
		// Each checkbox's sprite name is the only state kept for its weekday. A click flips it
		// between check and check_deacti, and any other sprite name is left as it is.
		switch(obj.name)
		{
		case "Checkbox_Monday":
			if(CheckBoxes[0].GetComponentInChildren<UISprite>().spriteName=="check_deacti"){
				CheckBoxes[0].GetComponentInChildren<UISprite>().spriteName="check";
			}
			else if(CheckBoxes[0].GetComponentInChildren<UISprite>().spriteName=="check"){
				CheckBoxes[0].GetComponentInChildren<UISprite>().spriteName="check_deacti";
			}
			break;
		case "Checkbox_Tuesday":
			if(CheckBoxes[1].GetComponentInChildren<UISprite>().spriteName=="check_deacti"){
				CheckBoxes[1].GetComponentInChildren<UISprite>().spriteName="check";
			}
			else if(CheckBoxes[1].GetComponentInChildren<UISprite>().spriteName=="check"){
				CheckBoxes[1].GetComponentInChildren<UISprite>().spriteName="check_deacti";
			}
			break;
		case "Checkbox_Wednesday":
			if(CheckBoxes[2].GetComponentInChildren<UISprite>().spriteName=="check_deacti"){
				CheckBoxes[2].GetComponentInChildren<UISprite>().spriteName="check";
			}
			else if(CheckBoxes[2].GetComponentInChildren<UISprite>().spriteName=="check"){
				CheckBoxes[2].GetComponentInChildren<UISprite>().spriteName="check_deacti";
			}
			break;
		case "Checkbox_Thursday":
			if(CheckBoxes[3].GetComponentInChildren<UISprite>().spriteName=="check_deacti"){
				CheckBoxes[3].GetComponentInChildren<UISprite>().spriteName="check";
			}
			else if(CheckBoxes[3].GetComponentInChildren<UISprite>().spriteName=="check"){
				CheckBoxes[3].GetComponentInChildren<UISprite>().spriteName="check_deacti";
			}
			break;
		case "Checkbox_Friday":
			if(CheckBoxes[4].GetComponentInChildren<UISprite>().spriteName=="check_deacti"){
				CheckBoxes[4].GetComponentInChildren<UISprite>().spriteName="check";
			}
			else if(CheckBoxes[4].GetComponentInChildren<UISprite>().spriteName=="check"){
				CheckBoxes[4].GetComponentInChildren<UISprite>().spriteName="check_deacti";
			}
			break;
		case "Checkbox_Saturday":
			if(CheckBoxes[5].GetComponentInChildren<UISprite>().spriteName=="check_deacti"){
				CheckBoxes[5].GetComponentInChildren<UISprite>().spriteName="check";
			}
			else if(CheckBoxes[5].GetComponentInChildren<UISprite>().spriteName=="check"){
				CheckBoxes[5].GetComponentInChildren<UISprite>().spriteName="check_deacti";
			}
			break;
		case "Checkbox_Sunday":
			if(CheckBoxes[6].GetComponentInChildren<UISprite>().spriteName=="check_deacti"){
				CheckBoxes[6].GetComponentInChildren<UISprite>().spriteName="check";
			}
			else if(CheckBoxes[6].GetComponentInChildren<UISprite>().spriteName=="check"){
				CheckBoxes[6].GetComponentInChildren<UISprite>().spriteName="check_deacti";
			}
			break;
		}
	}

	/// <summary>
	/// Month and ordinal buttons step their counter by one, wrapping from its last value to 1, so
	/// the value saved by Next is always the one shown.
	/// </summary>
	private void btnClick (GameObject obj)
	{
		switch (obj.name) {
		case "Year_Month1":
			// For example, 12 % 12 + 1 gives 1 and 2 % 12 + 1 gives 3.
			month_counter1 = month_counter1 % 12 + 1;
			month1Update (month_counter1);
			break;

		case "Year_Month2":
			month_counter2 = month_counter2 % 12 + 1;
			month2Update (month_counter2);
			break;

		case "Btn_Number":
			num_counter = num_counter % 5 + 1;
			num_counterUpdate (num_counter);
			break;

		case "EditTextBox_Day":
			// Hands the record's button name to the day editor and names this panel as the one the
			// editor belongs to.
			mainCls.getStoreData ["Monthly_Recurrence_Screen"].activeObj.SetActive (false);
			mainCls.getStoreData ["Edit_Day_Date_Screen"].activeObj.SetActive (true);
			mainCls.activePanel = mainCls.getStoreData ["Edit_Day_Date_Screen"].activeObj;
			mainCls.activePanel.GetComponent<Edit_Day_Date>().getBtnName(btnClickedName,0);
			mainCls.activePanel.GetComponent<Edit_Day_Date>().updateScreen("Monthly_Recurrence_Screen");
			break;

		case "Btn_Next":
			string weekdayString = string.Empty,dayValueString=string.Empty;
			string[] ProfileallData = PlayerPrefs.GetString ("Define_Schedule_Screen").Split (new char[]{'|'});
			// One flag is written per character of the loaded flag string: "check_deacti" gives
			// '0' and any other sprite gives '1', so three unchecked then four checked boxes give
			// "0001111".
			for(int i=0;i<weekDaylist.Length;i++){
				if(CheckBoxes[i].GetComponentInChildren<UISprite>().spriteName=="check_deacti"){
					weekdayString +='0';
				}
				else{
					weekdayString+='1';
				}
			}

			for(int i=0;i<entryFields.Length;i++)
			{
				// Rebuilds the record field by field. Field 2 takes the new flags, field 3 becomes
				// dayCheck#dayValue#month_counter1, field 4 becomes
				// everyCheck#num_counter#month_counter2, and the others are copied. '#' parts
				// after the third are dropped, and fields 3 and 4 need at least three parts or the
				// indexing throws.
				if(i==2)
				{
					dayValueString = dayValueString+weekdayString+"*";
				}
				else if(i==3)
				{
					string[] yearlyDataForMothly = entryFields[i].Split(new char[]{'#'});
					yearlyDataForMothly[0] = ""+dayCheck;
					yearlyDataForMothly[1] = ""+dayValue;
					yearlyDataForMothly[2] = ""+month_counter1;
					dayValueString = dayValueString+yearlyDataForMothly[0]+"#"+yearlyDataForMothly[1]+"#"+yearlyDataForMothly[2]+"*";
				}
				else if(i==4)
				{
					string[] monthYearData = entryFields[i].Split(new char[]{'#'});
					monthYearData[0] = ""+everyCheck;
					monthYearData[1] = ""+num_counter;
					monthYearData[2] = ""+month_counter2;
					dayValueString = dayValueString+monthYearData[0]+"#"+monthYearData[1]+"#"+monthYearData[2]+"*";
				}
				else{
					dayValueString = dayValueString+entryFields[i]+"*";
				}
			}
			
			// Removes the '*' appended after the last field.
			dayValueString = dayValueString.Substring (0,dayValueString.Length-1);
			ProfileallData[btnIndex] = dayValueString;
			dayValueString = string.Empty;
			// Rejoins every split piece except the last, each followed by '|'. With a stored value
			// ending in '|', such as "A|B|", the split gives A, B and an empty piece, and the
			// rebuild gives "A|B|" again.
			for(int i=0;i<ProfileallData.Length-1;i++){
				if(i<ProfileallData.Length-1)
				{
					dayValueString = dayValueString+ProfileallData[i]+"|";
				}
				else{
					dayValueString = dayValueString+ProfileallData[i];
				}
			}
			
			PlayerPrefs.SetString("Define_Schedule_Screen",dayValueString);
			mainCls.getStoreData ["Monthly_Recurrence_Screen"].activeObj.SetActive (false);
			mainCls.getStoreData ["Profile_Screen"].activeObj.SetActive (true);
			mainCls.activePanel = mainCls.getStoreData ["Profile_Screen"].activeObj;
			mainCls.activePanel.GetComponent<profile_screen>().getBtnName(btnClickedName);
			break;

		case "Btn_Back":
			// Leaves without saving; the unsaved edits stay only in the fields until
			// viewWeeklyRecurrence reloads them.
			mainCls.getStoreData ["Monthly_Recurrence_Screen"].activeObj.SetActive (false);
			mainCls.getStoreData ["Profile_Setting_Screen"].activeObj.SetActive (true);
			mainCls.activePanel = mainCls.getStoreData ["Profile_Setting_Screen"].activeObj;
			break;

		case "Radio_Day":
			dayCheck = 1;
			everyCheck = 0;
			// The sprites swap only when this option is shown inactive, so a repeat click changes
			// nothing on screen, while the flags are set either way.
			if (btns[6].GetComponentInChildren<UISprite> ().spriteName == "Language_Select_Button_Deactive01")
			{
				btns [6].GetComponentInChildren<UISprite> ().spriteName = "Language_Select_Button_Active01";
				btns [7].GetComponentInChildren<UISprite> ().spriteName = "Language_Select_Button_Deactive01";
			}
			break;

		case "Radio_Every":
			dayCheck = 0;
			everyCheck = 1;
			if (btns[7].GetComponentInChildren<UISprite> ().spriteName == "Language_Select_Button_Deactive01")
			{
				btns [6].GetComponentInChildren<UISprite> ().spriteName = "Language_Select_Button_Deactive01";
				btns [7].GetComponentInChildren<UISprite> ().spriteName = "Language_Select_Button_Active01";
			}
			break;
		}
	}

	public void viewWeeklyRecurrence(string profileBtnName)
	{
		string[] profileValue = PlayerPrefs.GetString ("Define_Schedule_Screen").Split (new char[]{'|'});
		// Takes the fourth '_'-separated part as the record index, so a_b_c_3 gives 3; fewer parts
		// or a non-number throw.
		btnIndex = int.Parse(profileBtnName.Split(new char[]{'_'})[3]);
		// The title label shows field 0 of the record.
		lbl_title2nd.text = string.Empty+profileValue [btnIndex].Split (new char[]{'*'}) [0];
		btnClickedName = profileBtnName;
		entryFields = profileValue [btnIndex].Split (new char[]{'*'});
		weekDaylist = entryFields[2].ToCharArray();
		string[] dayFields = entryFields[3].Split (new char[]{'#'});
		string[] everyFields = entryFields [4].Split (new char[]{ '#' });
		// Fields 3 and 4 each hold three '#'-separated integers: the radio flag, a value and a
		// month or ordinal number. int.Parse throws on anything else.
		dayCheck = int.Parse(dayFields[0]);dayValue = int.Parse(dayFields[1]);month_counter1 = int.Parse(dayFields[2]);
		everyCheck =int.Parse(everyFields[0]);num_counter = int.Parse(everyFields[1]);month_counter2 = int.Parse(everyFields[2]);
		
		btns [4].GetComponentInChildren<UILabel>().text = ""+dayValue;
		// The radio sprites follow the stored flag text, so "0" shows inactive and any other value
		// shows active.
		if(dayFields[0]=="0"){
			btns [6].GetComponentInChildren<UISprite> ().spriteName = "Language_Select_Button_Deactive01";
		}
		else{
			btns [6].GetComponentInChildren<UISprite> ().spriteName = "Language_Select_Button_Active01";
		}

		// Month and ordinal labels are redrawn only for buttons that are active, so a hidden
		// button keeps its previous text until a later click.
		if(btns[0].activeSelf)
		{
			month1Update (month_counter1);
		}

		if(everyFields[0]=="0"){
			btns [7].GetComponentInChildren<UISprite> ().spriteName = "Language_Select_Button_Deactive01";
		}
		else{
			btns [7].GetComponentInChildren<UISprite> ().spriteName = "Language_Select_Button_Active01";
		}
		
		if(btns[5].activeSelf)
		{
			num_counterUpdate (num_counter);
		}

		if(btns[1].activeSelf){
			month2Update (month_counter2);
		}

		// Assumes CheckBoxes has at least as many entries as the flag string has characters.
		for(int i=0;i<weekDaylist.Length;i++)
		{
			if (weekDaylist [i] == '0') {
				CheckBoxes[i].GetComponentInChildren<UISprite>().spriteName="check_deacti";
			} else {
				CheckBoxes[i].GetComponentInChildren<UISprite>().spriteName="check";
			}
		}
		translateLabels ();
	}

	public void updateEditTextBoxValue(int val)
	{
		// Only part 1 of field 3 is replaced in the stored record; its stored parts 0 and 2 and
		// fields 0, 1, 2 and 4 are kept, so in-memory changes to flags, months or weekdays are not
		// saved here, and fields after 4 are dropped. Btn_Next also writes dayValue, so both paths
		// save the same day.
		dayValue = val;
		btns [4].GetComponentInChildren<UILabel>().text = ""+dayValue;
		int profileIndex = int.Parse (btnClickedName.Split (new char[]{ '_' }) [3]);
		string[] profileData = PlayerPrefs.GetString ("Define_Schedule_Screen").Split (new char[]{'|'});
		string[] profileIndexval = profileData [profileIndex].Split (new char[]{ '*' });
		profileData [profileIndex] = profileIndexval [0] + "*" + profileIndexval [1] + "*" + profileIndexval [2] + "*" + profileIndexval [3].Split (new char[]{ '#' }) [0] + "#" + dayValue + "#" + profileIndexval[3].Split(new char[]{ '#' })[2] +"*"+profileIndexval[4];
		string dayValueString = string.Empty;
		// Uses the same rejoin as Btn_Next: the piece after the last '|' is left out.
		for(int i=0;i<profileData.Length-1;i++){
			if(i<profileData.Length-1)
			{
				dayValueString = dayValueString+profileData[i]+"|";
			}
			else{
				dayValueString = dayValueString+profileData[i];
			}
		}
		PlayerPrefs.SetString("Define_Schedule_Screen",dayValueString);
	}

	/// <summary>
	/// Shows the month name for counter 1 to 12. Other values leave the label unchanged.
	/// </summary>
	private void month1Update(int month_counter){
		switch (month_counter) {
		case 1:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.jan");
			break;
		case 2:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.feb");
			break;
		case 3:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.march");
			break;
		case 4:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.april");
			break;
		case 5:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.may");
			break;
		case 6:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.june");
			break;
		case 7:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.july");
			break;
		case 8:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.aug");
			break;
		case 9:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.sept");
			break;
		case 10:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.oct");
			break;
		case 11:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.nov");
			break;
		case 12:
			btns [0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.dec");
			break;
		}
	}

	/// <summary>
	/// Same mapping as month1Update, written to the second month button.
	/// </summary>
	private void month2Update(int month_counter){
		switch (month_counter) {
		case 1:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.jan");
			break;
		case 2:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.feb");
			break;
		case 3:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.march");
			break;
		case 4:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.april");
			break;
		case 5:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.may");
			break;
		case 6:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.june");
			break;
		case 7:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.july");
			break;
		case 8:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.aug");
			break;
		case 9:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.sept");
			break;
		case 10:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.oct");
			break;
		case 11:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.nov");
			break;
		case 12:
			btns [1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.dec");
			break;
		}
	}

	/// <summary>
	/// Counters 1 to 5 map to first through fourth and then last; other values leave the label
	/// unchanged, and btnClick wraps 5 back to 1.
	/// </summary>
	private void num_counterUpdate(int num_count){
		switch (num_count) {
		case 1:
			btns [5].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.first");
			break;
		case 2:
			btns [5].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.second");
			break;
		case 3:
			btns [5].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.third");
			break;
		case 4:
			btns [5].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.fourth");
			break;
		case 5:
			btns [5].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue ("Str.last");
			break;
		}
	}

	/// <summary>
	/// Fills only the fixed captions; the month, ordinal and day buttons are drawn by
	/// viewWeeklyRecurrence and the click handlers.
	/// </summary>
	public void translateLabels()
	{
		lbl_day.text = smartLoc.languageManager.GetTextValue ("Str.day1");
		lbl_every.text = smartLoc.languageManager.GetTextValue ("Str.every");
		lbl_next.text = smartLoc.languageManager.GetTextValue ("Str.next");
		lbl_back.text = smartLoc.languageManager.GetTextValue ("Str.back");

		lbl_monday.text = smartLoc.languageManager.GetTextValue ("Str.monday");
		lbl_tuesday.text = smartLoc.languageManager.GetTextValue ("Str.tuesday");
		lbl_wednesday.text = smartLoc.languageManager.GetTextValue ("Str.wednesday");
		lbl_thursday.text = smartLoc.languageManager.GetTextValue ("Str.thursday");
		lbl_friday.text = smartLoc.languageManager.GetTextValue ("Str.friday");
		lbl_saturday.text = smartLoc.languageManager.GetTextValue ("Str.saturday");
		lbl_sunday.text = smartLoc.languageManager.GetTextValue ("Str.sunday");
	}
}
