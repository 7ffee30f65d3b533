/*
 * Language picker. Each radio button switches the language manager at once, redraws this screen's
 * labels, marks only its own button active and keeps its number (1-12) in flag_value. Save writes
 * that number to PlayerPrefs under "Flag_Screen" and asks the advanced user panel to refresh. Back
 * returns to that panel and switches the language to the one the saved number maps to, which drops
 * the previewed choice. The number is always the button's index in btns plus one, so the btns
 * order and the number-to-code mappings in the radio cases and in the back switch must stay
 * aligned.
 */
using UnityEngine;

public class flag_screen : MonoBehaviour
{
	/// <summary>
	/// Found in Start on the object named "code". It supplies panels by key through getStoreData
	/// and the currently shown panel through activePanel.
	/// </summary>
	MainUI mainCls;
	
	/// <summary>
	/// Twelve radio buttons in order. Position k holds the button whose number is k+1, and the
	/// sprite name of its child UISprite is its selection state.
	/// </summary>
	public GameObject[] btns;
	
	public UILabel lbl_back;
	public UILabel lbl_save;
	public UILabel lbl_selectlang;
	
	/// <summary>
	/// Starts at 3, which the back switch maps to "en". It is written to PlayerPrefs only by Save
	/// and by setRadioPrefabValue.
	/// </summary>
	int flag_value=3;
	
	public SmartLocTutorial smartLoc;
	
	void Start()
	{
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
	
		for(int i=0;i<btns.Length;i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick+=btnClick;
		}
	}
	
