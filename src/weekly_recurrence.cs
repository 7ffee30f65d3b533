using UnityEngine;

/// <summary>
/// Weekly repeat settings of one profile: seven weekday check boxes kept as the bit string in
/// field 2 of its "Define_Schedule_Screen" record, e.g. "1000100" for Monday and Friday.
/// </summary>
public class weekly_recurrence : MonoBehaviour
{
	private MainUI mainCls;
	/// <summary>
	/// Holds "Btn_Back" and "Btn_Next".
	/// </summary>
	public GameObject[] btns;
	/// <summary>
	/// Seven check boxes, Monday first, each with a child UISprite "check" or "check_deacti".
	/// </summary>
	public GameObject[] CheckBoxes;
	public UILabel lbl_heading, lbl_title, lbl_back, lbl_next;
	/// <summary>
	/// Seven weekday labels, Monday first.
	/// </summary>
	public UILabel[] lbl_weekDays;
	public SmartLocTutorial smartLoc;
	private string btnClickedName;
	private int btnIndex;
	static readonly string[] dayKeys = { "Str.monday", "Str.tuesday", "Str.wednesday", "Str.thursday", "Str.friday", "Str.saturday", "Str.sunday" };

	void Start()
	{
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		for (int i = 0; i < btns.Length; i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
		}
		for (int i = 0; i < CheckBoxes.Length; i++)
		{
			UIEventListener.Get(CheckBoxes[i].gameObject).onClick += chkBtnClick;
		}
	}

	private void chkBtnClick(GameObject obj)
	{
		UISprite box = obj.GetComponentInChildren<UISprite>();
		box.spriteName = box.spriteName == "check" ? "check_deacti" : "check";
	}

	private void btnClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "Btn_Next":
			// Field 2 gets '1' per checked box; the other fields and records are kept.
			string weekdayString = string.Empty;
			for (int i = 0; i < CheckBoxes.Length; i++)
			{
				weekdayString += CheckBoxes[i].GetComponentInChildren<UISprite>().spriteName == "check_deacti" ? '0' : '1';
			}
			string[] profileData = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
			string[] fields = profileData[btnIndex].Split('*');
			fields[2] = weekdayString;
			profileData[btnIndex] = string.Join("*", fields);
			PlayerPrefs.SetString("Define_Schedule_Screen", string.Join("|", profileData));
			showScreen(mainCls.getStoreData["Weekly_Recurrence_Screen"].nextScreenVal);
			mainCls.activePanel.GetComponent<profile_screen>().getBtnName(btnClickedName);
			break;
		case "Btn_Back":
			showScreen(mainCls.getStoreData["Weekly_Recurrence_Screen"].previousScreenVal);
			mainCls.activePanel.GetComponent<Profile_Setting_Screen>().translateLabels();
			break;
		}
	}

	void showScreen(string screenKey)
	{
		mainCls.getStoreData["Weekly_Recurrence_Screen"].activeObj.SetActive(false);
		mainCls.getStoreData[screenKey].activeObj.SetActive(true);
		mainCls.activePanel = mainCls.getStoreData[screenKey].activeObj;
	}

	/// <summary>
	/// Loads the profile whose index is the fourth '_' part of the row name, e.g.
	/// "add_profile_obj_2" gives 2.
	/// </summary>
	public void viewWeeklyRecurrence(string rowName)
	{
		btnClickedName = rowName;
		btnIndex = int.Parse(rowName.Split('_')[3]);
		string[] fields = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|')[btnIndex].Split('*');
		lbl_title.text = fields[0];
		for (int i = 0; i < CheckBoxes.Length; i++)
		{
			CheckBoxes[i].GetComponentInChildren<UISprite>().spriteName = fields[2][i] == '0' ? "check_deacti" : "check";
		}
	}

	public void translateLabels()
	{
		lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.weekly_recur") + " -";
		lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
		lbl_next.text = smartLoc.languageManager.GetTextValue("Str.next");
		for (int i = 0; i < lbl_weekDays.Length; i++)
		{
			lbl_weekDays[i].text = smartLoc.languageManager.GetTextValue(dayKeys[i]);
		}
	}
}
