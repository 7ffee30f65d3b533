/*
 * Drives a stepwise picker panel that edits one stored value and returns it to the screen that
 * opened it. The value is a profile date (year, then month, then day), a preset time (hours, then
 * minutes) or a day of the month for a monthly recurrence. A caller first passes the clicked
 * button's name and index to getBtnName, then calls updateScreen with its own screen name; that
 * loads the stored value from PlayerPrefs and sets up labels and buttons for that mode. btnClick
 * then handles Back, Next, Up, Down and Save by reading the shared step counter, offset and base
 * fields. Save swaps the panels back and hands the committed text or number to the opening
 * screen's component.
 */
using UnityEngine;
using System.Collections.Generic;

public class Edit_Day_Date : MonoBehaviour {

	/// <summary>
	/// Panel registry found in Start; getStoreData is keyed by screen name, and activePanel is set
	/// to whichever panel is shown after a swap.
	/// </summary>
	MainUI mainCls;
	
	public UILabel lbl_heading;
	public UILabel lbl_Upr_Date;
	public UILabel lbl_setDate;
	public UILabel lbl_Lwr_hrs_mins;
	public UILabel lbl_Uppr_hrs_mins;
	public UILabel lbl_col1;
	public UILabel lbl_col2;
	public UILabel date_day;
	public UILabel date_mnth;
	public UILabel date_year;
	/// <summary>
	/// From the labels set in updateScreen, the order is 0 Back, 1 Next, 2 Save, 3 Up, 4 Down.
	/// Clicks are dispatched by GameObject name, so each object must be named Btn_Back, Btn_Next,
	/// Btn_Save, Btn_Up or Btn_Down.
	/// </summary>
	public GameObject[] btns;
	/// <summary>
	/// Shows the part being stepped. date_day, date_mnth and date_year hold committed parts; in
	/// preset mode date_day holds the hours and date_mnth the minutes.
	/// </summary>
	public UILabel yr_mnth_day_hr;
	public UILabel lbl_colun;
	public UILabel lbl_min;

	/// <summary>
	/// Current step. Profile uses 0 year, 1 month, 2 day, 3 done; preset uses 0 hours, 1 minutes, 2
	/// done; monthly stays at 0 because Next is hidden. Back leaves only at 0 and Save resets it,
	/// so every opening starts at step 0.
	/// </summary>
	int counter;
	int year;
	int mnth;
	int date;
	int hours;
	int minutes;
	/// <summary>
	/// Offset added to the current step's base (year, mnth, date, hours or minutes); the shown
	/// value is base plus offset. Each wrap resets the base or the offset so that the sum lands on
	/// the wrapped value.
	/// </summary>
	int up_down_counter;
	/// <summary>
	/// Last computed value; Save in monthly mode hands it back, so it must also hold the loaded day
	/// before any Up or Down.
	/// </summary>
	int value;

	string btnClickedName;

	public SmartLocTutorial smartLoc;
	/// <summary>
	/// Profile mode uses 0 for the start date and 1 for the end date, as an index into the record's
	/// fields. Preset mode uses the position among the presets that belong to the clicked button's
	/// ID.
	/// </summary>
	int editClickIndex;
	/// <summary>
	/// Filled by getDate_ProfileScreen; the start date sets the floor that Btn_Down enforces while
	/// editing the end date.
	/// </summary>
	int startDate_Year;
	int startDate_Month;
	int startDate_Day;
	int endDate_Year;
	int endDate_Month;
	int endDate_Day;
	string[] indexAllValue;

	/// <summary>
	/// Chooses the mode. Until updateScreen sets it, no branch matches, so Back and Save do
	/// nothing.
	/// </summary>
	string lastScreen = string.Empty;	
	// Use this for initialization
	void Start () {	
		// Requires a GameObject named "code" carrying MainUI in the scene.
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		for(int i=0; i< btns.Length; i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
		}

		// Fallback bases; the loaders called from updateScreen overwrite them when a stored record
		// matches.
		year = 2014;
		mnth = 1;
		date = 1;

		hours = 0;
		minutes = 0;
	}
	
