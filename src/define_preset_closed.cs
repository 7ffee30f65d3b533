/*
 * Drives a four-page editor for one lighting preset and keeps all of its values in PlayerPrefs as
 * '|'-separated strings. Area names for each page are stored once, under
 * Define_Preset_Closed_Part1 to Part4. Percentages for pages 1-3 and on/off flags for page 4 are
 * stored per preset row, and the row is read from Edit_btnIndex on the Define_Preset_Screen panel.
 * Clicking a name or a percentage box records in keyname and btnIndex which key and field will
 * change, then swaps this panel for the Password_Screen panel. A later call to updateTxt writes
 * the value into that field and redraws the visible page. Next and back step through part1 to
 * part4, while save, or back from page 1, returns to the preset list and switches the preview
 * lights off.
 */
using UnityEngine;
using System;

/// <summary>
/// Every button in btns is routed to btnClick, which tells buttons apart only by their GameObject
/// name. A button renamed in the scene no longer matches its case, and its clicks then do nothing.
/// </summary>
public class define_preset_closed : MonoBehaviour
{
    /// <summary>
    /// Set once in Start from the GameObject named code. It gives access to the panel store
    /// getStoreData, to activePanel and to the preview light calls onAreaLight and allLightOff.
    /// </summary>
    private MainUI mainCls;

    //  Header
    public UILabel lbl_output_group;

    //  Main
    public GameObject[] btns;

    //  Screens
    public GameObject part1;
    public GameObject part2;
    public GameObject part3;
    public GameObject part4;

    /// <summary>
    /// Position of the field inside the record named by keyname that updateTxt overwrites. For name
    /// buttons it is the column on the page (0-2). For percentage boxes and toggles it is
    /// row*3+column, or row*2+column on page 3, where the row is the preset row.
    /// </summary>
    private int btnIndex;

    /// <summary>
    /// Preview text meshes that mirror the eleven area names: 0-2 page 1, 3-5 page 2, 6-7 page 3,
    /// 8-10 page 4. The ShowPartN_Labels methods fill them together with the buttons.
    /// </summary>
    public TextMesh[] areas;

    //  Set this to 1 to 8 to tell the password screen which percentage box is edited
    public int Perc_Box_Index = 0;

    /// <summary>
    /// Uses the same numbering as areas. Entries 8-10 also match the preview areas that the page 4
    /// toggles pass to onAreaLight.
    /// </summary>
    public GameObject[] area_highlight;

    /// <summary>
    /// Set to the clicked field's current label text just before the keypad panel is shown. For
    /// percentage boxes this text still carries the '%' suffix added for display.
    /// </summary>
    public string pwdScreenInput = string.Empty;

    /// <summary>
    /// PlayerPrefs key that updateTxt reads and rewrites. It must be assigned before updateTxt
    /// runs, which is why each toggle case sets it immediately before calling updateTxt.
    /// </summary>
    private string keyname = string.Empty;

    //  Start
    void Start()
    {
        // GameObject.Find returns null when nothing in the scene is named code, and the
        // GetComponent call on this line then throws.
        mainCls = GameObject.Find("code").GetComponent<MainUI>();
        //  Register Events for Buttons
        for (int i = 0; i < btns.Length; i++)
        {
            // UIEventListener.Get adds a listener to the button or reuses an existing one. Every
            // entry, including the footer buttons and the toggles, is routed to the single
            // btnClick handler.
            UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
        }

        // Only the page 1 names are drawn at startup. The page 1 percentages are filled by
        // ShowPart1_EditBox_Labels, which is not called from Start.
        ShowPart1_Labels();
    }