	void btnClick(GameObject obj)
	{
		switch (obj.name) {
		
case "Radio_Dansk":
			
			// Every radio case keeps this order: change the language, redraw the labels, clear all
			// radios, then mark this one. Because resetRadioValues runs first, the Deactive check
			// that follows always passes, so each click marks its button and sets flag_value.
			smartLoc.languageManager.ChangeLanguage("da");
			translateLabels();
			resetRadioValues();
					if(btns[0].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[0].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=1;
					}		
					break;
					
		case "Radio_Deutsch":
			
					smartLoc.languageManager.ChangeLanguage("de");
					translateLabels();
					resetRadioValues();
					if(btns[1].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[1].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=2;
					}		
					break;
		
		case "Radio_English":
			
					smartLoc.languageManager.ChangeLanguage("en");
					translateLabels();
					resetRadioValues();
					if(btns[2].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[2].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=3;
					}		
					break;
		
		case "Radio_Espanol":
			
					// Numbers 4 and 7 pass "en", like number 3, both here and in the back switch
					// below.
					smartLoc.languageManager.ChangeLanguage("en");
					translateLabels();
					resetRadioValues();
					if(btns[3].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[3].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=4;
					}		
					break;
		
		case "Radio_Norsk":
			
					smartLoc.languageManager.ChangeLanguage("no");
					translateLabels();
					resetRadioValues();
					if(btns[4].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[4].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=5;
					}		
					break;
		
		case "Radio_Netherlands":
					smartLoc.languageManager.ChangeLanguage("nl");
					translateLabels();
					resetRadioValues();
					if(btns[5].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[5].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=6;
					}		
					break;
		
		case "Radio_Italiano":
					
					smartLoc.languageManager.ChangeLanguage("en");
					translateLabels();
					resetRadioValues();
					if(btns[6].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[6].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=7;
					}		
					
					break;
		
		case "Radio_Francais":
					smartLoc.languageManager.ChangeLanguage("fr");
					translateLabels();
					resetRadioValues();
					if(btns[7].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[7].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=8;
					}		
					break;
		
		case "Radio_Polski":
					smartLoc.languageManager.ChangeLanguage("pl");
					translateLabels();
					resetRadioValues();
					if(btns[8].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[8].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=9;
					}		
					break;
		
		case "Radio_Roman":
					smartLoc.languageManager.ChangeLanguage("ro");
					translateLabels();
					resetRadioValues();
					if(btns[9].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[9].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=10;
					}		
					break;
		
		case "Radio_Suomi":
					smartLoc.languageManager.ChangeLanguage("fi");
					translateLabels();
					resetRadioValues();
					if(btns[10].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[10].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=11;
					}		
					break;
		
		case "Radio_Svenska":
					smartLoc.languageManager.ChangeLanguage("sv");
					translateLabels();
					resetRadioValues();
					if(btns[11].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Deactive01")
					{
						btns[11].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
						flag_value=12;
					}		
					break;
				
		
		case "Btn_Save":
					mainCls.getStoreData["Flag_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(true);	
					mainCls.activePanel=mainCls.getStoreData["Advanced_User_Screen"].activeObj;
					
					// The number saved is the marked radio's: the one clicked last, or the saved one
					// the screen opened with.
					PlayerPrefs.SetInt("Flag_Screen",flag_value);
					
					// The advanced panel was made active and stored in activePanel just above, so
					// these calls reach it through activePanel. changeFlag runs after the new
					// number is saved.
					mainCls.activePanel.GetComponent<adv_user_screen>().changeFlag();
					
					mainCls.activePanel.GetComponent<adv_user_screen>().translateLabels();
					break;
				
		case "Btn_back":
					mainCls.getStoreData["Flag_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(true);	
					mainCls.activePanel=mainCls.getStoreData["Advanced_User_Screen"].activeObj;
					
					// Back drops the preview by resetting the language from the saved number.
					// Example: saved 2 while English was previewed switches back to "de". With no
					// saved key GetInt gives 0, which matches no case, so the previewed language
					// stays. flag_value and the radio sprites are not reset here.
					int flagValue=PlayerPrefs.GetInt("Flag_Screen");
				
					
					switch (flagValue) {
					case 1: smartLoc.languageManager.ChangeLanguage("da") ;
						break;
					case 2: smartLoc.languageManager.ChangeLanguage("de") ;
						break;
					case 3: smartLoc.languageManager.ChangeLanguage("en") ;
						break;
					case 4: smartLoc.languageManager.ChangeLanguage("en") ;
						break;
					case 5: smartLoc.languageManager.ChangeLanguage("no") ;
						break;
					case 6: smartLoc.languageManager.ChangeLanguage("nl") ;
						break;
					case 7: smartLoc.languageManager.ChangeLanguage("en") ;
						break;
					case 8: smartLoc.languageManager.ChangeLanguage("fr") ;
						break;
					case 9: smartLoc.languageManager.ChangeLanguage("pl") ;
						break;
					case 10: smartLoc.languageManager.ChangeLanguage("ro") ;
						break;
					
					case 11: smartLoc.languageManager.ChangeLanguage("fi") ;
						break;
					case 12: smartLoc.languageManager.ChangeLanguage("sv") ;
						break;
					}
					Debug.Log("flag"+PlayerPrefs.GetInt("Flag_Screen"));
					break;
		}
		
		
	}
	
	/// <summary>
	/// Sets all twelve buttons to the inactive sprite; every caller then marks one, so at most one
	/// is shown active.
	/// </summary>
	void resetRadioValues()
	{
		btns[0].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[1].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[2].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[3].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[4].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[5].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[6].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[7].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[8].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[9].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[10].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
		btns[11].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Deactive01";
	}
	
	/// <summary>
	/// Takes the number from the first button showing the active sprite, scanning from btns[0], and
	/// saves it. If none is active, flag_value keeps its earlier value and that value is saved.
	/// </summary>
	void setRadioPrefabValue()
	{
		if(btns[0].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=1;
		}
		else if(btns[1].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=2;
		}
		else if(btns[2].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=3;
		}			
		else if(btns[3].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=4;
		}
		else if(btns[4].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=5;
		}
		else if(btns[5].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=6;
		}
		else if(btns[6].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=7;
		}
		else if(btns[7].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=8;
		}
		else if(btns[8].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=9;
		}
		else if(btns[9].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=10;
		}
		
		else if(btns[10].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=11;
		}
		
		else if(btns[11].GetComponentInChildren<UISprite>().spriteName=="Language_Select_Button_Active01")
		{
			flag_value=12;
		}
		
		PlayerPrefs.SetInt("Flag_Screen",flag_value);
	}
	/// <summary>
	/// Marks the button of the saved number, e.g. saved 5 marks btns[4]. The saved number must be
	/// between 1 and 12 because it indexes btns without a check. It does not change the language;
	/// flag_value becomes that number, so Save without a click keeps it.
	/// </summary>
	public void setRadioBtnValue()
	{
		int flagValue=PlayerPrefs.GetInt("Flag_Screen");
		flag_value=flagValue;
		resetRadioValues();
		
		btns[flagValue-1].GetComponentInChildren<UISprite>().spriteName="Language_Select_Button_Active01";
	
		translateLabels();
	}
	/// <summary>
	/// Reads from the current language, so it must run after ChangeLanguage, as it does in each
	/// radio case.
	/// </summary>
	void translateLabels()
	{
		lbl_back.text=smartLoc.languageManager.GetTextValue("Str.back");
		lbl_save.text=smartLoc.languageManager.GetTextValue("Str.save");
		lbl_selectlang.text=smartLoc.languageManager.GetTextValue("Str.languageselect");
	}
}
