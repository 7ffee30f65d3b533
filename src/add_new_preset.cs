/*
 * Lists the preset rows stored for one profile and lets the user add, edit, delete and scroll
 * them. Rows live in the PlayerPrefs string "Add_New_Preset_Screen" as '|'-terminated records of
 * '*'-separated fields. The profile is the fourth '_'-part of the button name passed to
 * getBtnName. getBtnName must run first: it stores that name, then translateLabels rebuilds the
 * rows through update_add_preset_Obj. Deleting and editing rewrite the stored string and rebuild
 * the rows, and the other buttons switch panels through MainUI.
 */
using UnityEngine;

public class add_new_preset : MonoBehaviour
{
    private MainUI mainCls;

    /// <summary>
    /// By the code's use, index 2 is moved below the last row, 3 scrolls up and 4 scrolls down;
    /// Start subscribes every entry to btnClick.
    /// </summary>
    public GameObject[] btns;
    private GameObject Add_Preset_Prefabs;

    private Vector3 btnPoss;
    /// <summary>
    /// Scratch copy of the split stored string, overwritten by several methods; each one reads
    /// PlayerPrefs again before using it.
    /// </summary>
    private string[] strArr;
    private string btnClickedName;   //btn_days_1_from , btn_days_1_until , Btn_period_1_from
    private string panelTitle;
    //profile labels
    public UILabel lbl_title, lbl_profile, lbl_configure, lbl_save, lbl_back;
    private float diff;
    public SmartLocTutorial smartLoc;   //acesss Language Script from Inspector
    public string add_preset_lbl_name = string.Empty;
    /// <summary>
    /// Position of the edited row among this profile's rows, not among all stored records; set by
    /// the Btn_Edit click and read by updateTxt.
    /// </summary>
    private int editBtnIndex;

    void Start()
    {
        // Requires an object named "code" carrying MainUI, whose getStoreData maps screen names to
        // panels.
        mainCls = GameObject.Find("code").GetComponent<MainUI>();
        for (int i = 0; i < btns.Length; i++)
            UIEventListener.Get(btns[i].gameObject).onClick += this.btnClick;
    }

