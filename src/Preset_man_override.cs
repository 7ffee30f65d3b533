/*
 * Shows eight preset buttons. Clicking one stores its label text and a fixed index from 1 to 8,
 * then passes both to the screen chosen by lastScreen. updateBackScreen must be called first: it
 * records which screen opened this one and refreshes every button label, and both btnClick and
 * backBtnClick route only by that stored value. Opened from the advanced user or password screens,
 * a click goes on to the manual preset screen. Opened from the add-new-preset screen, a click
 * returns there and appends a PlayerPrefs record that uses the profile key set earlier by
 * getBtnName.
 */
using UnityEngine;

public class Preset_man_override : MonoBehaviour {

    /// <summary>
    /// Found once in Start from the GameObject named "code". Its getStoreData map of screen names
    /// to panels is used for every screen switch here, and btnClick and backBtnClick dereference it
    /// without a check.
    /// </summary>
    private MainUI mainCls;
    /// <summary>
    /// Each button needs a child UILabel. Start subscribes btnClick to every entry, and btnClick
    /// routes by GameObject name, not by array position. Entries 4 to 6 show names read from
    /// PlayerPrefs; entries 0 to 3 and 7 show localized text.
    /// </summary>
    public GameObject[] btns;
    private string btnClickedName;
    /// <summary>
    /// Name of the screen that opened this one, set by updateBackScreen. While it is empty or holds
    /// any other name, a preset click only updates the fields, and the back button does nothing.
    /// </summary>
    private string lastScreen = string.Empty;
    /// <summary>
    /// Label text of the last clicked preset. It is the displayed, possibly localized text, not a
    /// stable key.
    /// </summary>
    public string preset_name = string.Empty;
    /// <summary>
    /// Fourth underscore-separated part of the profile button name passed to getBtnName. It is
    /// written into each record appended to PlayerPrefs.
    /// </summary>
    private string profileKey = string.Empty;

    public UILabel lbl_presetManual;
    public UILabel lbl_selectPreset;
    public UILabel lbl_back;

    public SmartLocTutorial smartLoc;
    /// <summary>
    /// Fixed number from 1 to 8 for the clicked preset. It is passed on with the name and stored as
    /// the last field of the appended record.
    /// </summary>
    int preset_cliick_index;
   
	/// <summary>
	/// Subscribes btnClick to the NGUI click event of every entry in btns. mainCls is assigned only
	/// here, so any call that reaches mainCls before Start has run fails.
	/// </summary>
	void Start () {
        mainCls = GameObject.Find("code").GetComponent<MainUI>();
        for (int i = 0; i < btns.Length; i++)
        {
            UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
        }
	}
 
