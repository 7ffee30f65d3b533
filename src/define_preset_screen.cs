/*
 * Drives the preset selection screen. Each Edit button hides this panel, shows the shared preset
 * editor panel and tells it which preset slot (0 to 5) to load. Each rename box of the three
 * custom presets hides this panel and opens the password panel, handing it this screen's store
 * key. The custom names live in one PlayerPrefs string joined with '|': ShowPart2_Labels copies it
 * into the labels of btns[9..11], and updateTxt writes a new name into the slot chosen by the last
 * rename box. Down and Up swap between the two halves of the list, shown as page 1/2 and 2/2.
 */
using UnityEngine;
using System;

public class define_preset_screen : MonoBehaviour
{	
	/// <summary>
	/// Found once in Start on the object named "code". Its getStoreData map gives panel objects by
	/// key, and activePanel records which one is shown, so every panel switch below updates both.
	/// </summary>
	MainUI mainCls;	
	
	public UILabel lbl_select_preset;
	public UILabel lbl_heading_preset;
	public UILabel lbl_password_title;
	public UILabel lbl_closed;
	public UILabel lbl_stocking;
	public UILabel lbl_trading;
	public UILabel lbl_heading;
	
	/// <summary>
	/// Order matters because every handler indexes by position: 0-2 are the edit buttons of page
	/// one, 3 gets the Down label, 4 the Up label, 5 the back label, 6-8 are the edit buttons of
	/// page two and 9-11 the custom name boxes.
	/// </summary>
	public GameObject[] btns;
	
	public GameObject part1;
	public GameObject part2;
	
	/// <summary>
	/// Custom slot 0-2 of the rename box clicked last. updateTxt writes to this slot, so a rename
	/// always lands on that box.
	/// </summary>
	int btnIndex=0;
	/// <summary>
	/// Preset number 0-5 handed to the editor panel: 0-2 for the fixed presets and 3-5 for the
	/// custom ones on page two.
	/// </summary>
	public int Edit_btnIndex=0;
	
	public string pwdScreenInput=string.Empty;		
	
	public SmartLocTutorial smartLoc;
	
	void Start()
	{
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		
		for(int i=0;i<btns.Length;i++)
		{
			// Start runs once, so each handler is added a single time; adding it again would make
			// btnClick fire twice per click.
			UIEventListener.Get(btns[i].gameObject).onClick+=btnClick;
		}
	}
	
	void btnClick(GameObject obj)
	{
		// Dispatches on the clicked GameObject's name, so renaming a button in the scene stops its
		// case from matching.
		switch (obj.name) {
		case "btn_Edit1":
					Edit_btnIndex=0;
					// Every Edit case keeps this order: hide this panel, show the editor, record
					// it as activePanel, then load the slot. The editor is therefore already
					// active when ShowPart1_EditBox_Labels runs.
					mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(true);	
					mainCls.activePanel=mainCls.getStoreData["Define_Preset_Closed"].activeObj;
					mainCls.getStoreData["Define_Preset_Closed"].activeObj.GetComponent<define_preset_closed>().ShowPart1_EditBox_Labels(Edit_btnIndex);
					lbl_heading_preset.text="Define preset Closed";
					break;
				
		case "btn_Edit2":
						Edit_btnIndex=1;
					mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(true);	
					mainCls.activePanel=mainCls.getStoreData["Define_Preset_Closed"].activeObj;
					mainCls.getStoreData["Define_Preset_Closed"].activeObj.GetComponent<define_preset_closed>().ShowPart1_EditBox_Labels(Edit_btnIndex);
					
					lbl_heading_preset.text="Define preset Stocking";
					break;
		
		case "btn_Edit3":
				Edit_btnIndex=2;
					mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(true);	
					mainCls.activePanel=mainCls.getStoreData["Define_Preset_Closed"].activeObj;
					mainCls.getStoreData["Define_Preset_Closed"].activeObj.GetComponent<define_preset_closed>().ShowPart1_EditBox_Labels(Edit_btnIndex);
					
					lbl_heading_preset.text="Define preset Trading";
					break;
		
		case "btn_Edit4":
			Edit_btnIndex=3;
			// The heading of a custom preset uses the name its box shows now, e.g. a box reading
			// "Night" gives "Define preset Night". It reads the label, not PlayerPrefs, so it
			// reflects the last ShowPart2_Labels call.
			string tempPreset1=btns[9].GetComponentInChildren<UILabel>().text;
			mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
			mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(true);	
			mainCls.activePanel=mainCls.getStoreData["Define_Preset_Closed"].activeObj;
			mainCls.getStoreData["Define_Preset_Closed"].activeObj.GetComponent<define_preset_closed>().ShowPart1_EditBox_Labels(Edit_btnIndex);
			
			lbl_heading_preset.text="Define preset "+tempPreset1;
			break;
		
		case "btn_Edit5":
				Edit_btnIndex=4;
			string tempPreset2=btns[10].GetComponentInChildren<UILabel>().text;
			mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
			mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(true);	
			mainCls.activePanel=mainCls.getStoreData["Define_Preset_Closed"].activeObj;
			mainCls.getStoreData["Define_Preset_Closed"].activeObj.GetComponent<define_preset_closed>().ShowPart1_EditBox_Labels(Edit_btnIndex);
			
			lbl_heading_preset.text="Define preset "+tempPreset2;
			break;
		
		case "btn_Edit6":
			Edit_btnIndex=5;
			string tempPreset3=btns[11].GetComponentInChildren<UILabel>().text;
			mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
			mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(true);	
			mainCls.activePanel=mainCls.getStoreData["Define_Preset_Closed"].activeObj;
			mainCls.getStoreData["Define_Preset_Closed"].activeObj.GetComponent<define_preset_closed>().ShowPart1_EditBox_Labels(Edit_btnIndex);
			
			lbl_heading_preset.text="Define preset "+tempPreset3;
			break;
				
		case "EditBox_New Preset1":
					btnIndex=0;
					// Takes a copy of the box text before this panel is deactivated, and keeps it
					// in a public field.
					pwdScreenInput=btns[9].GetComponentInChildren<UILabel>().text;
					
					mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);		
					mainCls.activePanel=mainCls.getStoreData["Password_Screen"].activeObj;					
					mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Screen");
					break;
		
		case "EditBox_New Preset2":
					btnIndex=1;
					pwdScreenInput=btns[10].GetComponentInChildren<UILabel>().text;
					
					mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);		
					mainCls.activePanel=mainCls.getStoreData["Password_Screen"].activeObj;					
					mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Screen");
					break;
		
