/*
 * Central controller for the screens and the store lights. Start builds a name-keyed table of
 * screens with previous and next links and shows only the splash screen. On first run it seeds
 * PlayerPrefs with default area names and preset values. It also groups the scene lights and
 * records each light's default intensity. checkAllData parses the schedule records in PlayerPrefs
 * and starts one coroutine per preset still due today; when it fires, intializePresetGrp turns the
 * stored values into 11 per-area percentages and applies them to the light groups. A separate test
 * animation fades each group up and down in turn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Pairs a light with the intensity it had at Start, so every later percentage scales from that
/// baseline rather than from the current value.
/// </summary>
internal class LightValue{
	public Light light;
	public float defaultIntensity;
	
}

/// <summary>
/// One schedule as assembled by checkAllData: the '*'-separated schedule record, the preset entries
/// that point at it, and its dd-MM-yyyy start and end dates taken from the profile records.
/// </summary>
internal class DefineScheduleInfo{
	public string ScheduleName = string.Empty;
	public List<string> addPresetList = new List<string>();
	public string startDate = string.Empty;
	public string EndDate = string.Empty;
}

public class MainUI : MonoBehaviour {
	string[] closed;
	string[] stocking;
	string[] trading;
	string[] New_Preset1;
	string[] New_Preset2;
	string[] New_Preset3;

	string input_text;
	List<string> input_data = new List<string>();
	/// <summary>
	/// Screen name to DataHold. The previous and next names stored in each entry are themselves
	/// keys of this table.
	/// </summary>
	Dictionary<string,DataHold> storeData = new Dictionary<string, DataHold>();
	/// <summary>
	/// Keyed by light-group object name. updateAllAreaPresetLight walks these keys in enumeration
	/// order and advances its value index once per key.
	/// </summary>
	Dictionary<string,List<LightValue>> lightGrpData = new Dictionary<string, List<LightValue>>();
	
	public int timerValue = 10;

	public GameObject scheduleBtn;
	public GameObject schedulePnl;
	public GameObject fastForwordBtn;
	public GameObject fastForwordBtn2;
	public GameObject startTimeTxt;
	public GameObject endTimeTxt;
	public GameObject closeBtn;
	public GameObject timerTxt;

	GameObject currentActiveScreen;
	GameObject lastActiveScreen;
	public GameObject[] lights;
	public GameObject[] area_highlight;
	public TextMesh[] areas;

	public Dictionary<string,DataHold> getStoreData{
		get{return storeData;}
	}
	/// <summary>
	/// Left true by updateAllAreaPresetLight only when every applied value is 100 or more.
	/// </summary>
	bool changeAmbientIntensity;
	/// <summary>
	/// Index into lights of the group the area test is currently fading.
	/// </summary>
	int testGroup;
	/// <summary>
	/// Polled every frame by lightAnim; setting it ends the running fade.
	/// </summary>
	bool testStopped;

	void Awake(){

	}

	/// <summary>
	/// Dispatches on the clicked object's name, so the button objects must carry exactly these
	/// names.
	/// </summary>
	void onBtnClick(GameObject obj){
		switch(obj.name){
		case "scheduleBtn":
			schedulePnl.SetActive(true);
			break;
		case "closeBtn":
			schedulePnl.SetActive(false);
			break;
		case "fastForword":
			Debug.Log("fastForwordBtn");
			// One countdown at a time: a second click starts it again from 10.
			StopCoroutine("startFastForwordTimer");
			StartCoroutine("startFastForwordTimer");
			break;
		case "fastForword2":
			StopCoroutine("startFastForwordTimer");
			StartCoroutine("startFastForwordTimer");
			break;
		}
	}

	/// <summary>
	/// Waits half a second, then loads the scene with build index 2.
	/// </summary>
	IEnumerator playSoundThenLoad(){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(2);
	}

	// Use this for initialization
	void Start () {
		UIEventListener.Get(scheduleBtn).onClick += onBtnClick;
		UIEventListener.Get(fastForwordBtn).onClick += onBtnClick;
		UIEventListener.Get(fastForwordBtn2).onClick += onBtnClick;
		UIEventListener.Get(closeBtn).onClick += onBtnClick;

		// Runs before the defaults below are written. On first run the keys are missing, so
		// GetString returns an empty string, Split yields one element, and the Length-1 loops do
		// nothing.
		checkAllData();

		// Stops one short of the end, so the last entry of lights never gets a group. For example,
		// 12 entries give 11 groups, one per area value.
		for (int i = 0; i < lights.Length-1; i++) {

			List<Light> lightObj = new List<Light>(lights[i].GetComponentsInChildren<Light>());

			List<LightValue> tempGrpObj = new List<LightValue>();
			for(int j = 0; j < lightObj.Count ; j++){
				LightValue lv = new LightValue();
				lv.light = lightObj[j];
				lv.defaultIntensity = lightObj[j].intensity;
				tempGrpObj.Add(lv);
			}
			// Each group stays hidden until a preset, onAreaLight or the test activates it.
			lights[i].SetActive(false);
			// Dictionary.Add throws on a duplicate key, so group object names must be unique.
			lightGrpData.Add(lights[i].name,tempGrpObj);

			
		}
		// One key guards all defaults. The edit-box lists hold three values per preset for Part1
		// and Part2 (18 = 6 presets × 3 areas) and two for Part3 (12 = 6 × 2). The toggle list
		// holds three flags per preset (18).
		if(!PlayerPrefs.HasKey("Define_Preset_Screen_Part2"))
		{
			PlayerPrefs.SetString("Define_Preset_Screen_Part2","New Preset 1|New Preset 2|New Preset 3");
			PlayerPrefs.SetString("Define_Preset_Closed_Part1","Sales Area|Storage|New Area 1");
			PlayerPrefs.SetString("Define_Preset_Closed_Part1_EditTextBoxes","0|0|0|50|50|50|100|100|100|100|100|100|100|100|100|100|100|100");

			PlayerPrefs.SetString("Define_Preset_Closed_Part2","New Area 2|New Area 3|New Area 4");
			PlayerPrefs.SetString("Define_Preset_Closed_Part2_EditTextBoxes","0|0|0|50|50|50|100|100|100|100|100|100|100|100|100|100|100|100");

			PlayerPrefs.SetString("Define_Preset_Closed_Part3","New Area 5|New Area 6");
			PlayerPrefs.SetString("Define_Preset_Closed_Part3_EditTextBoxes","0|0|50|50|100|100|100|100|100|100|100|100");
	
			PlayerPrefs.SetString("Define_Preset_Closed_Part4","New Area 7|New Area 8|New Area 9");
			PlayerPrefs.SetString("Define_Preset_Closed_Part4_ToggleBtns","0|0|0|1|1|1|1|1|1|1|1|1|1|1|1|1|1|1");

			PlayerPrefs.SetString("Define_Schedule_Screen",string.Empty);
			PlayerPrefs.SetString("Add_New_Preset_Screen",string.Empty);
			PlayerPrefs.SetInt("Flag_Screen",3);
			PlayerPrefs.SetInt("Define_Time_Date_Screen",0);
			PlayerPrefs.SetString("Profile_Screen",string.Empty);
		}
		
		// GameObject.Find returns only active objects, so every screen must be active in the scene
		// when Start runs. All of them are hidden just below.
		DataHold dt = new DataHold();
		dt.activeObj = GameObject.Find("Splash_Screen");
		dt.nextScreenVal = "Password_Screen";
		storeData.Add("Splash_Screen", dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Main_Screen");
		dt.nextScreenVal = "Password_Screen";
		storeData.Add("Main_Screen", dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Password_Screen");
		dt.nextScreenVal = "Advanced_User_Screen";
		dt.previousScreenVal = "Main_Screen";
		dt.textPasswordType = true;
		storeData.Add("Password_Screen", dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Advanced_User_Screen");
		dt.previousScreenVal = "Main_Screen";
		dt.nextScreenVal = "Flag_Screen";
		storeData.Add("Advanced_User_Screen",dt);
	
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Flag_Screen");
		dt.previousScreenVal = "Advanced_User_Screen";
		dt.nextScreenVal = "Advanced_User_Screen";
		storeData.Add("Flag_Screen",dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Define_Schedule_Screen");
		dt.previousScreenVal = "Advanced_User_Screen";
		dt.nextScreenVal ="Schedule_Overview";
		storeData.Add("Define_Schedule_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Profile_Setting_Screen");
		dt.previousScreenVal = "Define_Schedule_Screen";
		storeData.Add("Profile_Setting_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Weekly_Recurrence_Screen");
		dt.previousScreenVal = "Profile_Setting_Screen";
		dt.nextScreenVal = "Profile_Screen";
		storeData.Add("Weekly_Recurrence_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Monthly_Recurrence_Screen");
		dt.previousScreenVal = "Profile_Setting_Screen";
		dt.nextScreenVal = "Profile_Screen";
		storeData.Add("Monthly_Recurrence_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Edit_Day_Date_Screen");
		dt.nextScreenVal = "Profile_Screen";
		storeData.Add("Edit_Day_Date_Screen",dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Profile_Screen");
		dt.nextScreenVal ="Add_New_Preset_Screen"; 
		storeData.Add("Profile_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Add_New_Preset_Screen");
		dt.previousScreenVal = "Profile_Screen";
		dt.nextScreenVal ="Define_Schedule_Screen";
		storeData.Add("Add_New_Preset_Screen",dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Schedule_Overview");
		dt.previousScreenVal = "Define_Schedule_Screen";
		dt.nextScreenVal ="Advanced_User_Screen";
		storeData.Add("Schedule_Overview",dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Preset_man_override_Screen");
		dt.previousScreenVal = "Advanced_User_Screen";
		storeData.Add("Preset_man_override_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Preset_manual_Click_Screen");
		dt.previousScreenVal = "Advanced_User_Screen";
		storeData.Add("Preset_manual_Click_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Test_Screen");
		dt.previousScreenVal = "Advanced_User_Screen";
		storeData.Add("Test_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Stop_Testing_Screen");
		dt.previousScreenVal = "Test_Screen";
		storeData.Add("Stop_Testing_Screen",dt);
		
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Define_Time_Date_Screen");
		dt.previousScreenVal = "Advanced_User_Screen";
		dt.nextScreenVal = "Time_Date_Screen2";
		storeData.Add("Define_Time_Date_Screen",dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Time_Date_Screen2");
		dt.previousScreenVal = "Define_Time_Date_Screen";
		storeData.Add("Time_Date_Screen2",dt);
	
		dt = new DataHold();
		dt.activeObj = GameObject.Find("Define_Preset_Screen");
		dt.previousScreenVal = "Advanced_User_Screen";
		dt.nextScreenVal = "Define_Preset_Closed";
		storeData.Add("Define_Preset_Screen",dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Define_Preset_Closed");
		dt.previousScreenVal = "Define_Preset_Screen";
		storeData.Add("Define_Preset_Closed",dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Error_Screen");
		dt.previousScreenVal = "Define_Preset_Closed";
		storeData.Add("Error_Screen",dt);

		dt = new DataHold();
		dt.activeObj = GameObject.Find("Help_Screen");
		dt.previousScreenVal = "Advanced_User_Screen";
		dt.nextScreenVal = "Advanced_User_Screen";
		storeData.Add("Help_Screen",dt);
		
		//active screen to false
		foreach(string key in storeData.Keys){
			storeData[key].activeObj.SetActive(false);
		}
		storeData["Splash_Screen"].activeObj.SetActive(true);

		// The setter records the previous panel (null here) as lastActivePanel, so it is set
		// explicitly to the splash screen on the next line.
		activePanel = storeData["Splash_Screen"].activeObj;
		lastActivePanel = storeData["Splash_Screen"].activeObj;
		
		updateAreasLabels();
	}

	/// <summary>
	/// StopAllCoroutines cancels the pending preset timers, the fast-forward countdown and any area
	/// test. Invoke is not a coroutine, so it still re-reads the schedules one second later.
	/// </summary>
	public void resetAllBackgroundTimer(){
		StopAllCoroutines();
		Invoke("checkAllData",1.0f);
	}
	/// <summary>
	/// Records in each key are '|'-separated with a trailing '|', which is why the loops skip the
	/// last empty piece. Schedule fields ('*'): [1] mode, [2] seven weekday flags, [3] day rule
	/// flag#day#month, [4] week rule flag#week#month. Preset entries ('*'): [1] HH:mm, [2] schedule
	/// index, [3] preset index. Profile entries ('#'): [0] start date, [1] end date, [3] schedule
	/// index.
	/// </summary>
	void checkAllData(){
		string[] scheduleScreenValue = PlayerPrefs.GetString("Define_Schedule_Screen").Split('|');
		string[] addPresetScreen = PlayerPrefs.GetString("Add_New_Preset_Screen").Split('|');
		string[] profileScreen = PlayerPrefs.GetString("Profile_Screen").Split('|');

		Dictionary<int,DefineScheduleInfo> addPresetScheduleData = new Dictionary<int, DefineScheduleInfo>();
		for(int i = 0; i < scheduleScreenValue.Length-1 ; i++){
			DefineScheduleInfo dtScheduleInfo = new DefineScheduleInfo();
			dtScheduleInfo.ScheduleName = scheduleScreenValue[i];
			List<string> addPresetTempList = new List<string>();
			for(int j = 0; j < addPresetScreen.Length-1; j++){
				string[] dataPreset = addPresetScreen[j].Split('*');
				// Links are matched by the schedule's position in its list, compared as text.
				if(i.ToString()==dataPreset[2]){
					addPresetTempList.Add(addPresetScreen[j]);
				}
			}
			dtScheduleInfo.addPresetList = addPresetTempList;
			
			for(int m = 0; m < profileScreen.Length-1; m++){
				string[] profileFields = profileScreen[m].Split('#');
				if(i.ToString()==profileFields[3]){
					dtScheduleInfo.startDate = profileFields[0];
					dtScheduleInfo.EndDate = profileFields[1];
				}
			}
			addPresetScheduleData.Add(i,dtScheduleInfo);
		}

		System.DateTime now = System.DateTime.Now;
		foreach(int k in addPresetScheduleData.Keys){
			DefineScheduleInfo dtScheduleInfo = addPresetScheduleData[k];

			List<char> weekdayFlags = new List<char>(dtScheduleInfo.ScheduleName.Split('*')[2].ToCharArray());
			int matchMonth = -1;
			int matchDate = -1;
			//Checking that today lies between the start and end dates, both included, if passed then next step
			System.Globalization.CultureInfo invariant = System.Globalization.CultureInfo.InvariantCulture;
			// Both dates must be dd-MM-yyyy. A schedule with no matching profile keeps empty
			// strings, which ParseExact rejects with a FormatException.
			if(System.DateTime.ParseExact(dtScheduleInfo.startDate, "dd-MM-yyyy", invariant)<=now.Date && now.Date<=System.DateTime.ParseExact(dtScheduleInfo.EndDate, "dd-MM-yyyy", invariant))
			{
				for(int i = 0; i < weekdayFlags.Count ; i++){
					if(weekdayFlags[i]=='1')
					{
						//checking for day compatibility starts
						if((i+1)==(int)(now.DayOfWeek)||(i-6)==(int)(now.DayOfWeek))
						{
							string[] dayOfMonthRule = dtScheduleInfo.ScheduleName.Split('*')[3].Split('#');
							string[] monthlyCheck = dtScheduleInfo.ScheduleName.Split('*')[4].Split('#');
							
							// In mode "1", a matching day of the month or a matching week of the
							// month qualifies. Mode "2" also requires the stored month. Any other
							// mode qualifies on every day that passed the weekday check.
							if(dtScheduleInfo.ScheduleName.Split('*')[1]=="1"){
								if(dayOfMonthRule[0]=="1"&&(int.Parse(dayOfMonthRule[1]))==now.Day){
									matchMonth=now.Month;
									matchDate = int.Parse(dayOfMonthRule[1]);
									Debug.Log(matchDate);
								}
								if(monthlyCheck[0]=="1"){
									matchMonth = now.Month;
									// Week of the month counted from day 1: day 15 gives 14 / 7 +
									// 1 = 3, the third week. If the week differs, matchDate stays
									// -1, so the schedule does not run.
									if(((now.Day - 1) / 7 + 1) ==  int.Parse(monthlyCheck[1]))
									{
										matchDate = now.Day;
									}
								}
							}else if(dtScheduleInfo.ScheduleName.Split('*')[1]=="2"){
								if(dayOfMonthRule[0]=="1"&&(now.Month)==int.Parse(dayOfMonthRule[2])&&(int.Parse(dayOfMonthRule[1]))==now.Day){
									matchMonth=now.Month;
									matchDate = int.Parse(dayOfMonthRule[1]);
								}
								if(monthlyCheck[0]=="1"&&(now.Month)==int.Parse(monthlyCheck[2])){
									matchMonth = now.Month;
									if(((now.Day - 1) / 7 + 1) ==  int.Parse(monthlyCheck[1]))
									{
										matchDate = now.Day;
									}
								}
							}else
							{
								matchMonth =  now.Month;
								matchDate = now.Day;
							}
						}
						//checking for day compatibility ends
					}
				}
			}
			if(matchMonth!=-1&&matchDate!=-1){
				List<string> dataPreset = dtScheduleInfo.addPresetList;
				for(int jj = 0; jj < dataPreset.Count; jj++){
					string[] presetFields = dataPreset[jj].Split('*');
					string[] time = presetFields[1].Split(':');

					int presetMinutes = (int.Parse(time[0])*60)+int.Parse(time[1]);
					// A preset at 00:00 is treated as 1440, the end of today, instead of a time
					// already passed.
					if(presetMinutes==0){presetMinutes = 1440;}
					// Example: "18:30" gives 1110 minutes; at 17:00 (1020) that leaves 90, a wait
					// of 5400 seconds. Times already past are not scheduled.
					double minutesLeft = (presetMinutes - now.TimeOfDay.TotalMinutes);
					if(minutesLeft>0)
					{

						StartCoroutine(startPreset(minutesLeft,int.Parse(presetFields[3]),addPresetScheduleData[k]));
						Debug.Log(System.Math.Abs(minutesLeft));
						Debug.Log(presetFields[0]);
					}
					
				 
				}
				
			}
		}
		
	}

	/// <summary>
	/// The delay arrives in minutes and is converted to seconds. When it ends, the preset is
	/// applied and the schedule button is shown with the schedule's dates.
	/// </summary>
	IEnumerator startPreset(double time,int presetIndex,DefineScheduleInfo dt){
		yield return new WaitForSeconds((float)time*60f);
		intializePresetGrp(presetIndex);
		Debug.Log(dt.startDate+"***"+dt.EndDate);
		showFastForwordBtn(dt);
	}

	void showFastForwordBtn(DefineScheduleInfo dt){
		startTimeTxt.GetComponent<UILabel>().text = dt.startDate;
		endTimeTxt.GetComponent<UILabel>().text = dt.EndDate;
		scheduleBtn.SetActive(true);
	}
	/// <summary>
	/// The countdown is kept only in the label text, parsed each second. "10" becomes "09", then
	/// "08" down to "00", which ends the loop after ten seconds. Then the schedule controls are
	/// hidden and every light is switched off.
	/// </summary>
	IEnumerator startFastForwordTimer(){
		timerTxt.SetActive(true);
		timerTxt.GetComponent<UILabel>().text = string.Empty + 10;
		while(int.Parse(timerTxt.GetComponent<UILabel>().text)>0){
			yield return new WaitForSeconds(1.0f);
			if(int.Parse(timerTxt.GetComponent<UILabel>().text)>10){
				timerTxt.GetComponent<UILabel>().text = string.Empty + (int.Parse(timerTxt.GetComponent<UILabel>().text)-1);
			}else{
				timerTxt.GetComponent<UILabel>().text = "0" + (int.Parse(timerTxt.GetComponent<UILabel>().text)-1);
			}
			
 		}
		timerTxt.GetComponent<UILabel>().text = string.Empty;
		scheduleBtn.SetActive(false);
		schedulePnl.SetActive(false);
		timerTxt.SetActive(false);
		allLightOff();
		
	}
	public GameObject activePanel
	{
		get{return currentActiveScreen;}
		// Each assignment shifts the old panel into lastActivePanel, so assigning the same panel
		// twice makes both equal.
		set{
			lastActivePanel = currentActiveScreen;
			currentActiveScreen = value;
			sendButtonUpdate();
		}
	}

	public GameObject lastActivePanel
	{
		get{return lastActiveScreen;}
		set{lastActiveScreen = value;}
	}

	/// <summary>
	/// Only the password screen is notified, and it is told the name of the screen it came from.
	/// </summary>
	void sendButtonUpdate(){

		switch(activePanel.name)
		{
		case "Password_Screen":
			storeData["Password_Screen"].activeObj.GetComponent<passwrd_screen>().updateScreenData(lastActivePanel.name);
			break;
		}
	}
	
	/// <summary>
	/// Scales every light in the group by the percentage: a default of 2.0 at 50 gives 1.0. An
	/// index whose object has no group, such as the last entry of lights, is ignored.
	/// </summary>
	public void onAreaLight(int lightGrpno,int lightGrpPer){
		
		string lightGrpName = lights[lightGrpno].name;

		if(lightGrpData.ContainsKey(lightGrpName)){

			List<LightValue> lightGroupObj = lightGrpData[lightGrpName];

			for(int i = 0; i < lightGroupObj.Count ; i++){
				lightGroupObj[i].light.intensity = lightGroupObj[i].defaultIntensity*(lightGrpPer*1.0f/100.0f);
			}
			
			lightGroupObj[0].light.gameObject.transform.parent.gameObject.SetActive(true);

		}


	}
	/// <summary>
	/// Builds six 11-value presets. Areas 0-2 come from Part1 and areas 3-5 from Part2, both at
	/// offset 3p for preset p. Areas 6-7 come from Part3 at offset 2p. Areas 8-10 are Part4 toggles
	/// at 3p, where "1" becomes "100" and anything else "0". For example, stocking (p = 1) reads
	/// Part1[3..5] and Part3[2..3].
	/// </summary>
	public void intializePresetGrp(int index){

		closed = new string[11];
		stocking = new string[11];
		trading = new string[11];
		New_Preset1 = new string[11];
		New_Preset2 = new string[11];
		New_Preset3 = new string[11];

		string[] Define_Preset_Closed_Part1 =  PlayerPrefs.GetString("Define_Preset_Closed_Part1_EditTextBoxes").Split('|');
		string[] Define_Preset_Closed_Part2 =  PlayerPrefs.GetString("Define_Preset_Closed_Part2_EditTextBoxes").Split('|');
		string[] Define_Preset_Closed_Part3 =  PlayerPrefs.GetString("Define_Preset_Closed_Part3_EditTextBoxes").Split('|');
		string[] Define_Preset_Closed_Part4 =  PlayerPrefs.GetString("Define_Preset_Closed_Part4_ToggleBtns").Split('|');
		
		closed[0] = Define_Preset_Closed_Part1[0];
		closed[1] = Define_Preset_Closed_Part1[1];
		closed[2] = Define_Preset_Closed_Part1[2];
		closed[3] = Define_Preset_Closed_Part2[0];
		closed[4] = Define_Preset_Closed_Part2[1];
		closed[5] = Define_Preset_Closed_Part2[2];
		closed[6] = Define_Preset_Closed_Part3[0];
		closed[7] = Define_Preset_Closed_Part3[1];
		
		if(Define_Preset_Closed_Part4[0] == "1"){closed[8] = "100";}else{closed[8] = "0";}
		if(Define_Preset_Closed_Part4[1] == "1"){closed[9] = "100";}else{closed[9] = "0";}
		if(Define_Preset_Closed_Part4[2] == "1"){closed[10] = "100";}else{closed[10] = "0";}
		
		stocking[0] = Define_Preset_Closed_Part1[3];
		stocking[1] = Define_Preset_Closed_Part1[4];
		stocking[2] = Define_Preset_Closed_Part1[5];
		stocking[3] = Define_Preset_Closed_Part2[3];
		stocking[4] = Define_Preset_Closed_Part2[4];
		stocking[5] = Define_Preset_Closed_Part2[5];
		stocking[6] = Define_Preset_Closed_Part3[2];
		stocking[7] = Define_Preset_Closed_Part3[3];
		
		if(Define_Preset_Closed_Part4[3] == "1"){stocking[8] = "100";}else{stocking[8]="0";}
		if(Define_Preset_Closed_Part4[4] == "1"){stocking[9] = "100";}else{stocking[9]="0";}
		if(Define_Preset_Closed_Part4[5] == "1"){stocking[10] = "100";}else{stocking[10]="0";}
		

		trading[0] = Define_Preset_Closed_Part1[6];
		trading[1] = Define_Preset_Closed_Part1[7];
		trading[2] = Define_Preset_Closed_Part1[8];
		trading[3] = Define_Preset_Closed_Part2[6];
		trading[4] = Define_Preset_Closed_Part2[7];
		trading[5] = Define_Preset_Closed_Part2[8];
		trading[6] = Define_Preset_Closed_Part3[4];
		trading[7] = Define_Preset_Closed_Part3[5];
		if(Define_Preset_Closed_Part4[6] == "1"){trading[8] = "100";}else{trading[8] = "0";}
		if(Define_Preset_Closed_Part4[7] == "1"){trading[9] = "100";}else{trading[9] = "0";}
		if(Define_Preset_Closed_Part4[8] == "1"){trading[10] = "100";}else{trading[10] = "0";}

		New_Preset1[0] = Define_Preset_Closed_Part1[9];
		New_Preset1[1] = Define_Preset_Closed_Part1[10];
		New_Preset1[2] = Define_Preset_Closed_Part1[11];
		New_Preset1[3] = Define_Preset_Closed_Part2[9];
		New_Preset1[4] = Define_Preset_Closed_Part2[10];
		New_Preset1[5] = Define_Preset_Closed_Part2[11];
		New_Preset1[6] = Define_Preset_Closed_Part3[6];
		New_Preset1[7] = Define_Preset_Closed_Part3[7];
		
		if(Define_Preset_Closed_Part4[9] == "1"){New_Preset1[8] = "100";}else{New_Preset1[8] = "0";}
		if(Define_Preset_Closed_Part4[10] == "1"){New_Preset1[9] = "100";}else{New_Preset1[9] = "0";}
		if(Define_Preset_Closed_Part4[11] == "1"){New_Preset1[10] = "100";}else{New_Preset1[10] = "0";}
		
		New_Preset2[0] = Define_Preset_Closed_Part1[12];
		New_Preset2[1] = Define_Preset_Closed_Part1[13];
		New_Preset2[2] = Define_Preset_Closed_Part1[14];
		New_Preset2[3] = Define_Preset_Closed_Part2[12];
		New_Preset2[4] = Define_Preset_Closed_Part2[13];
		New_Preset2[5] = Define_Preset_Closed_Part2[14];
		New_Preset2[6] = Define_Preset_Closed_Part3[8];
		New_Preset2[7] = Define_Preset_Closed_Part3[9];
		
		if(Define_Preset_Closed_Part4[12] == "1"){New_Preset2[8] = "100";}else{New_Preset2[8] = "0";}
		if(Define_Preset_Closed_Part4[13] == "1"){New_Preset2[9] = "100";}else{New_Preset2[9] = "0";}
		if(Define_Preset_Closed_Part4[14] == "1"){New_Preset2[10] = "100";}else{New_Preset2[10] = "0";}
		
		New_Preset3[0] = Define_Preset_Closed_Part1[15];
		New_Preset3[1] = Define_Preset_Closed_Part1[16];
		New_Preset3[2] = Define_Preset_Closed_Part1[17];
		New_Preset3[3] = Define_Preset_Closed_Part2[15];
		New_Preset3[4] = Define_Preset_Closed_Part2[16];
		New_Preset3[5] = Define_Preset_Closed_Part2[17];
		New_Preset3[6] = Define_Preset_Closed_Part3[10];
		New_Preset3[7] = Define_Preset_Closed_Part3[11];
		
		if(Define_Preset_Closed_Part4[15] == "1"){New_Preset3[8] = "100";}else{New_Preset3[8] = "0";}
		if(Define_Preset_Closed_Part4[16] == "1"){New_Preset3[9] = "100";}else{New_Preset3[9] = "0";}
		if(Define_Preset_Closed_Part4[17] == "1"){New_Preset3[10] = "100";}else{New_Preset3[10] = "0";}

		// 1-3 and 5-7 apply a stored preset, 4 sets all lights to full, 8 switches all off, and
		// any other index only rebuilds the arrays.
		switch(index){
		case 1:
			updateAllAreaPresetLight(closed);
			for(int i = 0; i < closed.Length ; i++){
				Debug.Log(string.Empty+closed[i]);
			}
			break;
		case 2:
			updateAllAreaPresetLight(stocking);
			
			for(int i = 0; i < stocking.Length ; i++){
				Debug.Log(string.Empty+stocking[i]);
			}
			break;
		case 3:
			updateAllAreaPresetLight(trading);
			for(int i = 0; i < trading.Length ; i++){
			}
			
			break;
		case 4:
			allLightOn();
			break;
		case 5:
			updateAllAreaPresetLight(New_Preset1);
			for(int i = 0; i < New_Preset1.Length ; i++){
				Debug.Log(string.Empty+New_Preset1[i]);	
			}
			break;
		case 6:
			updateAllAreaPresetLight(New_Preset2);
			for(int i = 0; i < New_Preset2.Length ; i++){
				Debug.Log(string.Empty+New_Preset2[i]);	
			}
			break;
		case 7:
			updateAllAreaPresetLight(New_Preset3);
			for(int i = 0; i < New_Preset3.Length ; i++){
				Debug.Log(string.Empty+New_Preset3[i]);	
			}
			break;
		case 8:
			allLightOff();
			break;
		}
	}

	/// <summary>
	/// Restores each light to its recorded default intensity and activates the group.
	/// </summary>
	public void allLightOn(){
		foreach(string key in lightGrpData.Keys){
			List<LightValue> lightGroupObj = lightGrpData[key];
			
			for(int i = 0; i < lightGroupObj.Count ; i++){
				lightGroupObj[i].light.intensity = lightGroupObj[i].defaultIntensity*(1.0f);
			}
			
			lightGroupObj[0].light.gameObject.transform.parent.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Sets intensity to zero but leaves the groups active rather than hiding them.
	/// </summary>
	public void allLightOff(){
		foreach(string key in lightGrpData.Keys){
			List<LightValue> lightGroupObj = lightGrpData[key];
			
			for(int i = 0; i < lightGroupObj.Count ; i++){
				lightGroupObj[i].light.intensity = 0.0f;
			}
			
			lightGroupObj[0].light.gameObject.transform.parent.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// lightInfo needs one percentage per group, at least 11 here. All lights in a group share the
	/// same value, and a value that is not an integer makes int.Parse throw.
	/// </summary>
	void updateAllAreaPresetLight(string[] lightInfo){

		int index = 0;
		changeAmbientIntensity = true;
		foreach(string key in lightGrpData.Keys){
			List<LightValue> lightGroupObj = lightGrpData[key];
			
			for(int i = 0; i < lightGroupObj.Count ; i++){
				
				lightGroupObj[i].light.intensity = lightGroupObj[i].defaultIntensity * (int.Parse(lightInfo[index])*1.0f/100.0f);
				Debug.Log("lightInfo[index] " + (lightInfo[index]));	
				if(int.Parse(lightInfo[index])<100){
					changeAmbientIntensity = false;
				}
			}
			
			lightGroupObj[0].light.gameObject.transform.parent.gameObject.SetActive(true);
			index++;
		}
				
	}

	/// <summary>
	/// Area labels 0-10 follow the same area order as the preset arrays; the last three come from
	/// the Part4 names.
	/// </summary>
	void updateAreasLabels(){
		string[] Define_Preset_Closed_Part1 =  PlayerPrefs.GetString("Define_Preset_Closed_Part1").Split('|');
		string[] Define_Preset_Closed_Part2 =  PlayerPrefs.GetString("Define_Preset_Closed_Part2").Split('|');
		string[] Define_Preset_Closed_Part3 =  PlayerPrefs.GetString("Define_Preset_Closed_Part3").Split('|');
		string[] Define_Preset_Closed_Part4 =  PlayerPrefs.GetString("Define_Preset_Closed_Part4").Split('|');

		areas[0].text = Define_Preset_Closed_Part1[0];
		areas[1].text = Define_Preset_Closed_Part1[1];
		areas[2].text = Define_Preset_Closed_Part1[2];
		areas[3].text = Define_Preset_Closed_Part2[0];
		areas[4].text = Define_Preset_Closed_Part2[1];
		areas[5].text = Define_Preset_Closed_Part2[2];
		areas[6].text = Define_Preset_Closed_Part3[0];
		areas[7].text = Define_Preset_Closed_Part3[1];
		areas[8].text = Define_Preset_Closed_Part4[0];
		areas[9].text = Define_Preset_Closed_Part4[1];
		areas[10].text = Define_Preset_Closed_Part4[2];
	}

	/// <summary>
	/// Starts a fade on whichever group testGroup currently points to.
	/// </summary>
	public void OnLightsAreaWise()
	{
		testStopped = false;
		StartCoroutine(lightAnim(testGroup));
	}
	/// <summary>
	/// Resetting testGroup to 0 makes the next test start again from the first group.
	/// </summary>
	public void offLightsAreaWse(){
		testStopped = true;
		testGroup = 0;
	}
	/// <summary>
	/// Moves 20 percent per second, so each group takes about 5 s up and 5 s down. Afterwards the
	/// coroutine starts itself for the next group until it passes the last grouped index. When
	/// stopped, it turns every light off.
	/// </summary>
	IEnumerator lightAnim(int grpNo){
		Debug.Log("Calls test seq. coroutine..");
		float percentage = 0;
		while(percentage < 100.0f)
		{
			if(testStopped){
				break;
			}
			percentage +=(20)*Time.deltaTime;
			onAreaLight(grpNo,(int)percentage);
			yield return null;
		}
		
		while(percentage > 0.0f)
		{
			if(testStopped){
				break;
			}
			percentage -=(20)*Time.deltaTime;
			onAreaLight(grpNo,(int)percentage);
			yield return null;
		}
		if(!testStopped) testGroup++;
		if(testGroup < lights.Length-1 && !testStopped)
		{
			OnLightsAreaWise();
		}
		
		if(testStopped){
			allLightOff();
		}
	}

	/// <summary>
	/// Wipes every PlayerPrefs key, so the next Start finds the guard key missing and writes the
	/// defaults again.
	/// </summary>
	public void restore(){
		PlayerPrefs.DeleteAll();
	}
	
}
