using UnityEngine;

/// <summary>
/// Start and end date of one profile, kept in its "Profile_Screen" record
/// "start#end#0#rowIndex" with dates as dd-MM-yyyy. A date is changed on Edit_Day_Date_Screen,
/// which hands it back through updateTxt.
/// </summary>
public class profile_screen : MonoBehaviour
{
	private MainUI mainCls;
	/// <summary>
	/// Holds "Btn_Start_Date", "Btn_End_Date", "Btn_Back" and "Btn_Next".
	/// </summary>
	public GameObject[] btns;
	public UILabel lbl_heading, lbl_title, lbl_startDate, lbl_endDate, lbl_back, lbl_next;
	public SmartLocTutorial smartLoc;
	private string btnClickedName;
	/// <summary>
	/// Field of the record being edited: 0 start date, 1 end date.
	/// </summary>
	private int dateIndex;

	void Start()
	{
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		for (int i = 0; i < btns.Length; i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
		}
	}

	private void btnClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "Btn_Start_Date":
			editDate(0);
			break;
		case "Btn_End_Date":
			editDate(1);
			break;
		case "Btn_Next":
			showScreen(mainCls.getStoreData["Profile_Screen"].nextScreenVal);
			mainCls.activePanel.GetComponent<add_new_preset>().getBtnName(btnClickedName);
			break;
		case "Btn_Back":
			// Field 1 of the schedule record says which recurrence screen led here: 0 weekly,
			// otherwise the monthly/yearly one.
			string recurrence = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|')[int.Parse(btnClickedName.Split('_')[3])].Split('*')[1];
			if (recurrence == "0")
			{
				showScreen("Weekly_Recurrence_Screen");
				mainCls.activePanel.GetComponent<weekly_recurrence>().viewWeeklyRecurrence(btnClickedName);
				mainCls.activePanel.GetComponent<weekly_recurrence>().translateLabels();
			}
			else
			{
				showScreen("Monthly_Recurrence_Screen");
				mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().viewWeeklyRecurrence(btnClickedName);
			}
			break;
		}
	}

	void editDate(int index)
	{
		dateIndex = index;
		showScreen("Edit_Day_Date_Screen");
		mainCls.activePanel.GetComponent<Edit_Day_Date>().getBtnName(btnClickedName, index);
		mainCls.activePanel.GetComponent<Edit_Day_Date>().updateScreen("Profile_Screen");
	}

	void showScreen(string screenKey)
	{
		mainCls.getStoreData["Profile_Screen"].activeObj.SetActive(false);
		mainCls.getStoreData[screenKey].activeObj.SetActive(true);
		mainCls.activePanel = mainCls.getStoreData[screenKey].activeObj;
	}

	/// <summary>
	/// Shows the profile named by the row, e.g. "add_profile_obj_2" for index 2.
	/// </summary>
	public void getBtnName(string rowName)
	{
		btnClickedName = rowName;
		int index = int.Parse(rowName.Split('_')[3]);
		lbl_title.text = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|')[index].Split('*')[0];
		showDates();
		lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.profile") + " - ";
		lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
		lbl_next.text = smartLoc.languageManager.GetTextValue("Str.next");
	}

	/// <summary>
	/// Writes the date into the field that was clicked and redraws.
	/// </summary>
	public void updateTxt(string date)
	{
		string[] records = PlayerPrefs.GetString("Profile_Screen").Split('|');
		for (int i = 0; i < records.Length - 1; i++)
		{
			string[] fields = records[i].Split('#');
			if (fields[3] == btnClickedName.Split('_')[3])
			{
				fields[dateIndex] = date;
				records[i] = string.Join("#", fields);
			}
		}
		PlayerPrefs.SetString("Profile_Screen", string.Join("|", records));
		showDates();
	}

	void showDates()
	{
		string[] records = PlayerPrefs.GetString("Profile_Screen").Split('|');
		for (int i = 0; i < records.Length - 1; i++)
		{
			string[] fields = records[i].Split('#');
			if (fields[3] == btnClickedName.Split('_')[3])
			{
				lbl_startDate.text = fields[0];
				lbl_endDate.text = fields[1];
			}
		}
	}
}
