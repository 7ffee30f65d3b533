/*
 * On-screen keypad used both to log in and to type a new name or value for another screen.
 * updateScreenData gets the key of the screen that opened it (MainUI also sends it whenever this
 * panel becomes activePanel). Define_Schedule_Screen, Define_Preset_Screen and Define_Preset_Closed
 * start an edit of their pwdScreenInput; any other key starts a login with an empty, masked entry.
 * OK hands an edit back to the editing screen's updateTxt, or opens the advanced user menu (admin)
 * or the manual preset screen (staff). No password is stored anywhere, so none is checked.
 */
using UnityEngine;

public class passwrd_screen : MonoBehaviour
{
	MainUI mainCls;
	/// <summary>
	/// Every key: "Key_0".."Key_9", "Key_A".."Key_Z", "Key_Space", "Btn_Delete", "Btn_OK", "Btn_Back".
	/// </summary>
	public GameObject[] btns;
	/// <summary>
	/// Parent of the letter keys and the space key, shown only while a name is edited.
	/// </summary>
	public GameObject abcKeys;
	/// <summary>
	/// Back button on Error_Screen, which returns to Define_Preset_Closed.
	/// </summary>
	public GameObject errorBackBtn;
	public UILabel lbl_input;
	public UILabel lbl_heading;
	public UILabel lbl_back;
	public UILabel lbl_save;
	public SmartLocTutorial smartLoc;

	/// <summary>
	/// True until Main_Screen opens the keypad for a staff login.
	/// </summary>
	public bool adminLogin = true;
	/// <summary>
	/// Set by Define_Preset_Closed: true for an area name, false for a percentage box.
	/// </summary>
	public bool btnABCVisibility;
	string lastScreen = string.Empty;
	string entry = string.Empty;
	bool editMode;
	int percBoxIndex;

	void Start()
	{
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		for (int i = 0; i < btns.Length; i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
		}
		UIEventListener.Get(errorBackBtn).onClick += errorBackClick;
	}

	void btnClick(GameObject obj)
	{
		switch (obj.name)
		{
		case "Btn_Delete":
			if (entry.Length > 0)
				entry = entry.Substring(0, entry.Length - 1);
			break;
		case "Btn_OK":
			// An empty entry keeps the keypad open.
			if (entry == string.Empty)
				break;
			if (!editMode)
			{
				if (adminLogin)
				{
					showScreen("Advanced_User_Screen");
					mainCls.activePanel.GetComponent<adv_user_screen>().translateLabels();
				}
				else
				{
					showScreen("Preset_man_override_Screen");
					mainCls.activePanel.GetComponent<Preset_man_override>().updateBackScreen("Password_Screen");
				}
			}
			else if (lastScreen == "Define_Preset_Closed" && !btnABCVisibility)
			{
				// Percentages above 100 are refused and nothing is stored.
				if (entry.Length > 3 || int.Parse(entry) > 100)
				{
					showScreen("Error_Screen");
					break;
				}
				showScreen("Define_Preset_Closed");
				mainCls.activePanel.GetComponent<define_preset_closed>().updateTxt(entry);
				mainCls.onAreaLight(percBoxIndex - 1, int.Parse(entry));
			}
			else
			{
				// The editing screen is shown first, since Define_Schedule finds its rows with
				// GameObject.Find.
				showScreen(lastScreen);
				switch (lastScreen)
				{
				case "Define_Schedule_Screen":
					mainCls.activePanel.GetComponent<Define_Schedule>().updateTxt(entry);
					break;
				case "Define_Preset_Screen":
					mainCls.activePanel.GetComponent<define_preset_screen>().updateTxt(entry);
					break;
				case "Define_Preset_Closed":
					mainCls.activePanel.GetComponent<define_preset_closed>().updateTxt(entry);
					break;
				}
			}
			return;
		case "Btn_Back":
			// An edit goes back unchanged; a login goes back to the home screen.
			if (editMode)
			{
				showScreen(lastScreen);
			}
			else
			{
				showScreen(mainCls.getStoreData["Password_Screen"].previousScreenVal);
				mainCls.activePanel.GetComponent<Main_Screen>().translateLabels();
			}
			return;
		default:
			// Key_X types X; Key_Space types a space.
			if (obj.name == "Key_Space")
				entry += " ";
			else if (obj.name.StartsWith("Key_"))
				entry += obj.name.Substring(4);
			break;
		}
		showEntry();
	}

	void errorBackClick(GameObject obj)
	{
		mainCls.getStoreData["Error_Screen"].activeObj.SetActive(false);
		mainCls.getStoreData[mainCls.getStoreData["Error_Screen"].previousScreenVal].activeObj.SetActive(true);
		mainCls.activePanel = mainCls.getStoreData[mainCls.getStoreData["Error_Screen"].previousScreenVal].activeObj;
	}

	void showScreen(string screenKey)
	{
		mainCls.getStoreData["Password_Screen"].activeObj.SetActive(false);
		mainCls.getStoreData[screenKey].activeObj.SetActive(true);
		mainCls.activePanel = mainCls.getStoreData[screenKey].activeObj;
	}

	/// <summary>
	/// A login entry is masked with one '*' per typed key.
	/// </summary>
	void showEntry()
	{
		if (!editMode && mainCls.getStoreData["Password_Screen"].textPasswordType)
			lbl_input.text = new string('*', entry.Length);
		else
			lbl_input.text = entry;
	}

	/// <summary>
	/// Remembers the opening screen and starts an edit of its pwdScreenInput (a trailing '%' of a
	/// percentage box dropped) or an empty login.
	/// </summary>
	public void updateScreenData(string screenKey)
	{
		lastScreen = screenKey;
		editMode = true;
		switch (screenKey)
		{
		case "Define_Schedule_Screen":
			entry = mainCls.getStoreData[screenKey].activeObj.GetComponent<Define_Schedule>().pwdScreenInput;
			break;
		case "Define_Preset_Screen":
			entry = mainCls.getStoreData[screenKey].activeObj.GetComponent<define_preset_screen>().pwdScreenInput;
			break;
		case "Define_Preset_Closed":
			entry = mainCls.getStoreData[screenKey].activeObj.GetComponent<define_preset_closed>().pwdScreenInput;
			break;
		default:
			editMode = false;
			entry = string.Empty;
			break;
		}
		if (entry.EndsWith("%"))
			entry = entry.Substring(0, entry.Length - 1);
		abcKeys.SetActive(editMode && (screenKey != "Define_Preset_Closed" || btnABCVisibility));
		showEntry();
		translateLabels();
	}

	/// <summary>
	/// Number 1 to 8 of the Define_Preset_Closed percentage box being edited; box n previews light
	/// group n-1.
	/// </summary>
	public void getPercBoxIndexVal(int index)
	{
		percBoxIndex = index;
	}

	public void translateLabels()
	{
		if (editMode)
			lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.edit");
		else if (adminLogin)
			lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.store_adv_user");
		else
			lbl_heading.text = smartLoc.languageManager.GetTextValue("Str.preset_manual");
		lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
		lbl_save.text = smartLoc.languageManager.GetTextValue("Str.save");
	}
}
