/*
 * Drives the panel shown while a light test runs or a restore is offered. The test screen calls
 * one of three status methods to choose which content block, labels and back button are visible,
 * with all texts coming from the localization manager. Stopping a test or pressing back returns to
 * the test screen through MainUI's panel store, and the restore action also wipes all saved
 * preferences and reloads a scene.
 */
using UnityEngine;

public class stop_testing_screen : MonoBehaviour 
{
		#region classrefrence Misc.
		private MainUI mainCls;
		#endregion
		public UILabel lbl_check_updates;
		public UILabel lbl_heading;
		public UILabel lbl_stopTesting;
		public UILabel lbl_dynet;
		public UILabel lbl_restoretxt1;
		public UILabel lbl_restoretxt2;
		public UILabel lbl_restoreheading;
		public GameObject text_stop_testing;
		public GameObject text_test_dynet;
		public GameObject testing_content;
		public GameObject restore_content;
		public GameObject btn_Back;
		public GameObject btn_stopTesting;
		public GameObject btn_restore;
		public SmartLocTutorial smartLoc;
		// Use this for initialization
		void Start ()
		{
				mainCls = GameObject.Find ("code").GetComponent<MainUI> ();
				// Only the stop button is wired here; restore_default_click and back_click are
				// public, and this class registers no listener for them.
				UIEventListener.Get (btn_stopTesting).onClick += btnClick;
		}
		/// <summary>
		/// Shows the test block with the stop prompt and hides the restore block and back button,
		/// so the stop button is the only way out; the heading is the localized "Str.testseq" text,
		/// a space, and the caller's button label.
		/// </summary>
		public void testBtnStatus (string btnName)
		{
				testing_content.SetActive (true);
				text_stop_testing.SetActive (true);
				lbl_heading.text = smartLoc.languageManager.GetTextValue ("Str.testseq") + " " + btnName;
				lbl_stopTesting.text = smartLoc.languageManager.GetTextValue ("Str.pressst");
				btn_stopTesting.GetComponentInChildren <UILabel> ().text = smartLoc.languageManager.GetTextValue ("Str.stopover");
				text_test_dynet.SetActive (false);
				restore_content.SetActive (false);
				btn_Back.SetActive(false);
		}
		public void dynetBtnStatus (string btnName)
		{
				testing_content.SetActive (true);
				text_stop_testing.SetActive (false);
				lbl_heading.text = smartLoc.languageManager.GetTextValue ("Str.testseq") + " " + btnName;
				lbl_stopTesting.text = smartLoc.languageManager.GetTextValue ("Str.pressst");
				// Unlike testBtnStatus, this method does not set the stop-button label, so that
				// label keeps whatever text it last had.
				text_test_dynet.SetActive (true);
				lbl_dynet.text = smartLoc.languageManager.GetTextValue ("Str.pressst") + ". Seach for max 20 devices ";
				restore_content.SetActive (false);
				btn_Back.SetActive(false);
		}
		public void restoreBtnStatus ()
		{
				testing_content.SetActive (false);
				restore_content.SetActive (true);
				lbl_restoretxt1.text = smartLoc.languageManager.GetTextValue ("Str.backtoorig");
				lbl_restoretxt2.text = smartLoc.languageManager.GetTextValue ("Str.thiswill");
				lbl_restoreheading.text = smartLoc.languageManager.GetTextValue ("Str.restdef");
				btn_restore.GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.restored");
				// Back is shown only in restore mode; both test modes hide it.
				btn_Back.SetActive(true);
				btn_Back.GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.back");
		}
		public void restore_default_click ()
		{
				mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.SetActive (false);
				mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (true);
				mainCls.activePanel = mainCls.getStoreData ["Test_Screen"].activeObj;
				mainCls.getStoreData ["Test_Screen"].activeObj.GetComponent<test_screen> ().Test_Screen2.SetActive (false);
				mainCls.getStoreData ["Test_Screen"].activeObj.GetComponent<test_screen> ().Test_Screen1.SetActive (true);
				// DeleteAll erases every saved key, including the "Flag_Screen" language choice
				// read by the splash screen, before scene index 1 is loaded.
				PlayerPrefs.DeleteAll ();
				Application.LoadLevel (1);
		}
		/// <summary>
		/// Performs the same panel switch as restore_default_click without clearing preferences,
		/// and resets the test screen to its first page.
		/// </summary>
		public void back_click ()
		{
				mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.SetActive (false);
				mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (true);
				mainCls.activePanel = mainCls.getStoreData ["Test_Screen"].activeObj;
				mainCls.getStoreData ["Test_Screen"].activeObj.GetComponent<test_screen> ().Test_Screen2.SetActive (false);
				mainCls.getStoreData ["Test_Screen"].activeObj.GetComponent<test_screen> ().Test_Screen1.SetActive (true);
		}
		void btnClick (GameObject obj)
		{
				switch (obj.name)
				{							
				case "Btn_stop_Testing":
						mainCls.getStoreData ["Stop_Testing_Screen"].activeObj.SetActive (false);
						mainCls.getStoreData ["Test_Screen"].activeObj.SetActive (true);
						mainCls.activePanel = mainCls.getStoreData ["Test_Screen"].activeObj;
						mainCls.offLightsAreaWse ();
						break;		
				}
		}
}