    /// <summary>
    /// Every case follows one pattern: read the clicked button's child label into preset_name, set
    /// that button's index, then branch on lastScreen. The cases differ only in the name matched
    /// and the index, e.g. "btn_trading" gives 3 and "btn_All lights_OFF" gives 8. A button whose
    /// name matches no case is ignored.
    /// </summary>
    internal void btnClick(GameObject obj)
    {
        switch (obj.name)
        {
                
            case "btn_closed":
                 preset_name = obj.GetComponentInChildren<UILabel>().text;
                 preset_cliick_index = 1; 
                // The advanced user and password screens share this branch: hide this panel, show
                // the manual preset screen and make it mainCls.activePanel.
                if (lastScreen == "Advanced_User_Screen"||lastScreen=="Password_Screen")
                {
                    mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                    mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(true);
                    mainCls.activePanel = mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj;

                    // activePanel was just set to the manual click panel, so GetComponent finds
                    // that screen's Preset_Manual_Clck. It gets the name and index before
                    // mainCls.intializePresetGrp is called with the same index.
                    mainCls.activePanel.GetComponent<Preset_Manual_Clck>().updatePresetName(preset_name, preset_cliick_index);
                    mainCls.intializePresetGrp(preset_cliick_index);
                }
                else if (lastScreen=="Add_New_Preset_Screen")
                {
                    // This branch compares lastScreen with a fixed string, as backBtnClick does. A
                    // screen key that differs in spelling matches neither branch, and the click
                    // changes no screen.
                    mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                    mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                    mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
                    // The chosen name goes into the add-new-preset screen's field first, then the
                    // record is appended to PlayerPrefs. update_add_preset_Obj runs only after
                    // both steps.
                    mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().add_preset_lbl_name = preset_name;

                    updateAddNewPresetPlayerPrefs(preset_name);

                    mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().update_add_preset_Obj();
                   
                }
                break; 
            case "btn_stocking":
                    preset_name = obj.GetComponentInChildren<UILabel>().text;
                    preset_cliick_index = 2; 
                    if (lastScreen == "Advanced_User_Screen" || lastScreen == "Password_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false); 
                        mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj;
                        
                        mainCls.activePanel.GetComponent<Preset_Manual_Clck>().updatePresetName(preset_name, preset_cliick_index);
                        mainCls.intializePresetGrp(preset_cliick_index);
                    }
                    else if (lastScreen == "Add_New_Preset_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().add_preset_lbl_name = preset_name;

                        updateAddNewPresetPlayerPrefs(preset_name);

                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().update_add_preset_Obj();
                    
                        
                    }
                break;
            case "btn_trading":
                    preset_name = obj.GetComponentInChildren<UILabel>().text;
                    preset_cliick_index = 3; 
                    if (lastScreen == "Advanced_User_Screen" || lastScreen == "Password_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj;
                      
                        mainCls.activePanel.GetComponent<Preset_Manual_Clck>().updatePresetName(preset_name, preset_cliick_index);
                        mainCls.intializePresetGrp(preset_cliick_index);
                    }
                    else if (lastScreen == "Add_New_Preset_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().add_preset_lbl_name = preset_name;
                        updateAddNewPresetPlayerPrefs(preset_name);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().update_add_preset_Obj();
                    }
                break;
            case "btn_All lights_ON":
                    preset_name = obj.GetComponentInChildren<UILabel>().text;
                    preset_cliick_index = 4; 
                    if (lastScreen == "Advanced_User_Screen" || lastScreen == "Password_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj;
                      
                        mainCls.activePanel.GetComponent<Preset_Manual_Clck>().updatePresetName(preset_name, preset_cliick_index);
                        mainCls.intializePresetGrp(preset_cliick_index);
                    }
                    else if (lastScreen == "Add_New_Preset_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().add_preset_lbl_name = preset_name;
                        
                        updateAddNewPresetPlayerPrefs(preset_name);

                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().update_add_preset_Obj();
                  
                        

                    }
                break;
            case "btn_New_Preset1":
                    preset_name = obj.GetComponentInChildren<UILabel>().text;
                    preset_cliick_index = 5; 
                    if (lastScreen == "Advanced_User_Screen" || lastScreen == "Password_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj;
                        mainCls.activePanel.GetComponent<Preset_Manual_Clck>().updatePresetName(preset_name, preset_cliick_index);
                        mainCls.intializePresetGrp(preset_cliick_index);
                    }
                    else if (lastScreen == "Add_New_Preset_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().add_preset_lbl_name = preset_name;
                        updateAddNewPresetPlayerPrefs(preset_name);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().update_add_preset_Obj();
                    }
                break;
            case "btn_New_Preset2":
                    preset_name = obj.GetComponentInChildren<UILabel>().text;
                    preset_cliick_index = 6; 
                    if (lastScreen == "Advanced_User_Screen" || lastScreen == "Password_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj;
                        mainCls.activePanel.GetComponent<Preset_Manual_Clck>().updatePresetName(preset_name, preset_cliick_index);
                        mainCls.intializePresetGrp(preset_cliick_index);
                    }
                    else if (lastScreen == "Add_New_Preset_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().add_preset_lbl_name = preset_name;
                        updateAddNewPresetPlayerPrefs(preset_name);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().update_add_preset_Obj();

                    }
                break;
            case "btn_New_Preset3":
                    preset_name = obj.GetComponentInChildren<UILabel>().text;
                    preset_cliick_index = 7; 
                    if (lastScreen == "Advanced_User_Screen" || lastScreen == "Password_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj;

                        mainCls.activePanel.GetComponent<Preset_Manual_Clck>().updatePresetName(preset_name, preset_cliick_index);
                        mainCls.intializePresetGrp(preset_cliick_index);
                    }
                    else if (lastScreen == "Add_New_Preset_Screen")
                    {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().add_preset_lbl_name = preset_name;
                        updateAddNewPresetPlayerPrefs(preset_name);
                            mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().update_add_preset_Obj();
                            
                }
                break;
            case "btn_All lights_OFF": 
                    preset_name = obj.GetComponentInChildren<UILabel>().text;
                    preset_cliick_index = 8; 

                    if (lastScreen == "Advanced_User_Screen" || lastScreen == "Password_Screen")
                {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Preset_manual_Click_Screen"].activeObj;

                        mainCls.activePanel.GetComponent<Preset_Manual_Clck>().updatePresetName(preset_name, preset_cliick_index);
                        mainCls.intializePresetGrp(preset_cliick_index);
                }
                else if (lastScreen == "Add_New_Preset_Screen")
                {
                        mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().add_preset_lbl_name = preset_name;
                        
                        updateAddNewPresetPlayerPrefs(preset_name);

                        mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.GetComponent<add_new_preset>().update_add_preset_Obj();
                    }
                break;
        }
    }
    /// <summary>
    /// Must run each time this screen is opened. It sets the routing target and rewrites all eight
    /// labels, stored names first and localized texts second, so later clicks read current text
    /// into preset_name.
    /// </summary>
    public void updateBackScreen(string lastActiveScreen)
    {
        lastScreen = lastActiveScreen;
        getPresetName();
        translateLabels();
    }
    /// <summary>
    /// Appends one record "name*00:00*profileKey*presetIndex|" to the stored list, e.g.
    /// "Trading*00:00*2*3|". Nothing is deduplicated, so clicking twice adds two records.
    /// </summary>
    private void updateAddNewPresetPlayerPrefs(string preset_name)
    {
        // profileKey is empty unless getBtnName ran first, giving e.g. "Closed*00:00**1|".
        PlayerPrefs.SetString("Add_New_Preset_Screen", PlayerPrefs.GetString("Add_New_Preset_Screen") + preset_name + "*00:00*" + profileKey + "*" + preset_cliick_index + "|");
    }
    /// <summary>
    /// Returns to whichever of the three known screens lastScreen names by hiding this panel,
    /// showing that one and making it activePanel. For any other value, including the initial empty
    /// string, the click has no effect.
    /// </summary>
    public void backBtnClick()
    {
        
            if (lastScreen == "Password_Screen")
            {
                mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
            }
            else if (lastScreen == "Advanced_User_Screen")
            {
                mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Advanced_User_Screen"].activeObj;
            }
            else if (lastScreen == "Add_New_Preset_Screen")
            {
                mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Add_New_Preset_Screen"].activeObj;
            }
        
        
    }
    /// <summary>
    /// Stores the profile button name and takes its fourth underscore-separated part as profileKey,
    /// e.g. "Btn_Profile_Num_2" gives "2". A name with fewer than three underscores yields too few
    /// parts, and the index throws IndexOutOfRangeException.
    /// </summary>
    public void getBtnName(string profileBtnName)
    {
        btnClickedName = profileBtnName;
        profileKey = profileBtnName.Split('_')[3];
        Debug.Log(string.Empty + profileBtnName);
    }
    public void getPresetName()
    {
        // Expects at least three '|'-separated names; "Night|Weekend|Holiday|" splits into four
        // parts, and the trailing empty part is ignored. With fewer than three parts, indexing
        // presets throws IndexOutOfRangeException.
        string[] presets = PlayerPrefs.GetString("Define_Preset_Screen_Part2").Split('|');
        
        // Only btns[4] to btns[6] get stored names; the other five buttons are set in
        // translateLabels.
        btns[4].GetComponentInChildren<UILabel>().text = string.Empty + presets[0];
        btns[5].GetComponentInChildren<UILabel>().text = string.Empty + presets[1];
        btns[6].GetComponentInChildren<UILabel>().text = string.Empty + presets[2]; 
    }
    public void translateLabels()
    {
        // Uses smartLoc.languageManager, which SmartLocTutorial assigns in its own Start, so this
        // must not run before that component has started.
        btns[0].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.closed");
        btns[1].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.stocking");
        btns[2].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.trading");
        btns[3].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.alllightson");
        btns[7].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.alllightsoff");

         // These three fixed labels of the screen are refreshed together with the buttons on each
         // updateBackScreen.
         lbl_presetManual.text = smartLoc.languageManager.GetTextValue("Str.preset_manual");
         lbl_selectPreset.text = smartLoc.languageManager.GetTextValue("Str.selectpreset");
         lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
    }
}
