/*
 * Advanced-user menu panel: each button hides this panel and shows another one registered in
 * MainUI's getStoreData, and Start sets the flag button's sprite from the saved language number.
 * Most targets get translateLabels called right after becoming activePanel, so their text matches
 * the current language when shown. The flag screen instead refreshes its toggles, and the preset
 * screen is told which screen to go back to.
 */
using UnityEngine;

public class adv_user_screen : MonoBehaviour
{
    private MainUI mainCls;
    /// <summary>
    /// Their names select a case in adv_user_btnClick; a name not listed in the switch does
    /// nothing.
    /// </summary>
    public GameObject[] Adv_User_Btns;
    public UILabel lbl_defineSchedule,lbl_presetMan,lbl_test,lbl_defineeTimeDate, lbl_definePreset, lbl_help, lbl_logOut, lbl_advUser;
    public SmartLocTutorial smartLoc;   //acesss Language Script from Inspector

    void Start()
    {
        // Requires an active object named "code" with a MainUI component.
        mainCls = GameObject.Find("code").GetComponent<MainUI>();

        for (int i = 0; i < Adv_User_Btns.Length; i++)
            UIEventListener.Get(Adv_User_Btns[i].gameObject).onClick += this.adv_user_btnClick;

        // GameObject.Find only sees active objects, so Btn_Flag must be active when Start runs or
        // changeFlag throws.
        changeFlag();
    }

    void Update()
    {

    }

    void adv_user_btnClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "Btn_Define_Schedule":
                // Pattern for every case: hide this panel, show the target, record it as
                // activePanel, then prepare it.
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Define_Schedule_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Define_Schedule_Screen"].activeObj;
                mainCls.activePanel.GetComponent<Define_Schedule>().translateLabels();
                break;

            case "Btn_Preset_Manual":
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(true);
                // Called on the target directly, so the return screen is set before activePanel
                // changes.
                mainCls.getStoreData["Preset_man_override_Screen"].activeObj.GetComponent<Preset_man_override>().updateBackScreen("Advanced_User_Screen");  //cal mehtod preset man override class
                mainCls.activePanel = mainCls.getStoreData["Preset_man_override_Screen"].activeObj;
                break;

            case "Btn_Test":
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Test_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Test_Screen"].activeObj;
                mainCls.activePanel.GetComponent<test_screen>().translateLabels();
                break;

            case "Btn_Time_Date":
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Define_Time_Date_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Define_Time_Date_Screen"].activeObj;
                mainCls.activePanel.GetComponent<Define_Time_Date>().translateLabels();
                break;

            case "Btn_Define_Preset":
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Define_Preset_Screen"].activeObj;
                mainCls.activePanel.GetComponent<define_preset_screen>().translateLabels();
                break;

            case "Btn_Help":
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Help_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Help_Screen"].activeObj;
                mainCls.activePanel.GetComponent<Help_Screen>().translateLabels();
                break;

            case "Btn_Flag":
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Flag_Screen"].activeObj.SetActive(true);
                // The flag screen's toggles are refreshed after it becomes active, so it opens
                // with current values.
                mainCls.activePanel = mainCls.getStoreData["Flag_Screen"].activeObj;
                //change toggles
                mainCls.activePanel.GetComponent<flag_screen>().setRadioBtnValue();
                break;

            case "Btn_LogOut":
                mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Main_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Main_Screen"].activeObj;
                // Logging out returns to Main_Screen and refreshes its text.
                mainCls.activePanel.GetComponent<Main_Screen>().translateLabels();
                break;
        }
    }

    public void changeFlag()
    {
        // PlayerPrefs.GetInt returns 0 when the key is missing; 0, or any value outside 1 to 12,
        // matches no case and leaves the sprite unchanged.
        int languageNumber=PlayerPrefs.GetInt("Flag_Screen");
        GameObject Btn_Flag = GameObject.Find("Btn_Flag");
        // Numbers map to sprite suffixes out of order, e.g. 2 shows Flag_04 and 8 shows Flag_02,
        // so each added language needs its own case here.
        switch (languageNumber)
        {
            case 1:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_01";
                break;

            case 2:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_04";
                break;

            case 3:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_07";
                break;

            case 4:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_10";
                break;

            case 5:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_11";
                break;

            case 6:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_08";
                break;

            case 7:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_05";
                break;

            case 8:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_02";
                break;

            case 9:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_03";
                break;

            case 10:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_06";
                break;

            case 11:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_09";
                break;

            case 12:
                Btn_Flag.GetComponent<UISprite>().spriteName = "Language_Select_Flag_12";
                break;
        }
    }

    //translate labels

    public void translateLabels()
    {
        // Sets the eight menu labels from the current language; the flag sprite is updated by
        // changeFlag, not here.
        lbl_advUser.text = smartLoc.languageManager.GetTextValue("Str.store_adv_user");
        lbl_defineSchedule.text = smartLoc.languageManager.GetTextValue("Str.define_schedule");
        lbl_presetMan.text = smartLoc.languageManager.GetTextValue("Str.preset_manual");
        lbl_test.text = smartLoc.languageManager.GetTextValue("Str.test");
        lbl_defineeTimeDate.text = smartLoc.languageManager.GetTextValue("Str.define_time");
        lbl_definePreset.text = smartLoc.languageManager.GetTextValue("Str.define_preset");
        lbl_help.text = smartLoc.languageManager.GetTextValue("Str.help");
        lbl_logOut.text = smartLoc.languageManager.GetTextValue("Str.logout");

    }
}
