/*
 * Builds the touch panel of scene 1. Build makes the shared SmartLocTutorial first, then one root
 * per screen through Screen<T>, which adds the screen's script; each screen method then fills that
 * script's fields with children made by small helpers. Button arrays are chained with Concat, so
 * an element's index is fixed by the order of the calls. PresetList keeps the list screen in a
 * static field that BuildPresetEditor later hands to PresetEditor, so Build must run first, and
 * Shop.Build must run before BuildPresetEditor, whose editor takes Shop's area arrays.
 * RegisterPrefabs only defines the two row prefabs.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// The touch panel of scene 1 as the Unity scene held it: the 23 screens, each a root named as
/// MainUI.Start finds it (paths such as "Define_Schedule_Screen/Add_Profile_Objects/..." resolve
/// from a root), with its script and every inspector value; and the row prefabs that
/// Define_Schedule and add_new_preset instantiate. Arrays follow the order the scripts index.
/// </summary>
public static class Screens
{
	/// <summary>
	/// The one SmartLocTutorial every screen's smartLoc points at.
	/// </summary>
	public static SmartLocTutorial smartLoc;
	/// <summary>
	/// Sprite name that every radio button is created with, before any script selects one.
	/// </summary>
	const string Off = "Language_Select_Button_Deactive01";
	/// <summary>
	/// Monday first. CheckBoxes and Overview's weekday labels follow this order, so index 0 is
	/// Monday and index 6 is Sunday.
	/// </summary>
	static readonly string[] days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };

	public static void RegisterPrefabs()
	{
		// Define_Schedule: child 0 delete (last row only), 1 settings, 3 the name; all report clicks.
		GameObject p = Engine.Prefab("add_profile_obj");
		// Children are made in this order, so the row background sprite is child 2, between the
		// settings button and the name.
		B("Btn_delete", p); LB("Btn_Profile_Settings", p); R("Row_Background", p, "row_bg"); LB("New_Profile_sprite", p);
		// add_new_preset: child 0 delete, 1 edit, 2 the preset name, 3 its time.
		p = Engine.Prefab("add_preset_obj");
		p.tag = "add_preset";
		B("Btn_delete", p); LB("Btn_Edit", p); LB("Preset_Name", p); LB("Preset_Time", p);
	}

	public static void Build()
	{
		// Made before any screen, because every screen method copies this reference into its
		// script; a screen built earlier would hold null.
		smartLoc = Go("Localization").AddComponent<SmartLocTutorial>();
		// Roots are created in this order, which is also the order their scripts start in. The
		// list screen is kept in the field list for BuildPresetEditor.
		Splash(); Home(); AdvancedUser(); Flag(); Schedule(); ProfileSetting(); Monthly(); EditDayDate(); AddNewPreset();
		PresetOverride(); Test(); StopTesting(); DefineTimeDate(); list = PresetList(); Help();
		// The classes written for this port, last.
		Password(); PresetClick(); Overview(); Weekly(); Profile(); TimeDate2();
	}

	// ---- helpers: an object, a label, a button, a labelled button, a sprite button ----
	static GameObject Go(string name, GameObject parent = null)
	{
		// Unlike Shop.Go, this does not record the object in Shop's name table, so screen objects
		// can't be fetched with Shop.O.
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		return g;
	}
	static UILabel Lbl(string name, GameObject parent, string text = "")
	{
		UILabel l = Go(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}
	/// <summary>
	/// B adds no component. LB adds a child UILabel named "Label", which L then finds with
	/// GetComponentInChildren.
	/// </summary>
	static GameObject B(string name, GameObject parent) { return Go(name, parent); }
	static GameObject LB(string name, GameObject parent) { GameObject g = Go(name, parent); Lbl("Label", g); return g; }
	static GameObject R(string name, GameObject parent, string sprite) { GameObject g = Go(name, parent); g.AddComponent<UISprite>().spriteName = sprite; return g; }
	/// <summary>
	/// Keeps the order of names, so the returned array matches the order the scripts index.
	/// </summary>
	static GameObject[] LBs(GameObject parent, params string[] names) { return names.Select(n => LB(n, parent)).ToArray(); }
	static UILabel L(GameObject button) { return button.GetComponentInChildren<UILabel>(); }
	/// <summary>
	/// The screen object has no parent, so each screen is a scene root reachable by its name alone.
	/// </summary>
	static T Screen<T>(string name, out GameObject g) where T : MonoBehaviour { g = Go(name); return g.AddComponent<T>(); }
	/// <summary>
	/// Up comes first, then Down. In the schedule and preset screens these become btns[3] and
	/// btns[4].
	/// </summary>
	static GameObject[] Arrows(GameObject parent) { return new[] { R("Btn_Up", parent, "arrow_up"), R("Btn_Down", parent, "arrow_down") }; }
	/// <summary>
	/// Each check box is named "Checkbox_" plus the day, which is why callers strip the first 9
	/// characters to get the day back.
	/// </summary>
	static GameObject[] CheckBoxes(GameObject parent) { return days.Select(d => R("Checkbox_" + d, parent, "check_deacti")).ToArray(); }

	// ---- screens ----
	static void Splash()
	{
		splash_screen s = Screen<splash_screen>("Splash_Screen", out GameObject g);
		// The texture component gets no mainTexture, so Host's show prints it as "texture none".
		s.main = Go("SplashScreen_Texture", g);
		s.main.AddComponent<UITexture>();
		s.smartLoc = smartLoc;
	}

	static void Home()
	{
		Main_Screen s = Screen<Main_Screen>("Main_Screen", out GameObject g);
		// main is the screen root itself, not a child.
		s.main = g; s.smartLoc = smartLoc;
		s.time_hr = Lbl("time_hr", g); s.lbl_colun = Lbl("lbl_colun", g, ":"); s.time_min = Lbl("time_min", g);
		// The colon label also carries SecondBlink.
		s.lbl_colun.gameObject.AddComponent<SecondBlink>();
		s.date_day = Lbl("date_day", g); s.date_mnth = Lbl("date_mnth", g); s.date_CurrentDate = Lbl("date_CurrentDate", g);
		s.lbl_currentPreset = Lbl("lbl_currentPreset", g);
	}

	static void AdvancedUser()
	{
		adv_user_screen s = Screen<adv_user_screen>("Advanced_User_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_advUser = Lbl("lbl_advUser", g);
		// Seven labelled buttons at indices 0 to 6, then the flag sprite at 7. The flag has no
		// UILabel, which is why only the first seven are passed to L.
		s.Adv_User_Btns = LBs(g, "Btn_Define_Schedule", "Btn_Preset_Manual", "Btn_Test", "Btn_Time_Date", "Btn_Define_Preset", "Btn_Help", "Btn_LogOut")
			.Concat(new[] { R("Btn_Flag", g, "Language_Select_Flag_07") }).ToArray();
		UILabel[] l = s.Adv_User_Btns.Take(7).Select(L).ToArray();
		s.lbl_defineSchedule = l[0]; s.lbl_presetMan = l[1]; s.lbl_test = l[2]; s.lbl_defineeTimeDate = l[3];
		s.lbl_definePreset = l[4]; s.lbl_help = l[5]; s.lbl_logOut = l[6];
	}

	static void Flag()
	{
		flag_screen s = Screen<flag_screen>("Flag_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_selectlang = Lbl("lbl_selectlang", g);
		// Radios 0 to 11 in this order of languages, Save at 12 and back at 13.
		s.btns = new[] { "Dansk", "Deutsch", "English", "Espanol", "Norsk", "Netherlands", "Italiano", "Francais", "Polski", "Roman", "Suomi", "Svenska" }
			.Select(n => R("Radio_" + n, g, Off)).Concat(LBs(g, "Btn_Save", "Btn_back")).ToArray();
		s.lbl_save = L(s.btns[12]); s.lbl_back = L(s.btns[13]);
	}

	static void Schedule()
	{
		Define_Schedule s = Screen<Define_Schedule>("Define_Schedule_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_dayProfles = Lbl("lbl_dayProfles", g); s.lbl_nameProfile = Lbl("lbl_nameProfile", g);
		// Two empty nested objects, so that Add_Profile_Objects/Add_Profile_Prefabs exists under
		// the root.
		Go("Add_Profile_Prefabs", Go("Add_Profile_Objects", g));
		// Indices: 0 Back, 1 Save, 2 Add, 3 Up, 4 Down.
		s.btns = LBs(g, "Btn_Back", "Btn_Save", "Btn_Add_New_Profile").Concat(Arrows(g)).ToArray();
		s.lbl_back = L(s.btns[0]); s.lbl_save = L(s.btns[1]); s.lbl_addProfle = L(s.btns[2]);
		s.btns[2].transform.localPosition = new Vector3(-570, 30, 0);
		// Both arrows start hidden.
		s.btns[3].SetActive(false); s.btns[4].SetActive(false);
	}

	static void ProfileSetting()
	{
		Profile_Setting_Screen s = Screen<Profile_Setting_Screen>("Profile_Setting_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_title_profileName = Lbl("lbl_title_profileName", g); s.lbl_selRecType = Lbl("lbl_selRecType", g);
		// Indices 0 to 2 are the recurrence radios, 3 is Next and 4 is Back. Each radio's caption
		// is a child label added next.
		s.btns = new[] { R("Radio_Weekly", g, Off), R("Radio_Monthly", g, Off), R("Radio_Yearly", g, Off), LB("Btn_Next", g), LB("Btn_Back", g) };
		s.lbl_weekRec = Lbl("lbl_weekRec", s.btns[0]); s.lbl_mnthRecur = Lbl("lbl_mnthRecur", s.btns[1]); s.lbl_yrRecur = Lbl("lbl_yrRecur", s.btns[2]);
		s.lbl_next = L(s.btns[3]); s.lbl_back = L(s.btns[4]);
	}

	static void Monthly()
	{
		Mnthly_Yearrly_Recurrence s = Screen<Mnthly_Yearrly_Recurrence>("Monthly_Recurrence_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_title1st = Lbl("lbl_title1st", g); s.lbl_title2nd = Lbl("lbl_title2nd", g);
		// Six labelled buttons at 0 to 5, then Radio_Day at 6 and Radio_Every at 7, which receive
		// lbl_day and lbl_every as children.
		s.btns = LBs(g, "Year_Month1", "Year_Month2", "Btn_Next", "Btn_Back", "EditTextBox_Day", "Btn_Number")
			.Concat(new[] { R("Radio_Day", g, Off), R("Radio_Every", g, Off) }).ToArray();
		s.lbl_next = L(s.btns[2]); s.lbl_back = L(s.btns[3]);
		s.lbl_day = Lbl("lbl_day", s.btns[6]); s.lbl_every = Lbl("lbl_every", s.btns[7]);
		s.lbl_mnth1 = Lbl("lbl_mnth1", g); s.lbl_mnth2 = Lbl("lbl_mnth2", g);
		s.CheckBoxes = CheckBoxes(g);
		// For example, "Checkbox_Monday".Substring(9) gives "Monday", which becomes the label
		// "lbl_monday".
		UILabel[] d = s.CheckBoxes.Select(c => Lbl("lbl_" + c.name.Substring(9).ToLower(), c)).ToArray();
		s.lbl_monday = d[0]; s.lbl_tuesday = d[1]; s.lbl_wednesday = d[2]; s.lbl_thursday = d[3]; s.lbl_friday = d[4]; s.lbl_saturday = d[5]; s.lbl_sunday = d[6];
	}

	static void EditDayDate()
	{
		Edit_Day_Date s = Screen<Edit_Day_Date>("Edit_Day_Date_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_Upr_Date = Lbl("lbl_Upr_Date", g); s.lbl_setDate = Lbl("lbl_setDate", g);
		s.lbl_Uppr_hrs_mins = Lbl("lbl_Uppr_hrs_mins", g);
		s.date_day = Lbl("date_day", g); s.lbl_col1 = Lbl("lbl_col1", g); s.date_mnth = Lbl("date_mnth", g); s.lbl_col2 = Lbl("lbl_col2", g); s.date_year = Lbl("date_year", g);
		s.yr_mnth_day_hr = Lbl("yr_mnth_day_hr", g); s.lbl_colun = Lbl("lbl_colun", g); s.lbl_min = Lbl("lbl_min", g);
		s.lbl_Lwr_hrs_mins = Lbl("lbl_Lwr_hrs_mins", g);
		// All five buttons carry labels. Indices: 0 Back, 1 Next, 2 Save, 3 Up, 4 Down.
		s.btns = LBs(g, "Btn_Back", "Btn_Next", "Btn_Save", "Btn_Up", "Btn_Down");
		// Design-time texts; the script sets Back and Save only for the day-of-month picker.
		L(s.btns[0]).text = "Back"; L(s.btns[2]).text = "Save";
	}

	static void AddNewPreset()
	{
		add_new_preset s = Screen<add_new_preset>("Add_New_Preset_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_profile = Lbl("lbl_profile", g); s.lbl_title = Lbl("lbl_title", g); s.lbl_configure = Lbl("lbl_configure", g);
		Go("Add_Preset_Prefabs", Go("Add_Preset_Objects", g));
		s.btns = LBs(g, "Btn_Back", "Btn_Save", "Btn_Add_New_Preset").Concat(Arrows(g)).ToArray();
		s.lbl_back = L(s.btns[0]); s.lbl_save = L(s.btns[1]);
		s.btns[2].transform.localPosition = new Vector3(-570, 30, 0);
		s.btns[3].SetActive(false); s.btns[4].SetActive(false);
	}

	static void PresetOverride()
	{
		Preset_man_override s = Screen<Preset_man_override>("Preset_man_override_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_presetManual = Lbl("lbl_presetManual", g); s.lbl_selectPreset = Lbl("lbl_selectPreset", g);
		// Eight preset buttons, whose names hold spaces. Host takes the whole rest of the line as
		// PATH, so "click btn_All lights_ON" still finds them. Back is kept out of this array.
		s.btns = LBs(g, "btn_closed", "btn_stocking", "btn_trading", "btn_All lights_ON", "btn_New_Preset1", "btn_New_Preset2", "btn_New_Preset3", "btn_All lights_OFF");
		GameObject back = LB("Btn_Back", g);
		s.lbl_back = L(back);
		// The handler ignores the clicked object and calls backBtnClick. Host's click reaches it
		// through this listener's onClick.
		UIEventListener.Get(back).onClick += o => s.backBtnClick();
	}

	static void Test()
	{
		test_screen s = Screen<test_screen>("Test_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g);
		// Two pages under the root; each field and its local variable hold the same object.
		GameObject a = s.Test_Screen1 = Go("Test_Screen1", g), b = s.Test_Screen2 = Go("Test_Screen2", g);
		s.lbl_selecttest = Lbl("lbl_selecttest", a); s.lbl_starttest = Lbl("lbl_starttest", a); s.lbl_alllightsTon = Lbl("lbl_alllightsTon", a);
		s.lbl_alllightsToff = Lbl("lbl_alllightsToff", a); s.lbl_dynettesting = Lbl("lbl_dynettesting", a);
		s.lbl_resDefault = Lbl("lbl_resDefault", b); s.lbl_reset = Lbl("lbl_reset", b);
		// Indices 0 to 4 sit on page 1, with Down at 4. Indices 5 to 7 sit on page 2, with Up at
		// 7. Btn_back at 8 is on the root, so it shows on both pages.
		s.btns = LBs(a, "btn_Test_sequence", "btn_All_lights_ON", "btn_All_lights_OFF", "btn_Test_Dynet", "Btn_Down")
			.Concat(LBs(b, "btn_restoredefault", "btn_RestorePresets", "Btn_Up")).Concat(LBs(g, "Btn_back")).ToArray();
		// The screen starts on page 1.
		b.SetActive(false);
	}

	static void StopTesting()
	{
		stop_testing_screen s = Screen<stop_testing_screen>("Stop_Testing_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_check_updates = Lbl("lbl_check_updates", g);
		// testing_content and restore_content are both left active here.
		GameObject t = s.testing_content = Go("testing_content", g);
		s.lbl_heading = Lbl("lbl_heading", t);
		s.text_stop_testing = Go("text_stop_testing", t); s.lbl_stopTesting = Lbl("lbl_stopTesting", s.text_stop_testing);
		s.text_test_dynet = Go("text_test_dynet", t); s.lbl_dynet = Lbl("lbl_dynet", s.text_test_dynet);
		s.btn_stopTesting = LB("Btn_stop_Testing", t);
		GameObject r = s.restore_content = Go("restore_content", g);
		s.lbl_restoreheading = Lbl("lbl_restoreheading", r); s.lbl_restoretxt1 = Lbl("lbl_restoretxt1", r); s.lbl_restoretxt2 = Lbl("lbl_restoretxt2", r);
		s.btn_restore = LB("Btn_restore", r);
		s.btn_Back = LB("Btn_back", g);
		// Restore and Back are wired as listeners here, not through a btns array.
		UIEventListener.Get(s.btn_restore).onClick += o => s.restore_default_click();
		UIEventListener.Get(s.btn_Back).onClick += o => s.back_click();
	}

	static void DefineTimeDate()
	{
		Define_Time_Date s = Screen<Define_Time_Date>("Define_Time_Date_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_selTimeZone = Lbl("lbl_selTimeZone", g);
		// Indices 0 to 2 are the time-zone radios, 3 is Next and 4 is back.
		s.btns = new[] { R("Radio_Dublin", g, Off), R("Radio_Amsterdam", g, Off), R("Radio_Helsinki", g, Off), LB("Btn_Next", g), LB("Btn_back", g) };
	}

	/// <summary>
	/// Set in Build and read in BuildPresetEditor. If BuildPresetEditor runs first, PresetEditor
	/// dereferences null at list.lbl_heading_preset.
	/// </summary>
	static define_preset_screen list;

	/// <summary>
	/// Define_Preset_Closed, built after "code": its Start reads the area names that MainUI.Start seeds
	/// on a first run, so it must start after MainUI, which hides it until it is first shown.
	/// </summary>
	public static void BuildPresetEditor() { PresetEditor(list); }

	static define_preset_screen PresetList()
	{
		define_preset_screen s = Screen<define_preset_screen>("Define_Preset_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_select_preset = Lbl("lbl_select_preset", g); s.lbl_password_title = Lbl("lbl_password_title", g);
		GameObject a = s.part1 = Go("part1", g), b = s.part2 = Go("part2", g);
		s.lbl_closed = Lbl("lbl_closed", a); s.lbl_stocking = Lbl("lbl_stocking", a); s.lbl_trading = Lbl("lbl_trading", a);
		// Indices: 0 to 2 are Edit1 to Edit3 and 3 is Down, all on part1. 4 is Up on part2 and 5
		// is back on the root. 6 to 8 are Edit4 to Edit6 and 9 to 11 are the three edit boxes, all
		// on part2.
		s.btns = LBs(a, "btn_Edit1", "btn_Edit2", "btn_Edit3", "Btn_Down").Concat(LBs(b, "Btn_Up")).Concat(LBs(g, "Btn_back"))
			.Concat(LBs(b, "btn_Edit4", "btn_Edit5", "btn_Edit6", "EditBox_New Preset1", "EditBox_New Preset2", "EditBox_New Preset3")).ToArray();
		b.SetActive(false);
		return s;
	}

	static void PresetEditor(define_preset_screen list)
	{
		define_preset_closed s = Screen<define_preset_closed>("Define_Preset_Closed", out GameObject g);
		// Made under the editor's root but stored on the list screen, so that script sets the
		// editor's heading.
		list.lbl_heading_preset = Lbl("lbl_heading_preset", g);
		s.lbl_output_group = Lbl("lbl_output_group", g, "Output group of luminaires - 1/4");
		// The same array instances that Shop.BuildCode gives MainUI, so both scripts see one set
		// of areas and highlights. Shop.Build must have filled them.
		s.areas = Shop.areas; s.area_highlight = Shop.highlights;
		// Four pages. In the btns below, indices 0 to 5 are on part1, 6 to 11 on part2, 12 to 15
		// on part3 and 16 to 18 on part4. Then come 19 back, 20 Next (no label), 21 Save (on
		// part4) and 22 to 24 the toggles (on part4).
		GameObject p1 = s.part1 = Go("part1", g), p2 = s.part2 = Go("part2", g), p3 = s.part3 = Go("part3", g), p4 = s.part4 = Go("part4", g);
		// Save stands on page 4 in Next's place: it hides page 4 only and shows Next again.
		s.btns = LBs(p1, "Sales_Area", "Storage", "New_Area1", "Percentage_Box1", "Percentage_Box2", "Percentage_Box3")
			.Concat(LBs(p2, "New_Area2", "New_Area3", "New_Area4", "Percentage_Box4", "Percentage_Box5", "Percentage_Box6"))
			.Concat(LBs(p3, "New_Area5", "New_Area6", "Percentage_Box7", "Percentage_Box8")).Concat(LBs(p4, "New_Area7", "New_Area8", "New_Area9"))
			.Concat(new[] { LB("Btn_back", g), B("Btn_Next", g), LB("Btn_Save", p4) })
			.Concat(new[] { "Toggle_btn1", "Toggle_btn2", "Toggle_btn3" }.Select(n => { GameObject t = R(n, p4, "Off_Button_01"); Lbl("Label", t, "Off"); return t; })).ToArray();
		// Back and Save are translated by SmartLocTutorial, which no other script does for them.
		smartLoc.lbl_back = L(s.btns[19]); smartLoc.lbl_save = L(s.btns[21]);
		// Only part1 shows at first, so Save and the toggles start hidden with part4.
		p2.SetActive(false); p3.SetActive(false); p4.SetActive(false);
	}

	static void Help()
	{
		Help_Screen s = Screen<Help_Screen>("Help_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_help = Lbl("lbl_help", g); s.lbl_helptxt = Lbl("lbl_helptxt", g);
		s.upper_arrow = R("upper_arrow", g, "arrow_up"); s.lower_arrow = R("lower_arrow", g, "arrow_down");
		// Both arrows start at alpha 0.1, which show prints as "alpha 0.1".
		s.upper_arrow.GetComponent<UISprite>().alpha = 0.1f; s.lower_arrow.GetComponent<UISprite>().alpha = 0.1f;
		// Not assigned to any field of the script. It can be reached only by the path
		// "Help_Screen/Scroll Bar".
		Go("Scroll Bar", g).AddComponent<UIScrollBar>();
		s.btn_back = LB("Btn_back", g);
	}

	static void Password()
	{
		// Error_Screen has no script; its Back is handled by the keypad.
		GameObject e = Go("Error_Screen");
		// Error_Screen is a root built before Password_Screen, with only this label and the Back
		// button below.
		Lbl("lbl_error", e, "0 - 100 %");
		passwrd_screen s = Screen<passwrd_screen>("Password_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		// The error screen's Back is stored on the keypad script, which handles it.
		s.errorBackBtn = B("Btn_Back", e);
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_input = Lbl("lbl_input", g);
		s.abcKeys = Go("ABC_Keys", g);
		// Range('0', 10) and Range('A', 26) run over character codes. This gives Key_0 to Key_9 at
		// indices 0 to 9 and Key_A to Key_Z at 10 to 35, then Key_Space at 36; the letters and
		// space sit under ABC_Keys. Btn_Delete is at 37, OK at 38 and Back at 39.
		s.btns = Enumerable.Range('0', 10).Select(c => B("Key_" + (char)c, g))
			.Concat(Enumerable.Range('A', 26).Select(c => B("Key_" + (char)c, s.abcKeys))).Concat(new[] { B("Key_Space", s.abcKeys) })
			.Concat(new[] { B("Btn_Delete", g) }).Concat(LBs(g, "Btn_OK", "Btn_Back")).ToArray();
		s.lbl_save = L(s.btns[38]); s.lbl_back = L(s.btns[39]);
	}

	static void PresetClick()
	{
		Preset_Manual_Clck s = Screen<Preset_Manual_Clck>("Preset_manual_Click_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_presetName = Lbl("lbl_presetName", g);
		s.btns = LBs(g, "Btn_Back");
		s.lbl_back = L(s.btns[0]);
	}

	static void Overview()
	{
		Calender s = Screen<Calender>("Schedule_Overview", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_month = Lbl("lbl_month", g);
		s.lbl_weekDays = days.Select(d => Lbl("lbl_" + d.ToLower(), g)).ToArray();
		GameObject grid = Go("Days", g);
		// 42 cells, Day_0 to Day_41, enough for six weeks of seven days.
		s.days = Enumerable.Range(0, 42).Select(i => Lbl("Day_" + i, grid)).ToArray();
		// Made after the cells, so it is the grid's child 42.
		s.todayMark = R("todayMark", grid, "today_mark");
		s.btns = LBs(g, "Btn_Back", "Btn_Next");
		s.lbl_back = L(s.btns[0]); s.lbl_next = L(s.btns[1]);
	}

	static void Weekly()
	{
		weekly_recurrence s = Screen<weekly_recurrence>("Weekly_Recurrence_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_title = Lbl("lbl_title", g);
		s.CheckBoxes = CheckBoxes(g);
		// Same naming as the monthly screen: "Checkbox_Sunday" gives "lbl_sunday".
		s.lbl_weekDays = s.CheckBoxes.Select(c => Lbl("lbl_" + c.name.Substring(9).ToLower(), c)).ToArray();
		s.btns = LBs(g, "Btn_Back", "Btn_Next");
		s.lbl_back = L(s.btns[0]); s.lbl_next = L(s.btns[1]);
	}

	static void Profile()
	{
		profile_screen s = Screen<profile_screen>("Profile_Screen", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_title = Lbl("lbl_title", g);
		// Indices: 0 start date, 1 end date, 2 Back, 3 Next.
		s.btns = LBs(g, "Btn_Start_Date", "Btn_End_Date", "Btn_Back", "Btn_Next");
		s.lbl_startDate = L(s.btns[0]); s.lbl_endDate = L(s.btns[1]); s.lbl_back = L(s.btns[2]); s.lbl_next = L(s.btns[3]);
	}

	static void TimeDate2()
	{
		time_date_screen2 s = Screen<time_date_screen2>("Time_Date_Screen2", out GameObject g);
		s.smartLoc = smartLoc;
		s.lbl_heading = Lbl("lbl_heading", g); s.lbl_date = Lbl("lbl_date", g); s.lbl_time = Lbl("lbl_time", g); s.lbl_timeZone = Lbl("lbl_timeZone", g);
		s.btns = LBs(g, "Btn_Back");
		s.lbl_back = L(s.btns[0]);
	}
}
