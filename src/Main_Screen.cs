/*
 * Shows the current clock and a localized date on the main panel, and when the panel itself is
 * clicked it switches to the password panel. Start finds MainUI on the object named code and hooks
 * the click. translateLabels fills the hour, minute, weekday, month, day and preset labels from
 * one reading of DateTime.Now. Update refreshes only the hour and minute every frame, so the
 * weekday and date change only when translateLabels is called again.
 */
using UnityEngine;

public class Main_Screen : MonoBehaviour
{

	public UILabel time_hr, time_min, date_day, date_mnth, date_CurrentDate;
	public UILabel lbl_currentPreset,lbl_colun;
	private System.DateTime myTime;
	private MainUI mainCls;
	public GameObject main;
	public SmartLocTutorial smartLoc;
	private string dayOfWeek;

	// Use this for initialization
	void Start () {
		mainCls = GameObject.Find ("code").GetComponent<MainUI> ();
		UIEventListener.Get (main).onClick += btnClick;
	}

	private void btnClick(GameObject obj)
	{
		switch (obj.name) {
		case "Main_Screen":
			mainCls.getStoreData ["Main_Screen"].activeObj.SetActive (false);
			mainCls.getStoreData ["Password_Screen"].activeObj.SetActive (true);
			mainCls.activePanel = mainCls.getStoreData ["Password_Screen"].activeObj;
			// adminLogin is cleared each time the password panel is entered from here, and then
			// its labels are refreshed in the current language.
			mainCls.activePanel.GetComponent<passwrd_screen>().adminLogin =false;
			mainCls.activePanel.GetComponent<passwrd_screen>().translateLabels();
			break;
		}
	}

	public void translateLabels()
	{
		myTime = System.DateTime.Now;

		// Hour and minute are padded to two digits: 9 becomes "09" and 14 stays "14".
		if (myTime.Hour < 10) {
			time_hr.text = "0" + myTime.Hour;
		} else {
			time_hr.text = "" + myTime.Hour;
		}

		if (myTime.Minute < 10) {
			time_min.text = "0" + myTime.Minute;
		} else {
			time_min.text = "" + myTime.Minute;
		}

		// DayOfWeek.ToString gives the enum name, which is English whatever the device culture, so
		// one of the seven cases always matches and replaces it with the localized text.
		dayOfWeek = myTime.DayOfWeek.ToString ();
		switch (dayOfWeek)
		{
		case "Monday":
			dayOfWeek = smartLoc.languageManager.GetTextValue ("Str.monday");
			break;
		case "Tuesday":
			dayOfWeek = smartLoc.languageManager.GetTextValue ("Str.tuesday");
			break;
		case "Wednesday":
			dayOfWeek = smartLoc.languageManager.GetTextValue ("Str.wednesday");
			break;
		case "Thursday":
			dayOfWeek = smartLoc.languageManager.GetTextValue ("Str.thursday");
			break;
		case "Friday":
			dayOfWeek = smartLoc.languageManager.GetTextValue ("Str.friday");
			break;
		case "Saturday":
			dayOfWeek = smartLoc.languageManager.GetTextValue ("Str.saturday");
			break;
		case "Sunday":
			dayOfWeek = smartLoc.languageManager.GetTextValue ("Str.sunday");
			break;
		}
		
		date_day.text = "" + dayOfWeek;


		// DateTime.Month is always 1 to 12, so every month has a key. The day of month below is
		// not padded, so 5 shows as "5".
		switch (myTime.Month)
		{
		case 1:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.jan");
			break;
		case 2:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.feb");
			break;
		case 3:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.march");
			break;
		case 4:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.april");
			break;
		case 5:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.may");
			break;
		case 6:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.june");
			break;
		case 7:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.july");
			break;
		case 8:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.aug");
			break;
		case 9:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.sept");
			break;
		case 10:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.oct");
			break;
		case 11:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.nov");
			break;
		case 12:
			date_mnth.text = smartLoc.languageManager.GetTextValue ("Str.dec");
			break;
		}
		date_CurrentDate.text = "" + myTime.Day;
		lbl_currentPreset.text = smartLoc.languageManager.GetTextValue ("Str.current_preset");
	}

	// Update is called once per frame
	void Update () {

		// Only the time is refreshed each frame, with the same two-digit padding as
		// translateLabels.
		myTime = System.DateTime.Now;
		
		if (myTime.Hour < 10) {
			time_hr.text = "0" + myTime.Hour;
		} else {
			time_hr.text = "" + myTime.Hour;
		}
		
		if (myTime.Minute < 10) {
			time_min.text = "0" + myTime.Minute;
		} else {
			time_min.text = "" + myTime.Minute;
		}
	}
}
