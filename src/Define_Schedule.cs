/*
 * Lists day profiles kept in one preference string, with one row object per profile, and lets the
 * user add, rename, delete the last profile, scroll and save. Records in Define_Schedule_Screen
 * end with '|' and hold '*'-separated fields with the name first. Adding a profile also appends a
 * matching Profile_Screen record, and deleting removes the last profile's records from
 * Profile_Screen and Add_New_Preset_Screen by index. update_add_profile_Obj rebuilds rows and
 * labels from the string after every change. Renaming goes through the password screen: clicking a
 * name remembers the row index in rowNameParts, and updateTxt later writes the new name back at
 * that index.
 */
using System;
using UnityEngine;

public class Define_Schedule : MonoBehaviour {
    MainUI mainCls;
	public GameObject[] btns;
	public SmartLocTutorial smartLoc;
	GameObject Add_Profile_Prefabs;
	Vector3 btnPoss;
	int up_down_counter = 0;
	/// <summary>
	/// Cached split of Define_Schedule_Screen. Because every record ends with '|', the last element
	/// is empty and the profile count is Length - 1.
	/// </summary>
	string[] strArr;
	public UILabel lbl_dayProfles;
	public UILabel lbl_nameProfile;
	public UILabel lbl_addProfle;
	public UILabel lbl_back;
	public UILabel lbl_save;
	float diff;
	/// <summary>
	/// Parts of the clicked row's name split on '_'; element 3 is the row index, set by
	/// New_Profile_sprite and needed by updateTxt.
	/// </summary>
	string[] rowNameParts;
	public string pwdScreenInput = string.Empty;
	
	void Start () {
		mainCls = GameObject.Find("code").GetComponent<MainUI>();
		for (int i = 0; i < btns.Length; i++)
		{
			UIEventListener.Get(btns[i].gameObject).onClick += btnClick;
		}
		// Cached here so the first Add knows the current count before any rows are built.
		strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
	}
	#region Click Event
	// On click Button
	internal void btnClick(GameObject obj)
	{
		switch(obj.name){
		// The new name and the Profile_Screen key both use the current count, so profiles are
		// numbered 0, 1, 2 in order. Example: two stored records split into three parts, giving
		// New Profile 2 with key 2. The string is read back from preferences before appending, so
		// existing records stay intact.
		case"Btn_Add_New_Profile":			
			PlayerPrefs.SetString("Define_Schedule_Screen", PlayerPrefs.GetString("Define_Schedule_Screen")+ "New Profile "+(strArr.Length-1)+"*0*1000000*1#1#2*0#1#2|");
            PlayerPrefs.SetString("Profile_Screen", PlayerPrefs.GetString("Profile_Screen") + "01-01-2014#01-01-2015#0#" + (strArr.Length - 1) + "|");
			update_add_profile_Obj();
			break;
		// Btn_Down and Btn_Up need Add_Profile_Prefabs, which is only looked up in
		// update_add_profile_Obj, so rows must have been built first. Scrolling down stops once
		// the row container reaches y 960.
		case"Btn_Down":
			if(Add_Profile_Prefabs.transform.localPosition == new Vector3(0,960,0))
				break;
			strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
			btns[3].SetActive(true);
			// Each scroll moves the container by one 120-unit row; btns[4] is hidden when the
			// container and btns[2] y values sum to -330.
			Add_Profile_Prefabs.transform.localPosition = new Vector3(0,Add_Profile_Prefabs.transform.localPosition.y + 120,0);
			diff = Add_Profile_Prefabs.transform.localPosition.y + btns[2].transform.localPosition.y;
			if(diff == -330)
				btns[4].SetActive(false);
			break;
		// btns[3] is hidden when the container is at y 120 before this step, which is back at 0
		// after it. btns[4] is shown again and hidden only when the container is 330 above
		// btns[2].
		case"Btn_Up":
			if(Add_Profile_Prefabs.transform.localPosition.y == 120)
				btns[3].SetActive(false);
			Add_Profile_Prefabs.transform.localPosition = new Vector3(0,Add_Profile_Prefabs.transform.localPosition.y - 120,0);
			btns[4].SetActive(true);
			diff = Add_Profile_Prefabs.transform.localPosition.y - btns[2].transform.localPosition.y;
			if(diff == 330)
				btns[4].SetActive(false);
			break;
		// Saving only changes panels, because add, rename and delete already write to preferences
		// at once.
		case"Btn_Save":
			mainCls.getStoreData["Define_Schedule_Screen"].activeObj.SetActive(false);
			mainCls.getStoreData["Schedule_Overview"].activeObj.SetActive(true);
			mainCls.activePanel = mainCls.getStoreData["Schedule_Overview"].activeObj;
            mainCls.activePanel.GetComponent<Calender>().setCurrentDate();
			break;
		case"Btn_Back":
			mainCls.getStoreData["Define_Schedule_Screen"].activeObj.SetActive(false);
			mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(true);
			mainCls.activePanel = mainCls.getStoreData["Advanced_User_Screen"].activeObj;
			break;
		}// switch
	}
	#endregion
	/// <summary>
	/// Update the add profile object.
	/// </summary>
	void update_add_profile_Obj()
	{
		Add_Profile_Prefabs = GameObject.Find("Define_Schedule_Screen/Add_Profile_Objects/Add_Profile_Prefabs");
		strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');		
		btnPoss = Vector3.zero;
		
		int count = strArr.Length-1;
		GameObject addBtnObj = null;
		for(int i=0; i< count; i++)
		{
			// Rows are reused by name, so only rows missing since the last build are created and
			// wired; existing ones keep their handlers.
			addBtnObj = GameObject.Find("Define_Schedule_Screen/Add_Profile_Objects/Add_Profile_Prefabs/add_profile_obj_"+i);
            if (addBtnObj == null)
            {
                addBtnObj = NGUITools.AddChild(Add_Profile_Prefabs, Resources.Load("add_profile_obj") as GameObject);
                // A new row sits 120 units below the previous one, measured from this component's
                // own local position rather than the container's.
                addBtnObj.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,
                                                                gameObject.transform.localPosition.y + -120 * i,
                                                                gameObject.transform.localPosition.z);
                addBtnObj.gameObject.name = "add_profile_obj_" + i;

                // Button Click //
                int count1 = addBtnObj.gameObject.transform.childCount;
                for (int j = 0; j < count1; j++)
                {
                    // Every direct child of the row reports to onProfileSettingBtnclk, which tells
                    // the children apart by name.
                    UIEventListener.Get(addBtnObj.gameObject.transform.GetChild(j).gameObject).onClick += onProfileSettingBtnclk;
                }
                btnPoss = addBtnObj.transform.localPosition;
            }
			// Update label //
			string[] fields = strArr[i].Split('*');			
			// Child 3 gets the profile name from the first '*' field and child 1 the localized
			// settings text; both are set only when child 3 has a label.
			for (int j = 0; j < fields.Length; j++)
			{
				if (addBtnObj.gameObject.transform.GetChild(3).gameObject.GetComponentInChildren<UILabel>() != null)
				{
					addBtnObj.gameObject.transform.GetChild(1).gameObject.GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.profile_settings");
					addBtnObj.gameObject.transform.GetChild(3).gameObject.GetComponentInChildren<UILabel>().text = fields[0];
				}
			}
			// Only the last row keeps its first child active, which matches delete_add_profile_obj
			// always removing the last profile.
			if(i == count-1)
				addBtnObj.gameObject.transform.GetChild(0).gameObject.SetActive(true);
			else
				addBtnObj.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			
			btnPoss = new Vector3(gameObject.transform.localPosition.x,
                                  gameObject.transform.localPosition.y + -120 * (i),
                                  gameObject.transform.localPosition.z);
		}
		