	/// <summary>
	/// Dispatches a click by the sender's name, using counter for the step and lastScreen for the
	/// mode; each branch keeps base plus up_down_counter equal to what is shown.
	/// </summary>
	void btnClick(GameObject obj)
	{
		string name = obj.name;

		switch(name)
		{

		case "Btn_Back":
			// Back undoes one step: it moves the last committed part back into the editable label,
			// makes it the base and decrements counter.
			switch(counter)
			{
			case 0:
				// At step 0 Back only swaps panels. Nothing is passed to the opening screen, so
				// the edit is discarded.
				if(lastScreen == "Monthly_Recurrence_Screen")
				{
					mainCls.getStoreData["Edit_Day_Date_Screen"].activeObj.SetActive(false);
					mainCls.getStoreData["Monthly_Recurrence_Screen"].activeObj.SetActive(true);
					mainCls.activePanel = mainCls.getStoreData["Monthly_Recurrence_Screen"].activeObj;
				}
				else if(lastScreen == "Profile_Screen")
				{
					mainCls.getStoreData["Edit_Day_Date_Screen"].activeObj.SetActive(false);
					mainCls.getStoreData["Profile_Screen"].activeObj.SetActive(true);
					mainCls.activePanel = mainCls.getStoreData["Profile_Screen"].activeObj;
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					mainCls.getStoreData["Edit_Day_Date_Screen"].activeObj.SetActive(false);
					mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
					mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
				}
				break;

			case 1:
				if(lastScreen == "Profile_Screen")
				{
					// Moves the committed year back into the editable label and makes it the base,
					// so it can be changed again from there.
					yr_mnth_day_hr.text = string.Empty+date_year.text;
					year = int.Parse(date_year.text);
					
					date_year.text = "-";
					
					lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.year");
					lbl_setDate.text = smartLoc.languageManager.GetTextValue("Str.setdate");
					lbl_Uppr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.daymnthyr");
					
					up_down_counter = 0;
					
					counter--;
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					// Going back from the minutes step: the committed hours text becomes the hours
					// base, and the minutes display returns to its placeholder.
					hours = int.Parse(date_day.text);
					up_down_counter = 0;
					lbl_min.text = "-";
					date_day.text = "-";
					counter--;
				}
			
				break;
				
			case 2:
				if(lastScreen == "Profile_Screen")
				{
					// Going back from the day step: the committed two-digit month is turned back
					// into its localized name and the mnth base. value is set too, so it matches
					// the restored month.
					switch(date_mnth.text)
					{
					case "01":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.jan");
						mnth = 1;
						break;
						
					case "02":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.feb");
						mnth = 2;
						break;
						
					case "03":
						yr_mnth_day_hr.text =smartLoc.languageManager.GetTextValue("Str.march");
						mnth = 3;
						break;
						
					case "04":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.april");
						mnth = 4;
						break;
						
					case "05":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.may");
						mnth = 5;
						break;
						
					case "06":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.june");
						mnth = 6;
						break;
						
					case "07":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.july");
						mnth = 7;
						break;
						
					case "08":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.aug");
						mnth = 8;
						break;
						
					case "09":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.sept");
						mnth = 9;
						break;
						
					case "10":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.oct");
						mnth = 10;
						break;
						
					case "11":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.nov");
						mnth = 11;
						break;
						
					case "12":
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.dec");
						mnth = 12;
						break;
					}	
					date_mnth.text = "-";					
					lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.month");
					lbl_setDate.text = smartLoc.languageManager.GetTextValue("Str.setdate");
					
					up_down_counter = 0;
					counter--;
					value = mnth;
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					// Going back from the preset's done step: the committed minutes are restored,
					// and Next, Up and Down are shown again while Save is hidden.
					lbl_min.text = string.Empty+date_mnth.text;
					minutes = int.Parse(date_mnth.text);
					date_mnth.text = "-";
					yr_mnth_day_hr.text = string.Empty+date_day.text;
					lbl_setDate.text = smartLoc.languageManager.GetTextValue("Str.settime");
					lbl_colun.text = ":";
					lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.settimecmpl");
					btns[1].SetActive(true);
					btns[2].SetActive(false);
					btns[3].SetActive(true);
					btns[4].SetActive(true);
					up_down_counter = 0;
					counter--;
				}
				break;
				
			case 3:
				if(lastScreen == "Profile_Screen")
				{
					// Going back from the profile's done step restores the day step, with date as
					// the base and the buttons shown again.
					yr_mnth_day_hr.text = string.Empty+date_day.text;
					date = int.Parse(date_day.text);
					date_day.text = "-";
					
					lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.day");
					lbl_setDate.text = smartLoc.languageManager.GetTextValue("Str.setdate");
					lbl_Uppr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.daymnthyr");
					
					btns[1].SetActive(true);
					btns[2].SetActive(false);
					btns[3].SetActive(true);
					btns[4].SetActive(true);
					
					counter--;
					up_down_counter = 0;
				}
				break;
			}			
			
			break;
		
		case "Btn_Next":
			
			Debug.Log("year =" +year+ "mnth ="+mnth+ "date ="+date);
			
			// counter is incremented before the switch, so each case number names the step being
			// entered, not the one being left.
			counter++;
			
			switch(counter)
			{
			case 1:
				if(lastScreen == "Profile_Screen")
				{
					// Commits the year as the displayed text; the year field itself is not
					// changed, and later steps parse date_year.text.
					date_year.text = string.Empty+yr_mnth_day_hr.text;
					lbl_Lwr_hrs_mins.text = "(month)";
					
					// The month step opens on the mnth base with the offset reset, not on any
					// month chosen during an earlier pass.
					switch(mnth)
					{
					case 1:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.jan");
						break;
						
					case 2:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.feb");
						break;
						
					case 3:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.march");
						break;
						
					case 4:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.april");
						break;
						
					case 5:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.may");
						break;
						
					case 6:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.june");
						break;
						
					case 7:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.july");
						break;
						
					case 8:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.aug");
						break;
						
					case 9:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.sept");
						break;
						
					case 10:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.oct");
						break;
						
					case 11:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.nov");
						break;
						
					case 12:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.dec");
						break;
					}				
					up_down_counter = 0;
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					// Commits the hours text and shows the minutes base with two digits; for
					// example, 5 becomes "05".
					date_day.text = string.Empty+yr_mnth_day_hr.text;
					if(minutes < 10)
					{
						lbl_min.text = "0"+minutes;
					}
					else
					{
						lbl_min.text = string.Empty+minutes;
					}
					
					up_down_counter = 0;
				}
				break;
				
			case 2:
				if(lastScreen == "Profile_Screen")
				{
					// The month number is the month step's base plus its offset, as shown, in every
					// language.
					int chosenMonth = mnth + up_down_counter;
					// Two-digit month so that Save's "dd-MM-yyyy" text parses back through
					// ParseExact; for example, 3 becomes "03".
					if(chosenMonth < 10)
					{	
						date_mnth.text = "0"+chosenMonth;			
					}
					else
					{
						date_mnth.text = string.Empty+chosenMonth;
					}
					
					lbl_Lwr_hrs_mins.text = "(day)";
					
					Debug.Log(string.Empty+date);
					// Starts the day step from the stored date, not from any earlier up/down
					// offset, at most the chosen month's last day.
					date = System.Math.Min(date, System.DateTime.DaysInMonth(int.Parse(date_year.text), chosenMonth));
					if(date < 10)
					{
						yr_mnth_day_hr.text = "0"+date;
					}
					else
					{
						yr_mnth_day_hr.text = string.Empty+date;
					}
					
					up_down_counter = 0;
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					// Commits the minutes, then clears the editing labels and leaves only Save
					// (and Back) usable.
					date_mnth.text =  string.Empty+lbl_min.text;
					lbl_min.text = string.Empty;
					yr_mnth_day_hr.text = string.Empty;
					lbl_setDate.text = string.Empty;
					lbl_colun.text = string.Empty;
					lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.settimecmpl");
					
					btns[1].SetActive(false);
					btns[2].SetActive(true);
					btns[3].SetActive(false);
					btns[4].SetActive(false);
					
					up_down_counter = 0;
				}
				break;
				
			case 3:
				if(lastScreen == "Profile_Screen")
				{
					// Commits the day. Only Save is made visible here; this class never hides
					// Back, so it stays available.
					date_day.text = string.Empty+yr_mnth_day_hr.text;
					
					lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.setdatecmpl");
					yr_mnth_day_hr.text = string.Empty;
					lbl_setDate.text = string.Empty;
					
					btns[1].SetActive(false);
					btns[2].SetActive(true);
					btns[3].SetActive(false);
					btns[4].SetActive(false);
					
					up_down_counter = 0;
				}
				break;
			}
			
			break;
		
		case "Btn_Up":

			// The offset changes first; each case then derives value from it and wraps at the
			// mode's upper limit.
			up_down_counter ++;

			switch(counter)
			{
			case 0:
				if(lastScreen == "Profile_Screen")
				{
					// Wraps past 2080 to 2013. For example, base 2014 plus offset 67 gives 2081,
					// so year becomes 0 and the offset 2013, and 0 + 2013 shows 2013.
					value = year + up_down_counter;
	
					if(value > 2080)
					{
						year = 0;
						value = 2013;
						up_down_counter = 2013;
					}
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					// Hours wrap after 23 to 0, shown with two digits.
					value = hours + up_down_counter;
	
					if(value > 23)
					{
						hours = 0;
						value = 0;
						up_down_counter = 0;
					}
					
					if(value >= 0 && value < 10)
					{
						yr_mnth_day_hr.text = "0"+ value;						
					}
					else
					{
						yr_mnth_day_hr.text = string.Empty+value;
					}
				}
				//FOR MONTH SCREEN
				else if(lastScreen == "Monthly_Recurrence_Screen")
				{
					// Day of month wraps after 31 to 1, whatever the month.
					value = date + up_down_counter;
	
					if(value > 31)
					{
						date = 1;
						value = 1;
						up_down_counter = 0;
					}
				}
				if(lastScreen == "Profile_Screen" || lastScreen == "Monthly_Recurrence_Screen")
				{
					yr_mnth_day_hr.text = string.Empty+value;
				}
				if(lastScreen == "Monthly_Recurrence_Screen")
				{
					// Monthly mode has no Next step, so the value is mirrored into date_day right
					// away.
					date_day.text = string.Empty+value;
				}
				break;

			case 1:
				if(lastScreen == "Profile_Screen")
				{
					// Month wraps after 12 to 1 by resetting both base and offset; the name comes
					// from a localized text key.
					value = mnth + up_down_counter;
					
					if(value > 12)
					{
						mnth = 1;
						value = 1;
						up_down_counter = 0;
					}
					
					switch(value)
					{
					case 1:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.jan");
						break;
						
					case 2:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.feb");
						break;
						
					case 3:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.march");
						break;
						
					case 4:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.april");
						break;
						
					case 5:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.may");
						break;
						
					case 6:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.june");
						break;
						
					case 7:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.july");
						break;
						
					case 8:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.aug");
						break;
						
					case 9:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.sept");
						break;
						
					case 10:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.oct");
						break;
						
					case 11:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.nov");
						break;
						
					case 12:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.dec");
						break;
					}
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					// Minutes wrap after 59 to 0, shown with two digits in lbl_min.
					value = minutes + up_down_counter;
					
					if(value > 59)
					{
						minutes = 0;
						value = 0;
						up_down_counter = 0;
					}
					
					if(value >= 0 && value < 10)
					{
						lbl_min.text = "0" + value;
					}
					else
					{
						lbl_min.text = string.Empty + value;
					}
				}
				break;

			case 2:
				// Days run from 1 to the chosen month's last day, leap years included.
				value = date + up_down_counter;
				
				// Not gated on lastScreen. Preset mode reaches step 2 only with Up and Down
				// hidden, and monthly mode never leaves step 0. For example, for 02-2016 the limit
				// is 29, so Up from 29 gives 30, which wraps to 1.
				if(value > System.DateTime.DaysInMonth(int.Parse(date_year.text), int.Parse(date_mnth.text)))
				{
					date = 1;
					value = 1;
					up_down_counter = 0;
				}
				
				if(value > 0 && value < 10)
				{
					yr_mnth_day_hr.text = "0" + value;
				}
				else
				{
					yr_mnth_day_hr.text = string.Empty+value;
				}
				
				break;

			}
		
			break;
		
		case "Btn_Down":
			// When editing the profile's second date (index 1), Down will not go before the day
			// after the start date; a step not chosen yet counts at its highest, so a later year
			// frees every month and day.
			if(editClickIndex == 1 && lastScreen == "Profile_Screen")
			{
				// ParseExact in getDate_ProfileScreen has already checked this date, so the
				// constructor gets a valid day.
				System.DateTime floor = new System.DateTime(startDate_Year, startDate_Month, startDate_Day).AddDays(1);
				// The year that would result from this Down at the year step; at later steps it is
				// the committed year.
				int y = counter == 0 ? year + up_down_counter - 1 : int.Parse(date_year.text);
				// The month after this Down at the month step, or 12 while the month is still
				// unchosen. At month step with base 3 and offset 1 (April), it tests March; from
				// March it tests 2, which is below a March floor, so Down stops.
				int m = counter == 1 ? mnth + up_down_counter - 1 : counter == 0 ? 12 : int.Parse(date_mnth.text);
				int d = counter == 2 ? date + up_down_counter - 1 : 31;
				// Dates are compared as yyyymmdd integers, so a day of 31 or a month of 0 works as
				// a bound without being a real date. At step 3 nothing changes.
				if(counter <= 2 && y * 10000 + m * 100 + d >= floor.Year * 10000 + floor.Month * 100 + floor.Day)
				{
					up_down_counter --;
				}
			}
			else
			{
			up_down_counter --;
			}
			switch(counter)
			{
			case 0:
				if(lastScreen == "Profile_Screen")
				{
					value = year + up_down_counter;
					Debug.Log("value =" +value);
					
					// Wraps below 2013 to 2080, using year 0 and offset 2080 so that the sum is
					// 2080.
					if(value < 2013)
					{
						year = 0;
						value = 2080;
						up_down_counter = 2080;
					}
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					// Hours wrap below 0 to 23.
					value = hours + up_down_counter;
					
					if(value < 0)
					{
						hours = 0;
						value = 23;
						up_down_counter = 23;
					}
					
					if(value >= 0 && value < 10)
					{
						yr_mnth_day_hr.text = "0"+ value;						
					}
					else
					{
						yr_mnth_day_hr.text = string.Empty+value;
					}
				}
				//FOR MONTH SCREEN
				else if(lastScreen == "Monthly_Recurrence_Screen")
				{
					value = date + up_down_counter;
					
					// Day of month wraps below 1 to 31, using date 0 and offset 31.
					if(value < 1)
					{
						date = 0;
						value = 31;
						up_down_counter = 31;
					}
				}
				if(lastScreen == "Profile_Screen" || lastScreen == "Monthly_Recurrence_Screen")
				{
					yr_mnth_day_hr.text = string.Empty+value;
				}if(lastScreen == "Monthly_Recurrence_Screen")
				{
					date_day.text = string.Empty+value;
				}
				break;
				
			case 1:
				if(lastScreen == "Profile_Screen")
				{	
					value = mnth + up_down_counter;
					
					// Month wraps below 1 to 12 by setting the base to 12 and clearing the offset.
					if(value < 1)
					{
						mnth = 12;
						value = 12;
						up_down_counter = 0;
					}
					
					Debug.Log("value" +value);
					
					switch(value)
					{
					case 1:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.jan");
						break;
						
					case 2:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.feb");
						break;
						
					case 3:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.march");
						break;
						
					case 4:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.april");
						break;
						
					case 5:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.may");
						break;
						
					case 6:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.june");
						break;
						
					case 7:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.july");
						break;
						
					case 8:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.aug");
						break;
						
					case 9:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.sept");
						break;
						
					case 10:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.oct");
						break;
						
					case 11:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.nov");
						break;
						
					case 12:
						yr_mnth_day_hr.text = smartLoc.languageManager.GetTextValue("Str.dec");
						break;
					}
				}
				else if(lastScreen == "Add_New_Preset_Screen")
				{
					value = minutes + up_down_counter;
					
					// Minutes wrap below 0 to 59.
					if(value < 0)
					{
						minutes = 0;
						value = 59;
						up_down_counter = 59;
					}
					
					if(value >= 0 && value < 10)
					{
						lbl_min.text = "0" + value;
					}
					else
					{
						lbl_min.text = string.Empty + value;
					}
				}
				break;
				
			case 2:
				value = date + up_down_counter;
				
				// Day wraps 1 -> the chosen month's last day.
				if(value < 1)
				{
					// The new base is the last day of the committed month; for example, 04-2021
					// gives 30.
					date = System.DateTime.DaysInMonth(int.Parse(date_year.text), int.Parse(date_mnth.text));
					value = date;
					up_down_counter = 0;
				}
				
				if(value > 0 && value < 10)
				{
					yr_mnth_day_hr.text = "0" + value;
				}
				else
				{
					yr_mnth_day_hr.text = string.Empty+value;
				}
				
				break;
			}
			
			break;
	
		// Returns to the opening screen and passes the result to that screen's component, then
		// resets the step state for the next opening.
		case "Btn_Save":
			if(lastScreen == "Monthly_Recurrence_Screen")
			{
				mainCls.getStoreData["Edit_Day_Date_Screen"].activeObj.SetActive(false);
				mainCls.getStoreData["Monthly_Recurrence_Screen"].activeObj.SetActive(true);
				mainCls.activePanel = mainCls.getStoreData["Monthly_Recurrence_Screen"].activeObj;
				// value holds either the day loaded in day_MnthlyRecurrenceScreen or the last Up
				// or Down result.
				mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().updateEditTextBoxValue(value);
			
			}
			else if(lastScreen == "Profile_Screen")
			{
				mainCls.getStoreData["Edit_Day_Date_Screen"].activeObj.SetActive(false);
				mainCls.getStoreData["Profile_Screen"].activeObj.SetActive(true);
				mainCls.activePanel = mainCls.getStoreData["Profile_Screen"].activeObj;
			
				// Same "dd-MM-yyyy" order that getDate_ProfileScreen splits on '-' and parses, so
				// a saved date loads back. The year is four digits because it stays within
				// 2013–2080.
				string newText = string.Empty+date_day.text+"-"+date_mnth.text+"-"+date_year.text;
			
				mainCls.activePanel.GetComponent<profile_screen>().updateTxt(newText);
			}
			else if(lastScreen == "Add_New_Preset_Screen")
			{
				mainCls.getStoreData["Edit_Day_Date_Screen"].activeObj.SetActive(false);
				mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
				mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
			
				// "hh:mm" built from the committed hours and minutes, the form
				// getTime_AddPresetScreen splits on ':'.
				string newText = string.Empty+date_day.text+":"+date_mnth.text;
				Debug.Log("newText = " +newText);
				mainCls.activePanel.GetComponent<add_new_preset>().updateTxt(newText);
			}
			up_down_counter = 0;
			counter = 0;
			break;		
		}		
	}		
	
