using System;
using UnityEngine;

/// <summary>
/// Second time and date panel: today's date (dd-MM-yyyy), the time and the time zone chosen on
/// Define_Time_Date_Screen.
/// </summary>
public class time_date_screen2 : MonoBehaviour
{
	private MainUI mainCls;
	/// <summary>
	/// Holds "Btn_Back".
	/// </summary>
	public GameObject[] btns;
	public UILabel lbl_heading, lbl_date, lbl_time, lbl_timeZone, lbl_back;
	public SmartLocTutorial smartLoc;
	/// <summary>
	/// Names of the zones in the order of Define_Time_Date's radio buttons.
	/// </summary>
	static readonly string[] timeZones = { "Dublin", "Amsterdam", "Helsinki" };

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
			string back = mainCls.getStoreData["Time_Date_Screen2"].previousScreenVal;
			mainCls.getStoreData["Time_Date_Screen2"].activeObj.SetActive(false);
			mainCls.getStoreData[back].activeObj.SetActive(true);
			mainCls.activePanel = mainCls.getStoreData[back].activeObj;
			mainCls.activePanel.GetComponent<Define_Time_Date>().translateLabels();
			break;
		}
	}

	public void translateLabels()
	{
		DateTime now = DateTime.Now;
		lbl_date.text = now.ToString("dd-MM-yyyy");
		lbl_time.text = string.Format("{0:00}:{1:00}", now.Hour, now.Minute);
		lbl_timeZone.text = timeZones[PlayerPrefs.GetInt("Define_Time_Date_Screen")];
		lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.define_time");
		lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
	}
}
