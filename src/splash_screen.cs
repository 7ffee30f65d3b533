/*
 * Tapping the splash texture swaps the splash panel for the password panel through MainUI's shared
 * panel store, sets the UI language from a saved preference, and then asks the password panel to
 * retranslate its labels.
 */
using UnityEngine;

public class splash_screen : MonoBehaviour 
{
		#region classrefrence Misc.
		private MainUI mainCls;
		#endregion
		public GameObject main;
	public SmartLocTutorial smartLoc;
		// Use this for initialization
		void Start ()
		{
				// MainUI is looked up on the object named "code" once at start, and the click
				// handler depends on this lookup having run.
				mainCls = GameObject.Find ("code").GetComponent<MainUI> ();
				UIEventListener.Get (main).onClick += btnClick;
		}
		void btnClick (GameObject obj)
		{
				if (obj.name == "SplashScreen_Texture")
				{
						mainCls.getStoreData ["Splash_Screen"].activeObj.SetActive (false);
						mainCls.getStoreData ["Password_Screen"].activeObj.SetActive (true);
						mainCls.activePanel = mainCls.getStoreData ["Password_Screen"].activeObj;
						// Runs before translateLabels so the language switch is already in place
						// when the password panel's labels are refreshed.
						checklanguage ();	
						mainCls.activePanel.GetComponent<passwrd_screen> ().translateLabels ();
				}
		}
		void checklanguage ()
		{
				// GetInt returns 0 when the key was never saved, and 0 or any value above 12
				// matches no case, so the language is left as it was; several values map to "en".
				switch (PlayerPrefs.GetInt ("Flag_Screen"))
				{
						
				case 1:
						smartLoc.languageManager.ChangeLanguage ("da");
						break;
				case 2:
					smartLoc.languageManager.ChangeLanguage ("de");
						break;
				case 3:
						smartLoc.languageManager.ChangeLanguage ("en");
						break;
				case 4:
						smartLoc.languageManager.ChangeLanguage ("en");
						break;
				case 5:
						smartLoc.languageManager.ChangeLanguage ("no");
						break;
				case 6:
						smartLoc.languageManager.ChangeLanguage ("nl");
						break;
				case 7:
						smartLoc.languageManager.ChangeLanguage ("en");
						break;
				case 8:
						smartLoc.languageManager.ChangeLanguage ("fr");
						break;
				case 9:
						smartLoc.languageManager.ChangeLanguage ("pl");
						break;
				case 10:
						smartLoc.languageManager.ChangeLanguage ("ro");
						break;
				case 11:
						smartLoc.languageManager.ChangeLanguage ("fi");
						break;
				case 12:
						smartLoc.languageManager.ChangeLanguage ("sv");
						break;	

				}
		}
}