	/// <summary>
	/// Entry point for each opening; getBtnName must have been called first, because every loader
	/// reads btnClickedName.
	/// </summary>
	public void updateScreen(string lastActiveScreen)
	{
		lastScreen = lastActiveScreen;
		lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.settimedate");
		
		// Every opening steps from the stored value, so clear any offset left from a previous one.
		up_down_counter = 0;
		
		// Monthly mode shows a single value: Next is hidden and Save, Up and Down are shown, so
		// counter stays 0.
		if(lastActiveScreen == "Monthly_Recurrence_Screen")
		{
			day_MnthlyRecurrenceScreen();
			
			btns[1].SetActive(false);
			btns[2].SetActive(true);
			btns[3].SetActive(true);
			btns[4].SetActive(true);
			
			lbl_Upr_Date.text = smartLoc.languageManager.GetTextValue("Str.day1");
			lbl_setDate.text = smartLoc.languageManager.GetTextValue("Str.selday");
			lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.dayofmnth");
			
			lbl_Uppr_hrs_mins.text = string.Empty;
			lbl_col1.text = string.Empty;
			lbl_col2.text = string.Empty;
		
			date_mnth.text = string.Empty;
			date_year.text =string.Empty;
		
			yr_mnth_day_hr.text = string.Empty+date;
			date_day.text = string.Empty+yr_mnth_day_hr.text;
		
			lbl_colun.text = string.Empty;
			lbl_min.text = string.Empty;
			
			btns[2].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.save");
			btns[0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.back");
			btns[3].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.up");
			btns[4].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.down");
		}
		else if(lastActiveScreen == "Profile_Screen")
		{
			// Loads the base from the record field chosen by editClickIndex, then starts at the
			// year step with "-" placeholders for uncommitted parts.
			getDate_ProfileScreen(editClickIndex);
		
			lbl_Upr_Date.text = smartLoc.languageManager.GetTextValue("Str.date");
			lbl_setDate.text = smartLoc.languageManager.GetTextValue("Str.setdate");
			lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.year");
			lbl_Uppr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.daymnthyr");
		
			lbl_col1.text = "/";
			lbl_col2.text = "/";
		
			date_day.text = "-";
			date_mnth.text = "-";
			date_year.text = "-";
		
			Debug.Log("year = " +year);
			
			yr_mnth_day_hr.text = string.Empty+year;
			lbl_colun.text = string.Empty;
			lbl_min.text = string.Empty;
			
			btns[1].SetActive(true);
			btns[2].SetActive(false);
			btns[3].SetActive(true);
			btns[4].SetActive(true);
			
			btns[1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.next");
			btns[3].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.up");
			btns[4].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.down");
		}
		else if(lastActiveScreen == "Add_New_Preset_Screen")
		{
			// Loads hours and minutes from the chosen preset and starts at the hours step.
			getTime_AddPresetScreen(editClickIndex);
			
			lbl_Upr_Date.text = smartLoc.languageManager.GetTextValue("Str.time");
			lbl_setDate.text = smartLoc.languageManager.GetTextValue("Str.settime");
			lbl_Lwr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.hours/minutes");
			lbl_Uppr_hrs_mins.text = smartLoc.languageManager.GetTextValue("Str.hours/minutes");
			
			lbl_col1.text = ":";
			lbl_col2.text = string.Empty;
			
			date_day.text = "-";
			date_mnth.text = "-";
			date_year.text = string.Empty;
			
			if(hours < 10)
			{
				yr_mnth_day_hr.text = "0"+hours;
			}
			else
			{
				yr_mnth_day_hr.text = string.Empty+hours;
			}
			lbl_colun.text = ":";
			lbl_min.text = "-";
			
			btns[1].SetActive(true);
			btns[2].SetActive(false);
			btns[3].SetActive(true);
			btns[4].SetActive(true);
			
			btns[1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.next");
			btns[3].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.up");
			btns[4].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.down");
		}
	}
	
	/// <summary>
	/// Stores the clicked button's name, whose fourth '_'-separated token is read as an ID or
	/// record index, and the index used by the loaders and by Btn_Down.
	/// </summary>
	public void getBtnName(string profileBtnName, int index)
	{
		btnClickedName = profileBtnName;
		editClickIndex = index;
	}
	
	/// <summary>
	/// Finds the profile record whose fourth '#' field equals the ID. Fields 0 and 1 are
	/// "dd-MM-yyyy" start and end dates. If several records match, the last one wins; if none
	/// match, the bases keep their earlier values.
	/// </summary>
	void getDate_ProfileScreen(int index)
	{
		string[] splitBtnName = btnClickedName.Split(new char[]{'_'});
				
		string ID = splitBtnName[3];
		
		string[] tempAll = PlayerPrefs.GetString("Profile_Screen").Split(new char[]{'|'});
		
		// Skips the last piece after the split, which is the text after the final '|'.
		for(int i=0; i < tempAll.Length -1; i++)
		{
			string[] foundSingle = tempAll[i].Split(new char[]{'#'});
			
			if(ID == foundSingle[3])
			{
				string startDateText = string.Empty + foundSingle[0];
				string endDateText = string.Empty + foundSingle[1];
				
				startDate_Year = int.Parse(startDateText.Split(new char[]{'-'})[2]);
				startDate_Month = int.Parse(startDateText.Split(new char[]{'-'})[1]);
				startDate_Day = int.Parse(startDateText.Split(new char[]{'-'})[0]);
				
				endDate_Year = int.Parse(endDateText.Split(new char[]{'-'})[2]);
				endDate_Month = int.Parse(endDateText.Split(new char[]{'-'})[1]);
				endDate_Day = int.Parse(endDateText.Split(new char[]{'-'})[0]);
				
				// index selects field 0 or 1; its day, month and year become the bases.
				string editedDateText = string.Empty+foundSingle[index];
				
				year = int.Parse(editedDateText.Split(new char[]{'-'})[2]);
				mnth = int.Parse(editedDateText.Split(new char[]{'-'})[1]);
				date = int.Parse(editedDateText.Split(new char[]{'-'})[0]);
				
				// Fails with a FormatException unless the start date has two-digit day and month;
				// the fixed noon time only satisfies the pattern.
				System.DateTime dayAfterStart = System.DateTime.ParseExact(startDateText+ " " + "12:00 PM", "dd-MM-yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
				dayAfterStart = dayAfterStart.AddDays(1);
				
				Debug.Log("date1 ="+dayAfterStart);
				
				// For the end date, the base becomes the day after the start date rather than the
				// stored end; for example, 28-02-2016 gives 29-02-2016.
				if(index == 1)
				{
					year = dayAfterStart.Year;
					mnth = dayAfterStart.Month;
					date = dayAfterStart.Day;
				}
				
			}		
		}
	}
	
	/// <summary>
	/// Collects, in stored order, the '*'-separated preset records whose third field equals the ID.
	/// It then picks the editClickIndex-th one, so the index counts only that ID's presets; too few
	/// matches make the List indexer throw.
	/// </summary>
	void getTime_AddPresetScreen(int index)
	{
		string[] splitBtnName = btnClickedName.Split(new char[]{'_'});				
		string ID = splitBtnName[3];
		
		string[] tempAll = PlayerPrefs.GetString("Add_New_Preset_Screen").Split(new char[]{'|'});
		
		int count = tempAll.Length -1;
		
		List<string> profilePresets = new List<string>();
		
		for(int i=0; i < count; i++)
		{
			string foundOfParticular = tempAll[i].Split(new char[]{'*'})[2];
			
			if(foundOfParticular == ID)
			{
				profilePresets.Add(tempAll[i]);
			}
		}
		
		string[] presetFields = profilePresets[editClickIndex].Split(new char[]{'*'});
		// Second field is "hours:minutes"; the two parts become the hours and minutes bases.
		string timeString = presetFields[1];
		
		hours = int.Parse(timeString.Split(new char[]{':'})[0]);
		minutes = int.Parse(timeString.Split(new char[]{':'})[1]);
	}
	
	void day_MnthlyRecurrenceScreen()
	{
		// Here the fourth token of the button name is a position in the schedule list, not an ID
		// to match.
		int index = int.Parse(btnClickedName.Split(new char[]{'_'})[3]);
		
		string[] scheduleRecords = PlayerPrefs.GetString("Define_Schedule_Screen").Split(new char[]{'|'});
		
		string[] scheduleFields = scheduleRecords[index].Split(new char[]{'*'});
		
		string[] dayFields = scheduleFields[3].Split(new char[]{'#'});
		
		// Both fields are set so that the display starts from the stored day and Save returns it
		// even without any Up or Down.
		value = date = int.Parse(dayFields[1]);	
	}
}
