/*
 * Handles the system-testing panel, which has two pages, Test_Screen1 and Test_Screen2, toggled by
 * the down and up buttons. Every entry in btns shares one click handler that dispatches on the
 * GameObject name. Test buttons switch to the stop-testing panel, tell it which mode to show, and
 * drive the lights through MainUI; restore opens the same panel in restore mode; back returns to
 * the advanced user panel. translateLabels fills the first page's texts, while the second page's
 * button texts are set each time that page opens.
 */
using UnityEngine;
using System.Collections.Generic;

public class test_screen : MonoBehaviour
{
		/// <summary>
		/// Holds the label text of the last test button pressed, which becomes part of the
		/// stop-testing heading.
		/// </summary>
		private string btnname = string.Empty;
		#region classrefrence Misc.
		private MainUI mainCls;
		#endregion
		/// <summary>
		/// Indexed by position in this class: 0–4 and 8 in translateLabels, and 5–7 when the second
		/// page opens, so it needs at least nine entries in that order.
		/// </summary>
		public GameObject[] btns;
		public GameObject Test_Screen1;
		public GameObject Test_Screen2;
	
		public UILabel lbl_selecttest,lbl_starttest,lbl_alllightsTon,lbl_alllightsToff,lbl_heading,lbl_dynettesting,lbl_resDefault,lbl_reset;
		public SmartLocTutorial smartLoc;
		private static Dictionary <string, int> cx;
		// Use this for initialization
		void Start ()
		{
				mainCls = GameObject.Find ("code").GetComponent<MainUI> ();
				
				// Every button is routed to btnClick, so a button's GameObject name must match one
				// of its cases to have any effect.
				for (int a = 0; a < btns.Length; a++)
				{
						UIEventListener.Get (btns [a].gameObject).onClick += btnClick;
				}
		}
		internal void btnClick (GameObject obj)
		{
				switch (obj.name)
				{							
				case "btn_Test_sequence":	
			
					// The displayed label text, already localized, is passed on, so the
					// stop-testing heading reads in the current language.
					btnname = obj.GetComponentInChildren<UILabel>().text;
						mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (false);
						mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.SetActive (true);
						mainCls.activePanel = mainCls.getStoreData ["Stop_Testing_Screen"].activeObj;
						mainCls.activePanel.GetComponent<stop_testing_screen> ().testBtnStatus (btnname);
						// All lights are switched off before the area-wise sequence starts.
						mainCls.allLightOff ();
						mainCls.OnLightsAreaWise ();
						
						break;
				case "btn_All_lights_ON":
					btnname = obj.GetComponentInChildren<UILabel>().text;
						mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (false);
						mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.SetActive (true);
						mainCls.activePanel = mainCls.getStoreData ["Stop_Testing_Screen"].activeObj;
						mainCls.activePanel.GetComponent<stop_testing_screen> ().testBtnStatus (btnname);
						mainCls.allLightOn ();
						
						break;
				case "btn_All_lights_OFF":
					btnname = obj.GetComponentInChildren<UILabel>().text;
						mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (false);
						mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.SetActive (true);
						mainCls.activePanel = mainCls.getStoreData ["Stop_Testing_Screen"].activeObj;
						mainCls.activePanel.GetComponent<stop_testing_screen> ().testBtnStatus (btnname);
						mainCls.allLightOff ();
						
						break;
				case "btn_Test_Dynet":
					btnname = obj.GetComponentInChildren<UILabel>().text;
						mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (false);
						mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.SetActive (true);
						mainCls.activePanel = mainCls.getStoreData ["Stop_Testing_Screen"].activeObj;
						mainCls.activePanel.GetComponent<stop_testing_screen> ().dynetBtnStatus (btnname);
						mainCls.allLightOff ();
						
						break;
				// Second-page button texts are localized here rather than in translateLabels, so
				// they follow the current language each time the page opens; the lights are
				// switched off as well.
				case "Btn_Down":
						Test_Screen1.SetActive (false);
						Test_Screen2.SetActive (true);
						btns [5].GetComponentInChildren<UILabel> ().text = smartLoc.languageManager.GetTextValue ("Str.restored");
						btns [6].GetComponentInChildren<UILabel> ().text = smartLoc.languageManager.GetTextValue ("Str.restorepresets");
						btns [7].GetComponentInChildren<UILabel> ().text = smartLoc.languageManager.GetTextValue ("Str.up");
						lbl_resDefault.text=smartLoc.languageManager.GetTextValue("Str.retorepre");
						lbl_reset.text=smartLoc.languageManager.GetTextValue("Str.reset");
						mainCls.allLightOff ();
						break;
				case "btn_restoredefault":
						mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (false);
						mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.SetActive (true);
						mainCls.activePanel = mainCls.getStoreData ["Stop_Testing_Screen"].activeObj;
						// No test is started and the lights are left as they are; the stop-testing
						// panel shows its restore block instead.
						mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.GetComponent<stop_testing_screen> ().restoreBtnStatus ();
						break;
				// This name is recognized but does nothing, so pressing the button has no effect.
				case "btn_RestorePresets":
						break;
				case "Btn_Up":
						Test_Screen1.SetActive (true);
						Test_Screen2.SetActive (false);
						break;
				case "Btn_back":
						mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (false);
						mainCls.getStoreData ["Advanced_User_Screen"].activeObj.SetActive (true);
						mainCls.activePanel = mainCls.getStoreData ["Advanced_User_Screen"].activeObj;
					 	// Unity's object check means the page reset runs only when Test_Screen2 is
					 	// assigned and not destroyed, leaving the panel on its first page for the
					 	// next visit.
					 	if (Test_Screen2)
					  	{
							  Test_Screen1.SetActive (true);
							  Test_Screen2.SetActive (false);
					  	}
						mainCls.allLightOff ();
						break;
				}
		}
		/// <summary>
		/// Sets the first-page texts and the labels of the test, down and back buttons, but not
		/// indices 5–7.
		/// </summary>
		public void translateLabels()
		{
			lbl_heading.text=smartLoc.languageManager.GetTextValue("Str.systesting");
			lbl_selecttest.text=smartLoc.languageManager.GetTextValue("Str.seltest");			
			lbl_starttest.text=smartLoc.languageManager.GetTextValue("Str.starttestsequence");
			lbl_alllightsTon.text=smartLoc.languageManager.GetTextValue("Str.alllghtston");
			lbl_alllightsToff.text=smartLoc.languageManager.GetTextValue("Str.alllghtstff");
			lbl_dynettesting.text=smartLoc.languageManager.GetTextValue("Str.dynettesting");
			btns [0].GetComponentInChildren<UILabel> ().text =smartLoc.languageManager.GetTextValue("Str.testsequence");
			btns [1].GetComponentInChildren<UILabel> ().text =smartLoc.languageManager.GetTextValue("Str.alllightson");
			btns [2].GetComponentInChildren<UILabel> ().text =smartLoc.languageManager.GetTextValue("Str.alllightsoff");
			btns [3].GetComponentInChildren<UILabel> ().text =smartLoc.languageManager.GetTextValue("Str.testdynet");
			btns [4].GetComponentInChildren<UILabel> ().text =smartLoc.languageManager.GetTextValue("Str.down");
			btns [8].GetComponentInChildren<UILabel> ().text =smartLoc.languageManager.GetTextValue("Str.back");
		}
}