    //  Buttons Event Raised by UIEventListener
    internal void btnClick(GameObject obj)
    {
        //  Get Edited Preset Row Index
        int index = mainCls.getStoreData["Define_Preset_Screen"].activeObj.GetComponent<define_preset_screen>().Edit_btnIndex;
        // index is the preset row chosen on Define_Preset_Screen, expected in 0-5 by every inner
        // switch below. It is read again on each click, so a row changed on that screen takes
        // effect on the next click here.
        switch (obj.name)
        {
            #region  Part 1

            // Name fields: btnIndex is the column in the page's shared name record and does not
            // depend on the preset row, so a renamed area applies to every preset.
            // btnABCVisibility is true for names and false for percentage boxes.
            case "Sales_Area":
                btnIndex = 0;
                keyname = "Define_Preset_Closed_Part1";
                // The current label text goes to pwdScreenInput before the keypad panel is
                // activated.
                pwdScreenInput = btns[0].GetComponentInChildren<UILabel>().text;
                // Nothing in this file turns the highlight off when editing ends. Btn_Save, back
                // from page 4 and offArea_Highlghts are the places that clear it.
                area_highlight[0].SetActive(true);
                // Panel swap: this panel is hidden, the keypad panel is shown and made
                // mainCls.activePanel, its options are set, and then updateScreenData receives
                // this panel's store key.
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            case "Storage":
                btnIndex = 1;
                keyname = "Define_Preset_Closed_Part1";
                pwdScreenInput = btns[1].GetComponentInChildren<UILabel>().text;
                area_highlight[1].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            case "New_Area1":
                btnIndex = 2;
                keyname = "Define_Preset_Closed_Part1";
                pwdScreenInput = btns[2].GetComponentInChildren<UILabel>().text;
                area_highlight[2].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            #endregion Part 1

            #region  Part 2

            // Page 2 names restart btnIndex at 0 because they live in their own record,
            // Define_Preset_Closed_Part2. The label comes from btns[6] and the highlight is
            // area_highlight[3].
            case "New_Area2":
                btnIndex = 0;
                keyname = "Define_Preset_Closed_Part2";
                pwdScreenInput = btns[6].GetComponentInChildren<UILabel>().text;
                area_highlight[3].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            // Column 1 of page 2: label btns[7], highlight area_highlight[4].
            case "New_Area3":
                btnIndex = 1;
                keyname = "Define_Preset_Closed_Part2";
                pwdScreenInput = btns[7].GetComponentInChildren<UILabel>().text;
                area_highlight[4].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            // Column 2 of page 2: label btns[8], highlight area_highlight[5].
            case "New_Area4":
                btnIndex = 2;
                keyname = "Define_Preset_Closed_Part2";
                pwdScreenInput = btns[8].GetComponentInChildren<UILabel>().text;
                area_highlight[5].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            #endregion Part 2

            #region  Part 3

            // Page 3 has only two name fields, btns[12] and btns[13], with highlights 6 and 7. Its
            // name record therefore needs only two fields.
            case "New_Area5":
                btnIndex = 0;
                keyname = "Define_Preset_Closed_Part3";
                pwdScreenInput = btns[12].GetComponentInChildren<UILabel>().text;
                area_highlight[6].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            case "New_Area6":
                btnIndex = 1;
                keyname = "Define_Preset_Closed_Part3";
                pwdScreenInput = btns[13].GetComponentInChildren<UILabel>().text;
                area_highlight[7].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            #endregion Part 3

            #region  Part 4

            // Page 4 names use btns[16] to btns[18] and highlights 8-10, the same areas that the
            // page 4 toggles light.
            case "New_Area7":
                btnIndex = 0;
                keyname = "Define_Preset_Closed_Part4";
                pwdScreenInput = btns[16].GetComponentInChildren<UILabel>().text;
                area_highlight[8].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            case "New_Area8":
                btnIndex = 1;
                keyname = "Define_Preset_Closed_Part4";
                pwdScreenInput = btns[17].GetComponentInChildren<UILabel>().text;
                area_highlight[9].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            case "New_Area9":
                btnIndex = 2;
                keyname = "Define_Preset_Closed_Part4";
                pwdScreenInput = btns[18].GetComponentInChildren<UILabel>().text;
                area_highlight[10].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = true;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            #endregion Part 4

            #region  Part 1 -Edit Boxes

            // Percentage boxes set btnIndex = row*3 + column, where the row is index and the
            // column is 0, 1 or 2 for Box1 to Box3. For example, Box1 on row 4 gives 12, so fields
            // 12-14 of Part1_EditTextBoxes belong to row 4. A row outside 0-5 leaves btnIndex at
            // whatever the previous click set.
            case "Percentage_Box1":
                switch (index)
                {
                    case 0:
                        btnIndex = 0;
                        break;

                    case 1:
                        btnIndex = 3;
                        break;

                    case 2:
                        btnIndex = 6;
                        break;

                    case 3:
                        btnIndex = 9;
                        break;

                    case 4:
                        btnIndex = 12;
                        break;

                    case 5:
                        btnIndex = 15;
                        break;
                }
                // The value is kept in the public field and is also handed to the keypad through
                // getPercBoxIndexVal below.
                Perc_Box_Index = 1;
                keyname = "Define_Preset_Closed_Part1_EditTextBoxes";
                // The label includes the '%' that ShowPart1_EditBox_Labels appends, so
                // pwdScreenInput is for example 40% rather than 40.
                pwdScreenInput = btns[3].GetComponentInChildren<UILabel>().text;
                area_highlight[0].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                // Unlike the name fields, percentage boxes open the keypad with btnABCVisibility
                // false.
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = false;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().getPercBoxIndexVal(Perc_Box_Index);
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            // Column 1: Box2 on row 3 gives btnIndex 3*3+1 = 10.
            case "Percentage_Box2":
                switch (index)
                {
                    case 0:
                        btnIndex = 1;
                        break;

                    case 1:
                        btnIndex = 4;
                        break;

                    case 2:
                        btnIndex = 7;
                        break;

                    case 3:
                        btnIndex = 10;
                        break;

                    case 4:
                        btnIndex = 13;
                        break;

                    case 5:
                        btnIndex = 16;
                        break;
                }
                Perc_Box_Index = 2;
                keyname = "Define_Preset_Closed_Part1_EditTextBoxes";
                pwdScreenInput = btns[4].GetComponentInChildren<UILabel>().text;
                area_highlight[1].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = false;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().getPercBoxIndexVal(Perc_Box_Index);
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            // Column 2: Box3 on row 5 gives 5*3+2 = 17, the last field of an 18-field record.
            case "Percentage_Box3":
                switch (index)
                {
                    case 0:
                        btnIndex = 2;
                        break;

                    case 1:
                        btnIndex = 5;
                        break;

                    case 2:
                        btnIndex = 8;
                        break;

                    case 3:
                        btnIndex = 11;
                        break;

                    case 4:
                        btnIndex = 14;
                        break;

                    case 5:
                        btnIndex = 17;
                        break;
                }

                Perc_Box_Index = 3;
                keyname = "Define_Preset_Closed_Part1_EditTextBoxes";
                pwdScreenInput = btns[5].GetComponentInChildren<UILabel>().text;
                area_highlight[2].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = false;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().getPercBoxIndexVal(Perc_Box_Index);
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            #endregion Part 1 -Edit Boxes

            #region  Part 2 -Edit Boxes

            // Page 2 boxes use the same row*3+column layout in their own record,
            // Part2_EditTextBoxes. Perc_Box_Index continues at 4-6, so each box across all pages
            // has a distinct number.
            case "Percentage_Box4":
                switch (index)
                {
                    case 0:
                        btnIndex = 0;
                        break;

                    case 1:
                        btnIndex = 3;
                        break;

                    case 2:
                        btnIndex = 6;
                        break;

                    case 3:
                        btnIndex = 9;
                        break;

                    case 4:
                        btnIndex = 12;
                        break;

                    case 5:
                        btnIndex = 15;
                        break;
                }
                Perc_Box_Index = 4;
                keyname = "Define_Preset_Closed_Part2_EditTextBoxes";
                // The label is taken from btns[9], the first page 2 box, and area_highlight[3]
                // marks the matching page 2 area.
                pwdScreenInput = btns[9].GetComponentInChildren<UILabel>().text;
                area_highlight[3].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = false;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().getPercBoxIndexVal(Perc_Box_Index);
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            // Column 1 of page 2: row 2 gives btnIndex 7, label btns[10].
            case "Percentage_Box5":
                switch (index)
                {
                    case 0:
                        btnIndex = 1;
                        break;

                    case 1:
                        btnIndex = 4;
                        break;

                    case 2:
                        btnIndex = 7;
                        break;

                    case 3:
                        btnIndex = 10;
                        break;

                    case 4:
                        btnIndex = 13;
                        break;

                    case 5:
                        btnIndex = 16;
                        break;
                }
                Perc_Box_Index = 5;
                keyname = "Define_Preset_Closed_Part2_EditTextBoxes";
                pwdScreenInput = btns[10].GetComponentInChildren<UILabel>().text;
                area_highlight[4].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = false;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().getPercBoxIndexVal(Perc_Box_Index);
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            // Column 2 of page 2: row 1 gives btnIndex 5, label btns[11].
            case "Percentage_Box6":
                switch (index)
                {
                    case 0:
                        btnIndex = 2;
                        break;

                    case 1:
                        btnIndex = 5;
                        break;

                    case 2:
                        btnIndex = 8;
                        break;

                    case 3:
                        btnIndex = 11;
                        break;

                    case 4:
                        btnIndex = 14;
                        break;

                    case 5:
                        btnIndex = 17;
                        break;
                }
                Perc_Box_Index = 6;
                keyname = "Define_Preset_Closed_Part2_EditTextBoxes";
                pwdScreenInput = btns[11].GetComponentInChildren<UILabel>().text;
                area_highlight[5].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = false;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().getPercBoxIndexVal(Perc_Box_Index);
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            #endregion Part 2 -Edit Boxes

            #region  Part 3 -Edit Boxes

            // Page 3 has two boxes per row, so btnIndex = row*2 + column. Box7 on row 3 gives 6
            // and Box8 on row 3 gives 7, so the Part3_EditTextBoxes record needs 12 fields for
            // rows 0-5.
            case "Percentage_Box7":
                switch (index)
                {
                    case 0:
                        btnIndex = 0;
                        break;

                    case 1:
                        btnIndex = 2;
                        break;

                    case 2:
                        btnIndex = 4;
                        break;

                    case 3:
                        btnIndex = 6;
                        break;

                    case 4:
                        btnIndex = 8;
                        break;

                    case 5:
                        btnIndex = 10;
                        break;
                }
                Perc_Box_Index = 7;
                keyname = "Define_Preset_Closed_Part3_EditTextBoxes";
                pwdScreenInput = btns[14].GetComponentInChildren<UILabel>().text;
                area_highlight[6].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = false;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().getPercBoxIndexVal(Perc_Box_Index);
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");

                break;

            // Column 1 of page 3: row 5 gives 5*2+1 = 11, the last of the 12 fields.
            case "Percentage_Box8":
                switch (index)
                {
                    case 0:
                        btnIndex = 1;
                        break;

                    case 1:
                        btnIndex = 3;
                        break;

                    case 2:
                        btnIndex = 5;
                        break;

                    case 3:
                        btnIndex = 7;
                        break;

                    case 4:
                        btnIndex = 9;
                        break;

                    case 5:
                        btnIndex = 11;
                        break;
                }
                Perc_Box_Index = 8;
                keyname = "Define_Preset_Closed_Part3_EditTextBoxes";
                pwdScreenInput = btns[15].GetComponentInChildren<UILabel>().text;
                area_highlight[7].SetActive(true);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().btnABCVisibility = false;
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().getPercBoxIndexVal(Perc_Box_Index);
                mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Preset_Closed");
                break;

            #endregion Part 3 -Edit Boxes

            #region  Footer

            // Moves one page forward. Only the first active page in the order part1 to part4 is
            // acted on, so exactly one page is expected to be active. Names and values are re-read
            // from PlayerPrefs on every step.
            case "Btn_Next":
                if (part1.activeSelf)
                {
                    part1.SetActive(false);
                    part2.SetActive(true);
                    ShowPart2_Labels();
                    ShowPart2_EditBox_Labels(index);
                    // btns[20] stays visible on pages 1-3 and is hidden when page 4 is reached.
                    // Back from page 4 and save show it again.
                    btns[20].SetActive(true);

                    lbl_output_group.text = "Output group of luminaires - 2/4";
                }
                else if (part2.activeSelf)
                {
                    part2.SetActive(false);
                    part3.SetActive(true);
                    ShowPart3_Labels();
                    ShowPart3_EditBox_Labels(index);
                    btns[20].SetActive(true);
                    lbl_output_group.text = "Output group of luminaires - 3/4";
                }
                else if (part3.activeSelf)
                {
                    part3.SetActive(false);
                    part4.SetActive(true);
                    ShowPart4_Labels();
                    // Page 4 shows toggles instead of percentage boxes. ShowPart4_ToggleBtns also
                    // lights the preview areas whose stored flag is on.
                    ShowPart4_ToggleBtns(index);
                    btns[20].SetActive(false);
                    lbl_output_group.text = "Output group of luminaires - 4/4";
                }
                else if (part4.activeSelf)
                {
                    //  DO NOTHING
                }
                break;

            // Back from page 1 leaves the editor for the preset list and switches every preview
            // light off. From the other pages it steps back one page and redraws that page's names
            // and values for the current row.
            case "Btn_back":

                if (part1.activeSelf)
                {
                    mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                    mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(true);
                    mainCls.activePanel = mainCls.getStoreData["Define_Preset_Screen"].activeObj;
                    // Every light is cleared, including any that the page 4 toggles switched on.
                    mainCls.allLightOff();
                }
                else if (part2.activeSelf)
                {
                    part1.SetActive(true);
                    part2.SetActive(false);
                    ShowPart1_Labels();
                    // The percentages are redrawn for the current row, because another row may
                    // have been chosen since page 1 was last drawn.
                    ShowPart1_EditBox_Labels(index);

                    lbl_output_group.text = "Output group of luminaires - 1/4";
                }
                else if (part3.activeSelf)
                {
                    part2.SetActive(true);
                    part3.SetActive(false);
                    ShowPart2_Labels();
                    ShowPart2_EditBox_Labels(index);
                    lbl_output_group.text = "Output group of luminaires - 2/4";
                }
                else if (part4.activeSelf)
                {
                    // Leaving page 4 clears all lights and highlights, since that page is where
                    // the toggles light areas 8-10.
                    part3.SetActive(true);
                    part4.SetActive(false);
                    ShowPart3_Labels();
                    ShowPart3_EditBox_Labels(index);
                    btns[20].SetActive(true);
                    lbl_output_group.text = "Output group of luminaires - 3/4";
                    mainCls.allLightOff();
                    offArea_Highlghts();
                }
                break;

            // Save returns the editor to page 1 with the current row's values, then goes back to
            // the preset list and clears highlights and lights. The values are already in
            // PlayerPrefs through updateTxt, and nothing is written here.
            case "Btn_Save":
                part1.SetActive(true);
                part4.SetActive(false);
                ShowPart1_Labels();
                btns[20].SetActive(true);
                lbl_output_group.text = "Output group of luminaires - 1/4";
                ShowPart1_EditBox_Labels(index);
                mainCls.getStoreData["Define_Preset_Closed"].activeObj.SetActive(false);
                mainCls.getStoreData["Define_Preset_Screen"].activeObj.SetActive(true);
                mainCls.activePanel = mainCls.getStoreData["Define_Preset_Screen"].activeObj;
                // Does the same as offArea_Highlghts, switching off all eleven highlights.
                for (int i = 0; i < area_highlight.Length; i++)
                {
                    area_highlight[i].SetActive(false);
                }
                mainCls.allLightOff();
                break;

            #endregion Footer

            #region  Part 4 Toggle Buttons

            // Toggles map the row to btnIndex with the same row*3+column rule as the page 1-2
            // boxes, into the Part4_ToggleBtns record. The sprite name is the state: Off_Button_01
            // flips to on and On_Button_01 flips to off. With any other sprite name, the click
            // only sets btnIndex.
            case "Toggle_btn1":
                switch (index)
                {
                    case 0:
                        btnIndex = 0;
                        break;

                    case 1:
                        btnIndex = 3;
                        break;

                    case 2:
                        btnIndex = 6;
                        break;

                    case 3:
                        btnIndex = 9;
                        break;

                    case 4:
                        btnIndex = 12;
                        break;

                    case 5:
                        btnIndex = 15;
                        break;
                }
                // keyname has to be set before updateTxt, which reads it. updateTxt stores 1 and,
                // because page 4 is active, also redraws the toggles from the new record before
                // the lines below assign the sprite again.
                if (btns[22].GetComponent<UISprite>().spriteName == "Off_Button_01")
                {
                    keyname = "Define_Preset_Closed_Part4_ToggleBtns";
                    updateTxt("1");
                    btns[22].GetComponent<UISprite>().spriteName = "On_Button_01";
                    btns[22].GetComponentInChildren<UILabel>().text = "On";
                    // The label sits at x = -57 when on and at 57 when off. showToggleBtns uses
                    // the same positions, so a change must be made in both places.
                    btns[22].GetComponentInChildren<UILabel>().transform.localPosition = new Vector3(-57, 4, 0);
                    // Preview area 8 matches area_highlight[8] and this first toggle. 100 is
                    // passed when switched on and 0 when switched off.
                    mainCls.onAreaLight(8, 100);
                    area_highlight[8].SetActive(true);
                }
                else if (btns[22].GetComponent<UISprite>().spriteName == "On_Button_01")
                {
                    keyname = "Define_Preset_Closed_Part4_ToggleBtns";
                    updateTxt("0");
                    btns[22].GetComponent<UISprite>().spriteName = "Off_Button_01";
                    btns[22].GetComponentInChildren<UILabel>().text = "Off";
                    btns[22].GetComponentInChildren<UILabel>().transform.localPosition = new Vector3(57, 4, 0);
                    mainCls.onAreaLight(8, 0);
                    area_highlight[8].SetActive(false);
                }
                break;

            // Same as Toggle_btn1 for column 1: btnIndex row*3+1, button btns[23], area and
            // highlight 9.
            case "Toggle_btn2":

                switch (index)
                {
                    case 0:
                        btnIndex = 1;
                        break;

                    case 1:
                        btnIndex = 4;
                        break;

                    case 2:
                        btnIndex = 7;
                        break;

                    case 3:
                        btnIndex = 10;
                        break;

                    case 4:
                        btnIndex = 13;
                        break;

                    case 5:
                        btnIndex = 16;
                        break;
                }
                if (btns[23].GetComponent<UISprite>().spriteName == "Off_Button_01")
                {
                    keyname = "Define_Preset_Closed_Part4_ToggleBtns";
                    updateTxt("1");
                    btns[23].GetComponent<UISprite>().spriteName = "On_Button_01";
                    btns[23].GetComponentInChildren<UILabel>().text = "On";
                    btns[23].GetComponentInChildren<UILabel>().transform.localPosition = new Vector3(-57, 4, 0);
                    mainCls.onAreaLight(9, 100);
                    area_highlight[9].SetActive(true);
                }
                else if (btns[23].GetComponent<UISprite>().spriteName == "On_Button_01")
                {
                    keyname = "Define_Preset_Closed_Part4_ToggleBtns";
                    updateTxt("0");
                    btns[23].GetComponent<UISprite>().spriteName = "Off_Button_01";
                    btns[23].GetComponentInChildren<UILabel>().text = "Off";
                    btns[23].GetComponentInChildren<UILabel>().transform.localPosition = new Vector3(57, 4, 0);
                    mainCls.onAreaLight(9, 0);
                    area_highlight[9].SetActive(false);
                }
                break;

            // Same as Toggle_btn1 for column 2: btnIndex row*3+2, button btns[24], area and
            // highlight 10.
            case "Toggle_btn3":
                switch (index)
                {
                    case 0:
                        btnIndex = 2;
                        break;

                    case 1:
                        btnIndex = 5;
                        break;

                    case 2:
                        btnIndex = 8;
                        break;

                    case 3:
                        btnIndex = 11;
                        break;

                    case 4:
                        btnIndex = 14;
                        break;

                    case 5:
                        btnIndex = 17;
                        break;
                }
                if (btns[24].GetComponent<UISprite>().spriteName == "Off_Button_01")
                {
                    keyname = "Define_Preset_Closed_Part4_ToggleBtns";
                    updateTxt("1");
                    btns[24].GetComponent<UISprite>().spriteName = "On_Button_01";
                    btns[24].GetComponentInChildren<UILabel>().text = "On";
                    btns[24].GetComponentInChildren<UILabel>().transform.localPosition = new Vector3(-57, 4, 0);
                    mainCls.onAreaLight(10, 100);
                    area_highlight[10].SetActive(true);
                }
                else if (btns[24].GetComponent<UISprite>().spriteName == "On_Button_01")
                {
                    keyname = "Define_Preset_Closed_Part4_ToggleBtns";
                    updateTxt("0");
                    btns[24].GetComponent<UISprite>().spriteName = "Off_Button_01";
                    btns[24].GetComponentInChildren<UILabel>().text = "Off";
                    btns[24].GetComponentInChildren<UILabel>().transform.localPosition = new Vector3(57, 4, 0);
                    mainCls.onAreaLight(10, 0);
                    area_highlight[10].SetActive(false);
                }
                break;

                #endregion Part 4 Toggle Buttons
        }
    }