		// btns[2] sits 90 units below the last row; with no profiles it goes to a fixed y of 30.
		// Example: three profiles with this object at y 0 put the last row at -240 and btns[2] at
		// -330.
		if(count > 0)
			btns[2].transform.localPosition = new Vector3(-570,btnPoss.y - 90,0);
		else
			btns[2].transform.localPosition = new Vector3(-570,30,0);
		
		// More than three rows enable btns[4] for scrolling.
		if(count > 3)
			btns[4].SetActive(true);
	}
	/// <summary>
	/// Delete the add profile object.
	/// </summary>
	void delete_add_profile_obj()
	{
		strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');		
		// Index of the last record, one less than the profile count: with records a|b|c| the split
		// has four parts and row 2 is destroyed.
		int lastIndex = strArr.Length-2;
		GameObject addBtnObj = GameObject.Find("Define_Schedule_Screen/Add_Profile_Objects/Add_Profile_Prefabs/add_profile_obj_"+lastIndex.ToString());
        NGUITools.Destroy(addBtnObj);
		// Preferences are trimmed before the rebuild so update_add_profile_Obj sees one fewer
		// record.
		removeLastProfileKeyValue();
		update_add_profile_Obj();
		btns[2].transform.localPosition = new Vector3(btns[2].transform.localPosition.x,btns[2].transform.localPosition.y,0);
		float minDiff = Add_Profile_Prefabs.transform.localPosition.y - btns[2].transform.localPosition.y;
		if(minDiff == 330)
			btns[4].SetActive(false);
	}
	/// <summary>
	/// Removes the last profile key value.
	/// </summary>
	public void removeLastProfileKeyValue()
	{
		strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
		string str = string.Empty;
		// Copies every record except the last, each followed by '|', which also drops the empty
		// tail. With an empty string the split has one part, nothing is copied and key is -1.
		for(int i=0; i<strArr.Length-2;i++)
		{
			if(i<strArr.Length-2)
				str = str + strArr[i] + "|";
			else
				str += strArr[i];
		}
		PlayerPrefs.SetString("Define_Schedule_Screen",str);
		// Index of the removed profile, matched against the key field of the linked records below.
		int key = strArr.Length - 2;
		
        // Remove the list of the last profile from Profile_Screen.
        strArr = PlayerPrefs.GetString("Profile_Screen").Split('|');
        str = string.Empty;
        // Keeps Profile_Screen records whose fourth '#' field differs from key; every record needs
        // at least four fields or the lookup throws.
        for (int i = 0; i < strArr.Length - 1; i++)
        {
            string[] fields = strArr[i].Split('#');
            if (key.ToString() != fields[3])
            {
                if (i < strArr.Length - 1)
                    str = str + strArr[i] + "|";
                else
                    str += strArr[i];
            }
        }
        PlayerPrefs.SetString("Profile_Screen", str);



        // Remove the list of the last profile from Add_New_Preset_Screen.
		strArr = PlayerPrefs.GetString("Add_New_Preset_Screen").Split('|');
		str = string.Empty;
		// Same filter on Add_New_Preset_Screen, where the key is the third '*' field.
		for(int i=0; i<strArr.Length-1;i++)
		{
			string[] fields = strArr[i].Split('*');
			if(key.ToString() != fields[2])
			{
				if(i<strArr.Length-1)
					str = str + strArr[i] + "|";
				else
					str += strArr[i];
			}
		}
		PlayerPrefs.SetString("Add_New_Preset_Screen",str);
	}
    /// <summary>
    /// profile setting button click. 
    /// </summary>
    void onProfileSettingBtnclk(GameObject obj)
	{
		switch(obj.name){
		case"Btn_Profile_Settings":
			mainCls.getStoreData["Define_Schedule_Screen"].activeObj.SetActive(false);
			mainCls.getStoreData["Profile_Setting_Screen"].activeObj.SetActive(true);
			mainCls.activePanel = mainCls.getStoreData["Profile_Setting_Screen"].activeObj;
			// The row's object name, add_profile_obj_ followed by its index, is handed to the
			// settings screen before its labels are translated.
			mainCls.activePanel.GetComponent<Profile_Setting_Screen>().updateLastPlayerSettingBtn(obj.transform.parent.name);
			mainCls.activePanel.GetComponent<Profile_Setting_Screen>().translateLabels();
			break;
		case"New_Profile_sprite":
            mainCls.getStoreData["Define_Schedule_Screen"].activeObj.SetActive(false);
            mainCls.getStoreData["Password_Screen"].activeObj.SetActive(true);
            mainCls.activePanel = mainCls.getStoreData["Password_Screen"].activeObj;
            
			// Splitting a name such as add_profile_obj_3 on '_' puts the index 3 in element 3; the
			// index is kept for updateTxt.
			rowNameParts = obj.transform.parent.name.Split('_');
			
			strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
			// The current name is exposed in pwdScreenInput for the password screen, which is then
			// given this screen's key.
			pwdScreenInput = strArr[int.Parse(rowNameParts[3])].Split('*')[0];
            mainCls.getStoreData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData("Define_Schedule_Screen");
			Debug.Log(pwdScreenInput);
			break;
		case"Btn_delete":
			delete_add_profile_obj();
			break;
		}// switch
	}
    /// <summary>
    /// Updates the text on button.
    /// </summary>
    public void updateTxt(string newTxt)
    {
        // Needs rowNameParts from an earlier New_Profile_sprite click. Only field 0 is replaced
        // and fields 1 to 4 are copied, so the record must have five '*' fields, and newTxt must
        // not contain '*' or '|' because those separate fields and records.
        string[] records = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
        records[int.Parse(rowNameParts[3])] = newTxt + "*" + records[int.Parse(rowNameParts[3])].Split('*')[1] + "*" + records[int.Parse(rowNameParts[3])].Split('*')[2] + "*" + records[int.Parse(rowNameParts[3])].Split('*')[3] + "*" + records[int.Parse(rowNameParts[3])].Split('*')[4];

        string strR = string.Empty;
        // Rejoins all records with a '|' after each and drops the empty tail element, so the
        // stored form keeps its trailing separator.
        for (int i = 0; i < records.Length - 1; i++)
        {
            if (i < records.Length - 1)
                strR = strR + records[i] + "|";
            else
                strR += records[i];
        }
        PlayerPrefs.SetString("Define_Schedule_Screen", strR);
        update_add_profile_Obj();
    }
	/// <summary>
	/// Translates the labels.
	/// </summary>
	public void translateLabels()
	{
		lbl_dayProfles.text = smartLoc.languageManager.GetTextValue("Str.day_profiles");
		lbl_nameProfile.text = smartLoc.languageManager.GetTextValue("Str.name_profile");
		lbl_addProfle.text = smartLoc.languageManager.GetTextValue("Str.add_new_profile");
		lbl_back.text = smartLoc.languageManager.GetTextValue("Str.back");
		lbl_save.text = smartLoc.languageManager.GetTextValue("Str.save");
		// With nothing stored, the rows are left as they are.
		if(PlayerPrefs.GetString("Define_Schedule_Screen") != string.Empty)
		{
			strArr = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
			update_add_profile_Obj();
		}
	}
}
