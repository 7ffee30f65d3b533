using System;
using UnityEngine;

/// <summary>
/// Schedule overview: the current month as a grid of day numbers, weeks starting on Monday like
/// the weekday flags of the profiles, with today marked.
/// </summary>
public class Calender : MonoBehaviour
{
	private MainUI mainCls;
	/// <summary>
	/// Holds "Btn_Back" and "Btn_Next".
	/// </summary>
	public GameObject[] btns;
	public UILabel lbl_heading, lbl_month, lbl_back, lbl_next;
	/// <summary>
	/// Seven weekday headings, Monday first.
	/// </summary>
	public UILabel[] lbl_weekDays;
	/// <summary>
	/// 42 cells, six weeks of seven days row by row; cells outside the month are left empty.
	/// </summary>
	public UILabel[] days;
	/// <summary>
	/// Moved under today's cell.
	/// </summary>
	public GameObject todayMark;
	public SmartLocTutorial smartLoc;
	static readonly string[] monthKeys = { "Str.jan", "Str.feb", "Str.march", "Str.april", "Str.may", "Str.june", "Str.july", "Str.aug", "Str.sept", "Str.oct", "Str.nov", "Str.dec" };
	static readonly string[] dayKeys = { "Str.monday", "Str.tuesday", "Str.wednesday", "Str.thursday", "Str.friday", "Str.saturday", "Str.sunday" };

	void Start()
	{
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		for (int i = 0; i < btns.Length; i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
		}
	}

	void btnClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "Btn_Back":
			showScreen(mainCls.getStoreData["Schedule_Overview"].previousScreenVal);
			mainCls.activePanel.GetComponent<Define_Schedule>().translateLabels();
			break;
		case "Btn_Next":
			showScreen(mainCls.getStoreData["Schedule_Overview"].nextScreenVal);
			mainCls.activePanel.GetComponent<adv_user_screen>().translateLabels();
			break;
		}
	}

	void showScreen(string screenKey)
	{
		mainCls.getStoreData["Schedule_Overview"].activeObj.SetActive(false);
		mainCls.getStoreData[screenKey].activeObj.SetActive(true);
		mainCls.activePanel = mainCls.getStoreData[screenKey].activeObj;
	}

	/// <summary>
	/// Fills the grid for today's month: the first day goes in the column of its weekday, e.g. a
	/// month starting on a Wednesday leaves cells 0 and 1 empty.
	/// </summary>
	public void setCurrentDate()
	{
		DateTime today = DateTime.Now;
		int first = ((int)new DateTime(today.Year, today.Month, 1).DayOfWeek + 6) % 7;
		int count = DateTime.DaysInMonth(today.Year, today.Month);
		lbl_month.text = smartLoc.languageManager.GetTextValue(monthKeys[today.Month - 1]) + " " + today.Year;
		for (int i = 0; i < days.Length; i++)
		{
			int day = i - first + 1;
			days[i].text = (day >= 1 && day <= count) ? string.Empty + day : string.Empty;
		}
		todayMark.transform.parent = days[first + today.Day - 1].transform;
		todayMark.transform.localPosition = Vector3.zero;
		translateLabels();
	}

	void translateLabels()
	{
		lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.define_schedule");
		lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
		lbl_next.text = smartLoc.languageManager.GetTextValue("Str.next");
		for (int i = 0; i < lbl_weekDays.Length; i++)
		{
			lbl_weekDays[i].text = smartLoc.languageManager.GetTextValue(dayKeys[i]);
		}
	}
}