    //  Show Part 1 Labels
    private void ShowPart1_Labels()
    {
        // Splits the shared page 1 name record and copies fields 0-2 to both the buttons and the
        // preview text. A key that was never set reads as one empty field, so strArr[1] would
        // throw. The record must already hold three fields.
        string[] strArr = PlayerPrefs.GetString("Define_Preset_Closed_Part1").Split('|');
        btns[0].GetComponentInChildren<UILabel>().text = strArr[0];
        btns[1].GetComponentInChildren<UILabel>().text = strArr[1];
        btns[2].GetComponentInChildren<UILabel>().text = strArr[2];

        areas[0].text = strArr[0];
        areas[1].text = strArr[1];
        areas[2].text = strArr[2];
    }

    /// <summary>
    /// Shows the three percentages of one preset row: row r reads fields 3r, 3r+1 and 3r+2 and
    /// appends '%'. For row 2 that is fields 6, 7 and 8. Values outside 0-5 leave the labels
    /// unchanged. The record must hold 18 fields for row 5 to work.
    /// </summary>
    public void ShowPart1_EditBox_Labels(int presetRow)
    {
        string[] EditBoxes = PlayerPrefs.GetString("Define_Preset_Closed_Part1_EditTextBoxes").Split('|');
        switch (presetRow)
        {
            case 0:
                btns[3].GetComponentInChildren<UILabel>().text = EditBoxes[0] + "%";
                btns[4].GetComponentInChildren<UILabel>().text = EditBoxes[1] + "%";
                btns[5].GetComponentInChildren<UILabel>().text = EditBoxes[2] + "%";
                break;

            case 1:
                btns[3].GetComponentInChildren<UILabel>().text = EditBoxes[3] + "%";
                btns[4].GetComponentInChildren<UILabel>().text = EditBoxes[4] + "%";
                btns[5].GetComponentInChildren<UILabel>().text = EditBoxes[5] + "%";
                break;

            case 2:
                btns[3].GetComponentInChildren<UILabel>().text = EditBoxes[6] + "%";
                btns[4].GetComponentInChildren<UILabel>().text = EditBoxes[7] + "%";
                btns[5].GetComponentInChildren<UILabel>().text = EditBoxes[8] + "%";
                break;

            case 3:
                btns[3].GetComponentInChildren<UILabel>().text = EditBoxes[9] + "%";
                btns[4].GetComponentInChildren<UILabel>().text = EditBoxes[10] + "%";
                btns[5].GetComponentInChildren<UILabel>().text = EditBoxes[11] + "%";
                break;

            case 4:
                btns[3].GetComponentInChildren<UILabel>().text = EditBoxes[12] + "%";
                btns[4].GetComponentInChildren<UILabel>().text = EditBoxes[13] + "%";
                btns[5].GetComponentInChildren<UILabel>().text = EditBoxes[14] + "%";
                break;

            case 5:
                btns[3].GetComponentInChildren<UILabel>().text = EditBoxes[15] + "%";
                btns[4].GetComponentInChildren<UILabel>().text = EditBoxes[16] + "%";
                btns[5].GetComponentInChildren<UILabel>().text = EditBoxes[17] + "%";
                break;
        }
    }

