/*
 * Lets the user pick one of three time zones with radio-style buttons and saves the choice as an
 * integer index under Define_Time_Date_Screen. translateLabels restores the highlight and
 * radio_counter from the saved index each time the panel is shown. Next moves on to the second
 * time and date panel when the choice is unchanged, or reloads scene 1 when it changed.
 */
using UnityEngine;

public class Define_Time_Date : MonoBehaviour {
	MainUI mainCls;
	public GameObject[] btns;
	/// <summary>
	/// Index 0 to 2 of the highlighted radio button, in the same order as btns.
	/// </summary>
	int radio_counter = 0;
	public UILabel lbl_heading;
	public UILabel lbl_selTimeZone;
	public SmartLocTutorial smartLoc;
	
	void Start () {
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		for (int i = 0; i < btns.Length; i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
		}
	}
	#region Click Event
	// On click Button
	internal void btnClick(GameObject obj)
	{
		switch(obj.name){
		// Every radio case clears all three buttons first, so the sprite check that follows always
		// passes and the clicked button becomes the only active one.
		case"Radio_Dublin":
			resetRadioValues();
			if(btns[0].GetComponentInChildren<UISprite>().spriteName == "Language_Select_Button_Deactive01")
			{
				btns[0].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
				radio_counter = 0;
			}
			break;
		case"Radio_Amsterdam":
			resetRadioValues();
			if(btns[1].GetComponentInChildren<UISprite>().spriteName == "Language_Select_Button_Deactive01")
			{
				btns[1].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
				radio_counter = 1;
			}
			break;
		case"Radio_Helsinki":
			resetRadioValues();
			if(btns[2].GetComponentInChildren<UISprite>().spriteName == "Language_Select_Button_Deactive01")
			{
				btns[2].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
				radio_counter = 2;
			}
			break;
		// An index never saved reads as 0, the first zone, so picking that zone first counts as
		// unchanged.
		case"Btn_Next":
			int savedSelection = PlayerPrefs.GetInt("Define_Time_Date_Screen");
			if(radio_counter == savedSelection){ // if user not change the Define Time Date, It will enter on the panel, otherwise loadlevel (reload) 
				mainCls.getStoreData["Define_Time_Date_Screen"].activeObj.SetActive(false);
				mainCls.getStoreData["Time_Date_Screen2"].activeObj.SetActive(true);
				mainCls.activePanel = mainCls.getStoreData["Time_Date_Screen2"].activeObj;
				mainCls.activePanel.GetComponent<time_date_screen2>().translateLabels();
			}
			else{
				Application.LoadLevel(1);
			}
			// Saved after both branches, so the next comparison and translateLabels use the new
			// choice.
			PlayerPrefs.SetInt("Define_Time_Date_Screen", radio_counter);
			break;
		case"Btn_back":
			mainCls.getStoreData["Define_Time_Date_Screen"].activeObj.SetActive(false);
			mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(true);
			mainCls.activePanel = mainCls.getStoreData["Advanced_User_Screen"].activeObj;
			break;
		}
	}
	#endregion
	/// <summary>
	/// Translates the labels.
	/// </summary>
	public void translateLabels()
	{
		// The saved index picks the button to highlight, so it must be 0 to 2. radio_counter is
		// synced to it so Next sees no change until another zone is picked.
		int savedIndex = PlayerPrefs.GetInt("Define_Time_Date_Screen");
		resetRadioValues();
		btns[savedIndex].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
		setRadioCounterValue();
		lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.define_time");
		lbl_selTimeZone.text = smartLoc.languageManager.GetTextValue("Str.selecttimezone");
		btns[3].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.next");
		btns[4].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.back");
	}
	/// <summary>
	/// Reset the radio values.
	/// </summary>
	void resetRadioValues()
	{
		// Only the three radio buttons are reset; btns[3] and btns[4] carry the Next and Back
		// labels set in translateLabels.
		btns[0].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
		btns[1].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
		btns[2].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
	}
	/// <summary>
	/// Sets the radio counter value from PlayerPrefs.
	/// </summary>
	void setRadioCounterValue()
	{
		radio_counter = PlayerPrefs.GetInt("Define_Time_Date_Screen");
	}
}