    internal void update_add_preset_Obj()
    {
        Add_Preset_Prefabs = GameObject.Find("Add_New_Preset_Screen/Add_Preset_Objects/Add_Preset_Prefabs");

        // A name such as "a_b_c_2" yields "2"; a name with fewer than four parts throws here.
        string tmpProfileVal = btnClickedName.Split('_')[3]; //btn name key

        // The stored string ends with '|', so the split leaves an empty last element, which is why
        // the loop stops at Length - 1.
        strArr = PlayerPrefs.GetString("Add_New_Preset_Screen").Split('|');  //saved var , key from btn name

        btnPoss = Vector3.zero;
        int length = strArr.Length - 1;
        GameObject add_preset_Obj = null;

        //destry existing daynamically generated objects
        GameObject[] Add_Preset_Objs = GameObject.FindGameObjectsWithTag("add_preset");
        // Unity destroys these at the end of the frame, so old and new rows briefly coexist.
        for (int k = 0; k < Add_Preset_Objs.Length; k++)
            Destroy(Add_Preset_Objs[k]);

        int rowCount = 0;
        for (int i = 0; i < length; i++)
        {
            string[] record = strArr[i].Split('*');   //name*time*profile key*preset

            // A record with fewer than three fields throws here.
            if (record[2] == tmpProfileVal) //if same profile
            {
                add_preset_Obj = NGUITools.AddChild(Add_Preset_Prefabs, Resources.Load("add_preset_obj") as GameObject);
                // Rows stack 120 units apart below this object's position: with y at 0, the rows
                // sit at 0, -120, -240.
                add_preset_Obj.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + (-120 * rowCount), gameObject.transform.localPosition.z);
                // The name carries the per-profile row number, which Btn_Edit parses back into
                // editBtnIndex.
                add_preset_Obj.gameObject.name = "add_preset_obj_" + rowCount;

                for (int j = 0; j < add_preset_Obj.gameObject.transform.childCount; j++)
                    UIEventListener.Get(add_preset_Obj.gameObject.transform.GetChild(j).gameObject).onClick += this.btnClick;

                //Y pos
                btnPoss = add_preset_Obj.transform.localPosition;

                // Children 1 to 3 are filled only when child 2 holds a label; child 1 gets the
                // translated edit text, 2 the name and 3 the second field.
                if (add_preset_Obj.gameObject.transform.GetChild(2).gameObject.GetComponentInChildren<UILabel>() != null)
                {
                    add_preset_Obj.gameObject.transform.GetChild(1).gameObject.GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.edit");    //translate edit btn
                    add_preset_Obj.gameObject.transform.GetChild(2).gameObject.GetComponentInChildren<UILabel>().text = record[0];
                    add_preset_Obj.gameObject.transform.GetChild(3).gameObject.GetComponentInChildren<UILabel>().text = record[1];  //text
                }

                // Compares with the last record in the whole list, not this profile's last, so a
                // profile shows a delete button only when it owns the most recently stored record;
                // delete_add_preset_obj likewise removes the last stored record.
                if (i == (length - 1))  //show delete btn for last added object
                {
                    add_preset_Obj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                }
                else
                {
                    add_preset_Obj.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                }

                btnPoss = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y + (-120 * rowCount), gameObject.transform.localPosition.z);
                rowCount++;
            }
        }

        //accomendate & display save btn based on added obj
        if (rowCount > 0)
        {
            // Example: two rows from y 0 leave btnPoss.y at -120, so btns[2] goes to -210.
            btns[2].transform.localPosition = new Vector3(-570, btnPoss.y - 90, 0);
        }
        else
        {
            btns[2].transform.localPosition = new Vector3(-570, 0 + 30, 0);
        }

        //show btn down on 4 obj added
        if (rowCount > 3)
        {
            // More than three rows overflow the visible area, so the down button is offered.
            btns[4].SetActive(true);
        }
        else
        {
            btns[4].SetActive(false);
        }
    }

    //delete add_preset_Obj along with key , val stored in playerprefs
    private void delete_add_preset_obj()
    {
        strArr = PlayerPrefs.GetString("Add_New_Preset_Screen").Split('|');
        // Length - 2 because of the empty element after the trailing '|'; with "a|b|" this is 1.
        int lastRecordIndex = strArr.Length - 2;
        GameObject lastRow = GameObject.Find("Add_New_Preset_Screen/Add_Preset_Objects/Add_Preset_Prefabs/add_preset_obj_" + lastRecordIndex.ToString());
        NGUITools.Destroy(lastRow);
        removeLastProfileKeyValue();
        // Rebuilds from the shortened string, which also repositions btns[2] and resets btns[4].
        update_add_preset_Obj();

        btns[2].transform.localPosition = new Vector3(btns[2].transform.localPosition.x, btns[2].transform.localPosition.y, 0);
        // Read after the rebuild so both positions reflect the remaining rows.
        float gap = (Add_Preset_Prefabs.transform.localPosition.y - btns[2].transform.localPosition.y);
        if (gap == 330)
            btns[4].SetActive(false);
    }

    public void removeLastProfileKeyValue()
    {
        strArr = PlayerPrefs.GetString("Add_New_Preset_Screen").Split('|');  //saved var , key from btn name

        string tmpStr = string.Empty;
        // Keeps all but the last record and the empty tail, each followed by '|': "a|b|c|" becomes
        // "a|b|", and an empty store stays empty.
        for (int j = 0; j < strArr.Length - 2; j++) //delete last added object key val from playerprefs
        {
            if (j < strArr.Length - 2)
            {
                tmpStr += strArr[j] + "|";
            }
            else
            {
                tmpStr += strArr[j];
            }
        }
        Debug.Log(tmpStr);
        PlayerPrefs.SetString("Add_New_Preset_Screen", tmpStr);
    }


    void btnClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "Btn_Add_New_Preset":
                // Each navigation case hides this panel, shows the target from getStoreData and
                // records it as activePanel.
                mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Preset_man_override_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Preset_man_override_Screen"].activeObj;
                //update claass method
                mainCls.activePanel.GetComponent<Preset_man_override>().getBtnName(btnClickedName);
                // The override screen receives the same profile button name and this screen's key.
                mainCls.activePanel.GetComponent<Preset_man_override>().updateBackScreen("Add_New_Preset_Screen");
                break;

            case "Btn_delete":
                delete_add_preset_obj();
                break;

            case "Btn_Save":
                mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Define_Schedule_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Define_Schedule_Screen"].activeObj;
                mainCls.resetAllBackgroundTimer();
                break;

            case "Btn_Back":
                mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Profile_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Profile_Screen"].activeObj;
                break;

            case "Btn_Edit":
                // The parent is a row named "add_preset_obj_N", so the fourth '_'-part is N.
                editBtnIndex = int.Parse(obj.transform.parent.gameObject.name.Split('_')[3]);
                mainCls.getStoreData["Add_New_Preset_Screen"].activeObj.SetActive(false);
                mainCls.getStoreData["Edit_Day_Date_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Edit_Day_Date_Screen"].activeObj;
                Debug.Log("editBtnIndex = " + editBtnIndex);
                //update claass method
                mainCls.activePanel.GetComponent<Edit_Day_Date>().getBtnName(btnClickedName, editBtnIndex);
                // Edit_Day_Date receives the profile button name, the row index and this screen's
                // key.
                mainCls.activePanel.GetComponent<Edit_Day_Date>().updateScreen("Add_New_Preset_Screen");
                break;

            case "Btn_Down":
                strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');

                btns[3].SetActive(true);
                // Raising the container by 120 shifts every row up one slot, revealing the next
                // one, so the up button becomes available.
                Add_Preset_Prefabs.transform.localPosition = new Vector3(0, Add_Preset_Prefabs.transform.localPosition.y + 120, 0);
                // The down button is hidden once the sum of the container's and btns[2]'s y values
                // reaches -330.
                diff = Add_Preset_Prefabs.transform.localPosition.y + btns[2].transform.localPosition.y;
                if (diff == -330)
                    btns[4].SetActive(false);
                break;

            case "Btn_Up":
                // Checked before moving: at 120 this step brings the container back to 0, so the
                // up button is hidden.
                if (Add_Preset_Prefabs.transform.localPosition.y == 120)
                    btns[3].SetActive(false);
                Add_Preset_Prefabs.transform.localPosition = new Vector3(0, Add_Preset_Prefabs.transform.localPosition.y - 120, 0);
                // Moving down leaves rows below the view, so down is shown again unless the
                // following gap check hides it.
                btns[4].SetActive(true);
                diff = Add_Preset_Prefabs.transform.localPosition.y - btns[2].transform.localPosition.y;
                if (diff == 330)
                    btns[4].SetActive(false);
                break;
        }
    }

    public void getBtnName(string profileBtnName)
    {
        btnClickedName = profileBtnName;
        string[] strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');  //saved var , key from btn name
        // Index into the Define_Schedule_Screen records; that record's first '*' field becomes the
        // title.
        int btnClickedNameIndx = int.Parse(btnClickedName.Split('_')[3]);
        panelTitle = strArr[btnClickedNameIndx].Split('*')[0];

        lbl_title.text = string.Empty + panelTitle;

        // translateLabels also rebuilds the rows, which needs btnClickedName set above.
        translateLabels();
    }

    public void updateTxt(string newTxt)
    {
        string tmpProfileVal = btnClickedName.Split('_')[3]; //btn name key

        string[] strArr = PlayerPrefs.GetString("Add_New_Preset_Screen").Split('|');  //saved var , key from btn name
        string tmpStr = string.Empty;

        int cntr = 0;
        // Counts this profile's records in stored order, the same numbering update_add_preset_Obj
        // gives rows, so cntr equals editBtnIndex on the edited row.
        for (int i = 0; i < strArr.Length - 1; i++)
        {
            if (strArr[i].Split('*')[2] == tmpProfileVal)   //if same profile
            {
                if (cntr == editBtnIndex)
                    strArr[i] = strArr[i].Split('*')[0] + "*" + newTxt + "*" + strArr[i].Split('*')[2] + "*" + strArr[i].Split('*')[3];

                cntr++;
            }
        }

        // Every element but the empty tail gets its '|' back, keeping the stored format.
        for (int j = 0; j < strArr.Length - 1; j++)
        {
            if (j < strArr.Length - 1)
            {
                tmpStr += strArr[j] + "|";
            }
            else
            {
                tmpStr += strArr[j];
            }
        }
        PlayerPrefs.SetString("Add_New_Preset_Screen", tmpStr);

        update_add_preset_Obj();
    }

    //translate labels
    public void translateLabels()
    {
        lbl_save.text = smartLoc.languageManager.GetTextValue("Str.save");
        lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
        lbl_configure.text = smartLoc.languageManager.GetTextValue("Str.configure");
        lbl_profile.text = smartLoc.languageManager.GetTextValue("Str.profile") + " - ";
        // btns[2] carries the add-new-preset caption.
        btns[2].GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.addnewpreset");

        //update UI add dynimacally gen obj
        if (PlayerPrefs.GetString("Add_New_Preset_Screen") != string.Empty)
        {
            strArr = PlayerPrefs.GetString("Add_New_Preset_Screen").Split('|');  //saved var , key from btn name
            update_add_preset_Obj();
        }
    }

}