		case "EditBox_New Preset3":
					btnIndex=2;
					pwdScreenInput=btns[11].GetComponentInChildren<UILabel>().text;
					
					mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);		
					mainCls.activePanel=mainCls.getStoreData["Password_Screen"].activeObj;					
					mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Screen");
					break;
				
		case "Btn_Down":
					part1.SetActive(false);
					part2.SetActive(true);			
					// Relabelled each time page two opens, so the Up text follows the current
					// language.
					btns[4].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.up");					
					
					// Reloads the names from PlayerPrefs, so the boxes match the last saved
					// rename.
					ShowPart2_Labels();
					lbl_select_preset.text=smartLoc.languageManager.GetTextValue("Str.selectpreset")+" - 2/2";
					break;
		
		case "Btn_Up":
					part1.SetActive(true);
					part2.SetActive(false);						
					lbl_select_preset.text=smartLoc.languageManager.GetTextValue("Str.selectpreset")+" - 1/2";
					break;
		
				
		case "Btn_back":
					mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(false);	
					mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(true);	
					mainCls.activePanel=mainCls.getStoreData["Advanced_User_Screen"].activeObj;
					
					// A UnityEngine.Object used as a condition tests that it exists and is not
					// destroyed. When that holds, the screen is reset to page one so the next
					// visit starts there.
					if(part2)
					{
						part1.SetActive(true);
						part2.SetActive(false);						
						lbl_select_preset.text=smartLoc.languageManager.GetTextValue("Str.selectpreset")+" - 1/2";
					}
		
					break;
		}
	}
	
	void ShowPart2_Labels()
	{
		// Splitting on '|' gives one entry per custom slot, e.g. "A|B|C" gives A, B and C. The
		// stored string must hold at least three parts, because entries 0-2 are read without a
		// length check.
		string[] str=PlayerPrefs.GetString("Define_Preset_Screen_Part2").Split(new char[] { '|' });
			
		btns[6].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.edit");
		btns[7].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.edit");
		btns[8].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.edit");
		
		btns[9].GetComponentInChildren<UILabel>().text=str[0];
		btns[10].GetComponentInChildren<UILabel>().text=str[1];
		btns[11].GetComponentInChildren<UILabel>().text=str[2];
		
	}
	
	public void updateTxt(string newTxt)
	{
		// Reads, changes and writes back the whole joined string, and only slot btnIndex changes.
		// Example: stored "A|B|C" with btnIndex 1 and newTxt "X" is rebuilt as "A|X|C".
		string[] str=PlayerPrefs.GetString("Define_Preset_Screen_Part2").Split(new char[] { '|' });		
		
		str[btnIndex]=newTxt;			
		
		string  tempStr=string.Empty;
		// Puts '|' between the parts and none after the last one, which gives the same result as
		// string.Join("|", str).
		for(int i=0;i<str.Length;i++)
		{
			if(i<str.Length-1)
			{
				tempStr=tempStr+str[i]+"|";
			}
			else
			{
				tempStr+=str[i];
			}
			
			
		}
		PlayerPrefs.SetString("Define_Preset_Screen_Part2",tempStr);
		
		// Refreshes so the box shows the new name at once.
		ShowPart2_Labels();
	}
	
	/// <summary>
	/// Rewrites the page-one labels and the page counter from the current language. The counter is
	/// reset to 1/2 even while page two shows. btns[4] and btns[6..11] are left to the page-two
	/// code.
	/// </summary>
	public void translateLabels()
	{
		lbl_closed.text=smartLoc.languageManager.GetTextValue("Str.closed");
		lbl_stocking.text=smartLoc.languageManager.GetTextValue("Str.stocking");
		lbl_trading.text=smartLoc.languageManager.GetTextValue("Str.trading");
		
		lbl_select_preset.text=smartLoc.languageManager.GetTextValue("Str.selectpreset")+" - 1/2";	
		lbl_heading.text=smartLoc.languageManager.GetTextValue("Str.define_preset");
		
		btns[0].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.edit");
		btns[1].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.edit");
		btns[2].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.edit");
		btns[3].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.down");
		
		btns[5].GetComponentInChildren<UILabel>().text=smartLoc.languageManager.GetTextValue("Str.back");
	}
	
}
