/*
 * Lets the user pick weekly, monthly or yearly recurrence for one profile record in the
 * '|'-separated PlayerPrefs string "Define_Schedule_Screen". updateLastPlayerSettingBtn must run
 * before any click: it stores the profile button name, whose fourth underscore-separated part is
 * the record index, and loads the saved type into next_counter. Radio clicks change only
 * next_counter and the sprites. Btn_Next saves next_counter through updateTxt and opens the
 * matching recurrence screen; Btn_Back leaves without saving.
 */
using UnityEngine;

public class Profile_Setting_Screen : MonoBehaviour 
{
    private MainUI mainCls;
    public GameObject[] btns;
    /// <summary>
    /// Name of the profile button that opened this screen. Both updateLastPlayerSettingBtn and
    /// updateTxt parse its fourth underscore-separated part as the record index.
    /// </summary>
    private string btnParentName = string.Empty;
    /// <summary>
    /// Recurrence type waiting to be saved: 0 weekly, 1 monthly, 2 yearly. Radio clicks set it, and
    /// Btn_Next stores it.
    /// </summary>
    public int next_counter;
    int radioBtnSelection;
    public UILabel lbl_title_profileName;
    string[] btnParentIndex;
    string[] strArr;
    public UILabel lbl_back;
    public UILabel lbl_next;
    public UILabel lbl_heading;
    public UILabel lbl_selRecType;
    public UILabel lbl_weekRec;
    public UILabel lbl_mnthRecur;
    public UILabel lbl_yrRecur;
    public SmartLocTutorial smartLoc;


	void Start () 
    {
        mainCls = GameObject.Find("code").GetComponent<MainUI>();
        for (int i = 0; i < btns.Length; i++)
        {
            UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
        }
	}
    /// <summary>
    /// Parses the same record index as updateTxt, so both need that record to exist; an index past
    /// the end of the list throws.
    /// </summary>
    internal void updateLastPlayerSettingBtn(string clickBtnParentName)
    {
        btnParentName = clickBtnParentName;
        string [] settingPerProfile=PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
        // The profile number indexes the split list directly, so "..._0" is the first record.
        // Field 0 of a '*'-separated record is the title and field 1 the saved type, e.g.
        // "Office*1*..." shows "Office" and selects Monthly.
        int selProfileNo=int.Parse(btnParentName.Split('_')[3]);

       radioBtnSelection= int.Parse(settingPerProfile[selProfileNo].Split('*')[1]);
        
        
        lbl_title_profileName.text =string.Empty+ settingPerProfile[selProfileNo].Split('*')[0];
        // Seeding next_counter with the saved type means Btn_Next without any radio click keeps
        // the current setting.
        next_counter = radioBtnSelection;
        
        // Exactly one radio sprite is made active; a saved type outside 0 to 2 leaves all three
        // sprites as they were.
        if (radioBtnSelection == 0)
        {
            btns[0].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
            btns[1].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
            btns[2].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
        }
        else if (radioBtnSelection == 1)
        {
            btns[0].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
            btns[1].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
            btns[2].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
        }
        else if (radioBtnSelection == 2)
        {
            btns[0].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
            btns[1].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
            btns[2].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
        }
    }
    /// <summary>
    /// Radio cases swap the sprites only when the clicked one is not already active, but they
    /// always set next_counter.
    /// </summary>
    internal void btnClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "Radio_Weekly":
                next_counter = 0;
                    if (btns[0].GetComponentInChildren<UISprite>().spriteName == "Language_Select_Button_Deactive01")
                    {
                        btns[0].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
                        btns[1].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
                        btns[2].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
                    }
               