    //  Show Part2 Edit Boxes
    private void ShowPart2_EditBox_Labels(int presetRow)
    {
        // Same layout as page 1, read from Part2_EditTextBoxes and written to btns[9] to btns[11].
        // Row r reads fields 3r to 3r+2.
        string[] EditBoxes = PlayerPrefs.GetString("Define_Preset_Closed_Part2_EditTextBoxes").Split('|');
        switch (presetRow)
        {
            case 0:
                btns[9].GetComponentInChildren<UILabel>().text = EditBoxes[0] + "%";
                btns[10].GetComponentInChildren<UILabel>().text = EditBoxes[1] + "%";
                btns[11].GetComponentInChildren<UILabel>().text = EditBoxes[2] + "%";
                break;

            case 1:
                btns[9].GetComponentInChildren<UILabel>().text = EditBoxes[3] + "%";
                btns[10].GetComponentInChildren<UILabel>().text = EditBoxes[4] + "%";
                btns[11].GetComponentInChildren<UILabel>().text = EditBoxes[5] + "%";
                break;

            case 2:
                btns[9].GetComponentInChildren<UILabel>().text = EditBoxes[6] + "%";
                btns[10].GetComponentInChildren<UILabel>().text = EditBoxes[7] + "%";
                btns[11].GetComponentInChildren<UILabel>().text = EditBoxes[8] + "%";
                break;

            case 3:
                btns[9].GetComponentInChildren<UILabel>().text = EditBoxes[9] + "%";
                btns[10].GetComponentInChildren<UILabel>().text = EditBoxes[10] + "%";
                btns[11].GetComponentInChildren<UILabel>().text = EditBoxes[11] + "%";
                break;

            case 4:
                btns[9].GetComponentInChildren<UILabel>().text = EditBoxes[12] + "%";
                btns[10].GetComponentInChildren<UILabel>().text = EditBoxes[13] + "%";
                btns[11].GetComponentInChildren<UILabel>().text = EditBoxes[14] + "%";
                break;

            case 5:
                btns[9].GetComponentInChildren<UILabel>().text = EditBoxes[15] + "%";
                btns[10].GetComponentInChildren<UILabel>().text = EditBoxes[16] + "%";
                btns[11].GetComponentInChildren<UILabel>().text = EditBoxes[17] + "%";
                break;
        }
    }

    //  Show Part3 Edit Boxes
    private void ShowPart3_EditBox_Labels(int presetRow)
    {
        string[] EditBoxes = PlayerPrefs.GetString("Define_Preset_Closed_Part3_EditTextBoxes").Split('|');
        // The argument is replaced here by Edit_btnIndex, so the row shown always comes from
        // Define_Preset_Screen, whatever the caller passes. Rows use two fields: row r reads 2r
        // and 2r+1, so row 4 reads fields 8 and 9.
        presetRow = mainCls.getStoreData["Define_Preset_Screen"].activeObj.GetComponent<define_preset_screen>().Edit_btnIndex;
        switch (presetRow)
        {
            case 0:
                btns[14].GetComponentInChildren<UILabel>().text = EditBoxes[0] + "%";
                btns[15].GetComponentInChildren<UILabel>().text = EditBoxes[1] + "%";
                break;

            case 1:
                btns[14].GetComponentInChildren<UILabel>().text = EditBoxes[2] + "%";
                btns[15].GetComponentInChildren<UILabel>().text = EditBoxes[3] + "%";
                break;

            case 2:
                btns[14].GetComponentInChildren<UILabel>().text = EditBoxes[4] + "%";
                btns[15].GetComponentInChildren<UILabel>().text = EditBoxes[5] + "%";
                break;

            case 3:
                btns[14].GetComponentInChildren<UILabel>().text = EditBoxes[6] + "%";
                btns[15].GetComponentInChildren<UILabel>().text = EditBoxes[7] + "%";
                break;

            case 4:
                btns[14].GetComponentInChildren<UILabel>().text = EditBoxes[8] + "%";
                btns[15].GetComponentInChildren<UILabel>().text = EditBoxes[9] + "%";
                break;

            case 5:
                btns[14].GetComponentInChildren<UILabel>().text = EditBoxes[10] + "%";
                btns[15].GetComponentInChildren<UILabel>().text = EditBoxes[11] + "%";
                break;
        }
    }