                break;
            case "Radio_Monthly":
                    if (btns[1].GetComponentInChildren<UISprite>().spriteName == "Language_Select_Button_Deactive01")
                    {
                        btns[0].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
                        btns[1].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
                        btns[2].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
                    }
                    next_counter = 1;
                break;
            case "Radio_Yearly":
                if (btns[2].GetComponentInChildren<UISprite>().spriteName == "Language_Select_Button_Deactive01")
                {
                    btns[0].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
                    btns[1].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Deactive01";
                    btns[2].GetComponentInChildren<UISprite>().spriteName = "Language_Select_Button_Active01";
                }
                next_counter = 2;
                break;
            case "Btn_Next":
                // updateTxt runs first, so the record holds the new type before the next screen is
                // loaded with btnParentName.
                updateTxt();
                radioBtnSelection = next_counter;
                switch(radioBtnSelection)
                {
                    case 0:
                        mainCls.getStoreData["Profile_Setting_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Weekly_Recurrence_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Weekly_Recurrence_Screen"].activeObj;
                        mainCls.activePanel.GetComponent<weekly_recurrence>().viewWeeklyRecurrence(btnParentName);
                         mainCls.activePanel.GetComponent<weekly_recurrence>().translateLabels();
                        break;
                    // Monthly and yearly share Monthly_Recurrence_Screen. The two cases differ
                    // only in label texts and in hiding or showing that screen's btns[0] and
                    // btns[1] before viewWeeklyRecurrence.
                    case 1:
                        mainCls.getStoreData["Profile_Setting_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Monthly_Recurrence_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Monthly_Recurrence_Screen"].activeObj;

                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().lbl_mnth1.text=smartLoc.languageManager.GetTextValue("Str.ofeverymnth");
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().lbl_mnth2.text=smartLoc.languageManager.GetTextValue("Str.ofdmnth");
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().lbl_title1st.text="Monthly recurrence -";
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().btns[0].SetActive(false);
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().btns[1].SetActive(false);
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().viewWeeklyRecurrence(btnParentName);

                       

                        break;
                    case 2:
                        mainCls.getStoreData["Profile_Setting_Screen"].activeObj.SetActive(false);
                        mainCls.getStoreData["Monthly_Recurrence_Screen"].activeObj.SetActive(true);
                        mainCls.activePanel = mainCls.getStoreData["Monthly_Recurrence_Screen"].activeObj;
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().lbl_mnth1.text = smartLoc.languageManager.GetTextValue("Str.of");
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().lbl_mnth2.text = smartLoc.languageManager.GetTextValue("Str.of");
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().lbl_title1st.text = "Yearly recurrence -";
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().btns[0].SetActive(true);
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().btns[1].SetActive(true);
                        mainCls.activePanel.GetComponent<Mnthly_Yearrly_Recurrence>().viewWeeklyRecurrence(btnParentName);


                        break;
                }
                break;
            // Pending radio changes are dropped here, since only Btn_Next calls updateTxt.
            case "Btn_Back":
                mainCls.getStoreData["Profile_Setting_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Define_Schedule_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Define_Schedule_Screen"].activeObj;
                break;
        }
    
    }
    
    /// <summary>
    /// Rebuilds the profile's record with field 1 replaced by next_counter and the trailing '*'
    /// trimmed, e.g. "Office*0*x" with next_counter 2 becomes "Office*2*x".
    /// </summary>
    void updateTxt()
    {
        string[] settingPerProfile = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
        int selProfileNo = int.Parse(btnParentName.Split('_')[3]);
        string[] proflVal = settingPerProfile[selProfileNo].Split('*');
        string tm = string.Empty;
        for (int i = 0; i < proflVal.Length; i += 1)
        {
            if (i == 1)
            {
                tm = tm + (next_counter).ToString() + "*";
            }
            else
            {
                tm = tm + proflVal[i] + "*";
            }
            
        }

        tm = tm.Substring(0, tm.Length - 1);
        settingPerProfile[selProfileNo] = tm;
        tm = string.Empty;
        // Rejoins the records with a '|' after each, but does not write back the part after the
        // last '|'. The stored string is expected to end with '|': "A*0|B*1|" splits into three
        // parts and is written back as "A*0|B*1|".
        for (int i = 0; i < settingPerProfile.Length - 1; i += 1)
        {

            if (i < settingPerProfile.Length - 1)
            {
                tm = tm + settingPerProfile[i] + "|";
            }
            else
            {
                tm += settingPerProfile[i];
            }
        }
        PlayerPrefs.SetString("Define_Schedule_Screen", tm);


    }
    /// <summary>
    /// The heading gets " -" appended after its localized text; the other labels take their text as
    /// is.
    /// </summary>
    public void translateLabels()
    {
        lbl_next.text = smartLoc.languageManager.GetTextValue("Str.next");
        lbl_back.text =smartLoc.languageManager.GetTextValue("Str.back");
        lbl_heading.text =smartLoc.languageManager.GetTextValue("Str.select_recur")+" -";
        lbl_selRecType.text =smartLoc.languageManager.GetTextValue("Str.recur_type");
        lbl_weekRec.text =smartLoc.languageManager.GetTextValue("Str.weekly_recur");
        lbl_mnthRecur.text =smartLoc.languageManager.GetTextValue("Str.monthly_recur");
        lbl_yrRecur.text =smartLoc.languageManager.GetTextValue("Str.yearly_recur");
        
    }
}