    //  Show Toggle Buttons | 0= Off, 1 = On
    private void ShowPart4_ToggleBtns(int presetRow)
    {
        // Row r reads flags 3r to 3r+2 from Part4_ToggleBtns. Each flag becomes a sprite name
        // through showToggleBtns, which also sets the label text and position of that button.
        string[] ToggleBtns = PlayerPrefs.GetString("Define_Preset_Closed_Part4_ToggleBtns").Split('|');
        switch (presetRow)
        {
            case 0:
                btns[22].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[0], btns[22]);
                btns[23].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[1], btns[23]);
                btns[24].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[2], btns[24]);
                break;

            case 1:
                btns[22].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[3], btns[22]);
                btns[23].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[4], btns[23]);
                btns[24].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[5], btns[24]);
                break;

            case 2:
                btns[22].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[6], btns[22]);
                btns[23].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[7], btns[23]);
                btns[24].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[8], btns[24]);
                break;

            case 3:
                btns[22].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[9], btns[22]);
                btns[23].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[10], btns[23]);
                btns[24].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[11], btns[24]);
                break;

            case 4:
                btns[22].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[12], btns[22]);
                btns[23].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[13], btns[23]);
                btns[24].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[14], btns[24]);
                break;

            case 5:
                btns[22].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[15], btns[22]);
                btns[23].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[16], btns[23]);
                btns[24].GetComponent<UISprite>().spriteName = showToggleBtns(ToggleBtns[17], btns[24]);
                break;
        }

        #region  Highlights

        // Only toggles that are on act here: their highlight and preview light are switched on.
        // Toggles that are off leave any highlight or light that was already lit unchanged.
        if (btns[22].GetComponent<UISprite>().spriteName == "On_Button_01")
        {
            area_highlight[8].SetActive(true);
            mainCls.onAreaLight(8, 100);
        }
        if (btns[23].GetComponent<UISprite>().spriteName == "On_Button_01")
        {
            area_highlight[9].SetActive(true);
            mainCls.onAreaLight(9, 100);
        }
        if (btns[24].GetComponent<UISprite>().spriteName == "On_Button_01")
        {
            area_highlight[10].SetActive(true);
            mainCls.onAreaLight(10, 100);
        }

        #endregion Highlights
    }

    /// <summary>
    /// Only the exact string 1 counts as on; 0, an empty field or any other text gives off. The
    /// sprite name is returned for the caller to assign, and the child label's text and x position
    /// are set as a side effect.
    /// </summary>
    private string showToggleBtns(string storedFlag, GameObject obj)
    {
        string btnSpriteName = "Off_Button_01";
        if (storedFlag == "1")
        {
            btnSpriteName = "On_Button_01";
            obj.GetComponentInChildren<UILabel>().text = "On";
            obj.GetComponentInChildren<UILabel>().transform.localPosition = new Vector3(-57, 4, 0);
        }
        else
        {
            obj.GetComponentInChildren<UILabel>().text = "Off";
            obj.GetComponentInChildren<UILabel>().transform.localPosition = new Vector3(57, 4, 0);
        }
        return btnSpriteName;
    }

    //  Show Part 2 Labels
    private void ShowPart2_Labels()
    {
        // Page 2 names: fields 0-2 go to btns[6] to btns[8] and to areas[3] to areas[5]. The
        // record must hold three fields.
        string[] strArr = PlayerPrefs.GetString("Define_Preset_Closed_Part2").Split('|');
        btns[6].GetComponentInChildren<UILabel>().text = strArr[0];
        btns[7].GetComponentInChildren<UILabel>().text = strArr[1];
        btns[8].GetComponentInChildren<UILabel>().text = strArr[2];

        areas[3].text = strArr[0];
        areas[4].text = strArr[1];
        areas[5].text = strArr[2];
    }

    //  Show Part 3 Labels
    private void ShowPart3_Labels()
    {
        // Page 3 has two names: fields 0-1 go to btns[12] and btns[13] and to areas[6] and
        // areas[7].
        string[] strArr = PlayerPrefs.GetString("Define_Preset_Closed_Part3").Split('|');
        btns[12].GetComponentInChildren<UILabel>().text = strArr[0];
        btns[13].GetComponentInChildren<UILabel>().text = strArr[1];

        areas[6].text = strArr[0];
        areas[7].text = strArr[1];
    }

    //  Show Part 4 Labels
    private void ShowPart4_Labels()
    {
        // Page 4 names: fields 0-2 go to btns[16] to btns[18] and to areas[8] to areas[10], the
        // areas the toggles light.
        string[] strArr = PlayerPrefs.GetString("Define_Preset_Closed_Part4").Split('|');
        btns[16].GetComponentInChildren<UILabel>().text = strArr[0];
        btns[17].GetComponentInChildren<UILabel>().text = strArr[1];
        btns[18].GetComponentInChildren<UILabel>().text = strArr[2];

        areas[8].text = strArr[0];
        areas[9].text = strArr[1];
        areas[10].text = strArr[2];
    }

    /// <summary>
    /// Writes one field of the record named by keyname, then redraws the visible page. keyname and
    /// btnIndex both come from the last btnClick, so this changes whichever field was opened most
    /// recently. The value must not contain '|', which is the field separator.
    /// </summary>
    public void updateTxt(string newTxt)
    {
        // The record must have more than btnIndex fields, otherwise the assignment below throws
        // IndexOutOfRangeException.
        string[] sArr = PlayerPrefs.GetString(keyname).Split('|');
        int newTxtIntVal = 0;
        // Integer input is normalised: 075 becomes 75 and +5 becomes 5. Text that does not parse,
        // such as an area name or 40%, is stored as typed.
        if (Int32.TryParse(newTxt, out newTxtIntVal))
        {
            newTxt = newTxtIntVal.ToString();
        }
        sArr[btnIndex] = newTxt;
        string str = string.Empty;
        // Rejoins with '|' between fields and none after the last, like string.Join. For example,
        // 20|40|60 with btnIndex 1 and input 075 becomes 20|75|60.
        for (int i = 0; i < sArr.Length; i++)
        {
            if (i < sArr.Length - 1)
            {
                str += sArr[i] + "|";
            }
            else
            {
                str += sArr[i];
            }
        }
        // Only SetString is called. Unity writes PlayerPrefs to disk on quit unless
        // PlayerPrefs.Save is called.
        PlayerPrefs.SetString(keyname, str);

        //  Update Edit Boxes
        int index = mainCls.getStoreData["Define_Preset_Screen"].activeObj.GetComponent<define_preset_screen>().Edit_btnIndex;

        // Only the active page is redrawn. Its names and its values for the current row are
        // re-read, so the new value appears at once.
        if (part1.activeSelf)
        {
            ShowPart1_Labels();
            ShowPart1_EditBox_Labels(index);
        }
        else if (part2.activeSelf)
        {
            ShowPart2_Labels();
            ShowPart2_EditBox_Labels(index);
        }
        else if (part3.activeSelf)
        {
            ShowPart3_Labels();
            ShowPart3_EditBox_Labels(index);
        }
        else if (part4.activeSelf)
        {
            ShowPart4_Labels();
            ShowPart4_ToggleBtns(index);
        }
    }

    /// <summary>
    /// Turns every area highlight off but leaves the preview lights alone. Back from page 4 pairs
    /// it with mainCls.allLightOff for that reason.
    /// </summary>
    public void offArea_Highlghts()
    {
        for (int i = 0; i < area_highlight.Length; i++)
        {
            area_highlight[i].SetActive(false);
        }
    }
}
