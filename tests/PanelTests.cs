/*
 * Tests that drive the app with host commands ("click", "press", "release", "wait") through
 * SceneTest.Do, then read back labels, sprites, light intensities under Shop.lights and saved
 * PlayerPrefs. Each test begins from the fresh launch that SceneTest's constructor makes. Tests
 * that need other saved values write PlayerPrefs and then relaunch with Restart, or with
 * Engine.LoadLevel plus Engine.Frame when they must change the scene between load and first frame.
 * The Flag_Screen key holds the language: 3 with English marked by default, 2 after saving
 * Deutsch, and 8 gives the French headings.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Start-up, log-in, home screen, manual presets, light tests, restore, time zone, language, help and
/// log-out (jobs 1-4, 12-14, 17-19), and the rules they rest on.
/// </summary>
public class PanelTests : SceneTest
{
	/// <summary>
	/// Sprite names a radio button shows when marked and when not; Sprite() reads the first
	/// UISprite under the object.
	/// </summary>
	const string On = "Language_Select_Button_Active01", Off = "Language_Select_Button_Deactive01";

	/// <summary>Restarts the app on the PlayerPrefs as they are (a new launch).</summary>
	static void Restart() { Engine.LoadLevel(1); Engine.Frame(); }

	/// <summary>Intensity of light n of group g (both from 0), whether the group is shown or not.</summary>
	static float I(int g, int n = 0) { return Shop.lights[g].transform.GetChild(n).GetComponent<Light>().intensity; }

	/// <summary>
	/// A fresh launch writes the default language, the three custom preset names and the
	/// closed-preset levels. It also registers 23 screens with only the splash screen active, names
	/// the 11 areas and hides every light group.
	/// </summary>
	[Fact]
	public void StartUp()
	{
		Assert.Equal(3, PlayerPrefs.GetInt("Flag_Screen"));
		Assert.Equal("New Preset 1|New Preset 2|New Preset 3", PlayerPrefs.GetString("Define_Preset_Screen_Part2"));
		// Eighteen values, three for groups 1-3 in each of six preset rows: row 0 (Closed) is 0,
		// row 1 (Stocking) is 50 and the last four rows are 100, matching the levels
		// ManualPresetOverride expects.
		Assert.Equal("0|0|0|50|50|50|100|100|100|100|100|100|100|100|100|100|100|100", PlayerPrefs.GetString("Define_Preset_Closed_Part1_EditTextBoxes"));
		MainUI m = Code<MainUI>();
		Assert.Equal(23, m.getStoreData.Count);
		foreach (string key in m.getStoreData.Keys) Assert.Equal(key == "Splash_Screen", m.getStoreData[key].activeObj.activeSelf);
		string[] names = "Sales Area|Storage|New Area 1|New Area 2|New Area 3|New Area 4|New Area 5|New Area 6|New Area 7|New Area 8|New Area 9".Split('|');
		for (int i = 0; i < 11; i++)
		{
			Assert.Equal(names[i], Find("Shop/Area" + (i + 1)).GetComponent<TextMesh>().text);
			Assert.False(Active("Shop/LightGroup" + (i + 1)));
		}
	}

	[Fact]
	public void Version_ChangeWipesSavedSettingsOnce()
	{
		PlayerPrefs.SetInt("Flag_Screen", 5);
		PlayerPrefs.SetString("Define_Preset_Closed_Part1", "Till|Storage|New Area 1");
		// Same version, so the values written above survive the relaunch, and the area label
		// follows the saved name.
		Restart();
		Assert.Equal(5, PlayerPrefs.GetInt("Flag_Screen"));
		Assert.Equal("Till", Find("Shop/Area1").GetComponent<TextMesh>().text);
		// Settings saved by a build of another version (the scene's targetVersion is 1).
		PlayerPrefs.SetInt("version", 7);
		// The version mismatch resets language and area names to defaults and stores version 1, so
		// the change made after it survives the next relaunch and the wipe happens only once.
		Restart();
		Assert.Equal(1, PlayerPrefs.GetInt("version"));
		Assert.Equal(3, PlayerPrefs.GetInt("Flag_Screen"));
		Assert.Equal("Sales Area", Find("Shop/Area1").GetComponent<TextMesh>().text);
		PlayerPrefs.SetInt("Flag_Screen", 5);
		Restart();
		Assert.Equal(5, PlayerPrefs.GetInt("Flag_Screen"));
	}

	[Fact]
	public void AdminLogIn()
	{
		// French is chosen before the relaunch, so the keypad heading and admin labels below must
		// come out in French.
		PlayerPrefs.SetInt("Flag_Screen", 8);
		Restart();
		Do("click SplashScreen_Texture");
		Assert.Equal("Utilisateur avancé", Text("Password_Screen/lbl_heading"));
		// Two digits work here as well as LogIn's single one; the entry is shown masked, one star
		// a digit.
		Do("click Key_4", "click Key_2");
		Assert.Equal("**", Text("Password_Screen/lbl_input"));
		Do("click Btn_OK");
		Assert.False(Active("Password_Screen"));
		Assert.Equal("Déconnexion", Text("Advanced_User_Screen/Btn_LogOut"));
		Assert.Equal("Language_Select_Flag_02", Sprite("Advanced_User_Screen/Btn_Flag"));
	}

	[Fact]
	public void Keypad_LogInEntryMaskedEmptyOkStays()
	{
		Do("click SplashScreen_Texture", "click Btn_OK");
		Assert.True(Active("Password_Screen"));
		Assert.False(Active("Password_Screen/ABC_Keys"));
		Do("click Key_7", "click Key_0", "click Key_3");
		Assert.Equal("***", Text("Password_Screen/lbl_input"));
		// Four deletes after three digits: the extra delete on an empty entry must not log an
		// error, which Dispose checks, and OK on the empty entry keeps the keypad open.
		Do("click Btn_Delete", "click Btn_Delete", "click Btn_Delete", "click Btn_Delete", "click Btn_OK");
		Assert.Equal("", Text("Password_Screen/lbl_input"));
		Assert.True(Active("Password_Screen"));
		Do("click Btn_Back");
		Assert.True(Active("Main_Screen"));
		// Staff: the entry starts empty again each time the keypad opens, even back from the presets.
		Do("click Main_Screen", "click Key_9", "click Btn_OK", "click Preset_man_override_Screen/Btn_Back");
		Assert.Equal("", Text("Password_Screen/lbl_input"));
		Do("click Btn_OK");
		Assert.True(Active("Password_Screen"));
		Do("click Key_9");
		Assert.Equal("*", Text("Password_Screen/lbl_input"));
	}

	[Fact]
	public void HomeScreenAndStaffLogIn()
	{
		// Set after launch with no Restart, yet the labels below are expected in German.
		PlayerPrefs.SetInt("Flag_Screen", 2);
		// The clock is read before and after the clicks, so a minute or day that turns over
		// between them still matches one of the two values.
		DateTime before = DateTime.Now;
		Do("click SplashScreen_Texture", "click Btn_Back");
		DateTime after = DateTime.Now;
		string[] days = { "Sonntag", "Montag", "Dienstag", "Mittwoch", "Donnerstag", "Freitag", "Samstag" };
		string[] months = { "Januar", "Februar", "März", "April", "Mai", "Juni", "Juli", "August", "September", "Oktober", "November", "Dezember" };
		Assert.Contains(Text("Main_Screen/date_day"), new[] { days[(int)before.DayOfWeek], days[(int)after.DayOfWeek] });
		Assert.Contains(Text("Main_Screen/date_mnth"), new[] { months[before.Month - 1], months[after.Month - 1] });
		Assert.Contains(Text("Main_Screen/date_CurrentDate"), new[] { "" + before.Day, "" + after.Day });
		Assert.Contains(Text("Main_Screen/time_hr") + ":" + Text("Main_Screen/time_min"), new[] { before.ToString("HH:mm"), after.ToString("HH:mm") });
		UILabel colon = Find("Main_Screen/lbl_colun").GetComponent<UILabel>();
		int flips = 0;
		// Counts changes of the colon's enabled state over 60 frames; two or three allow for where
		// in its blink cycle the count starts.
		for (int i = 0; i < 60; i++) { bool shown = colon.enabled; Engine.Frame(); if (shown != colon.enabled) flips++; }
		Assert.InRange(flips, 2, 3);
		Do("click Main_Screen");
		// Tapping the main screen opens the keypad with the staff heading instead of the admin
		// one.
		Assert.Equal("Manuelle Voreinstellung", Text("Password_Screen/lbl_heading"));
		Do("click Key_1", "click Btn_OK");
		Assert.True(Active("Preset_man_override_Screen"));
		// Back from a chosen preset leads the staff user back, never to the admin menu.
		Do("click btn_stocking", "click Preset_manual_Click_Screen/Btn_Back");
		Assert.False(Active("Advanced_User_Screen"));
		Assert.True(Active("Preset_man_override_Screen"));
		// Back from the staff preset list returns to the keypad, still with the staff heading.
		Do("click Preset_man_override_Screen/Btn_Back");
		Assert.True(Active("Password_Screen"));
		Assert.Equal("Manuelle Voreinstellung", Text("Password_Screen/lbl_heading"));
	}

	[Fact]
	public void ManualPresetOverride()
	{
		string[] btns = { "btn_closed", "btn_stocking", "btn_trading", "btn_All lights_ON", "btn_New_Preset1", "btn_New_Preset2", "btn_New_Preset3", "btn_All lights_OFF" };
		string[] names = { "Closed", "Stocking", "Trading", "All lights ON", "New Preset 1", "New Preset 2", "New Preset 3", "All lights OFF" };
		// levels apply to groups 1-8 and toggled to groups 9-11; for example Stocking gives 0.5 on
		// group 3 but 1 on group 10.
		float[] levels = { 0, .5f, 1, 1, 1, 1, 1, 0 }, toggled = { 0, 1, 1, 1, 1, 1, 1, 0 };
		LogIn();
		for (int p = 0; p < 8; p++)
		{
			Do("click Btn_Preset_Manual", "click " + btns[p]);
			Assert.Equal(names[p], Text("Preset_manual_Click_Screen/lbl_presetName"));
			for (int g = 0; g < 11; g++)
			{
				Assert.True(Shop.lights[g].activeSelf);
				// Child 1 of each group is compared, to four decimal places, against the level
				// divided by 100.
				Assert.Equal(g < 8 ? levels[p] : toggled[p], I(g, 1), 4);
			}
			Do("click Preset_manual_Click_Screen/Btn_Back");
			Assert.True(Active("Advanced_User_Screen"));
		}
	}

	[Fact]
	public void Presets_StoredLevelsScaledFromStartIntensity()
	{
		// Preset row r holds levels 10r+1 .. 10r+8 for groups 1-8; toggles for groups 9-11 (only "1" is on).
		PlayerPrefs.SetString("Define_Preset_Closed_Part1_EditTextBoxes", "1|2|3|11|12|13|21|22|23|31|32|33|41|42|43|51|52|53");
		PlayerPrefs.SetString("Define_Preset_Closed_Part2_EditTextBoxes", "4|5|6|14|15|16|24|25|26|34|35|36|44|45|46|54|55|56");
		PlayerPrefs.SetString("Define_Preset_Closed_Part3_EditTextBoxes", "7|8|17|18|27|28|37|38|47|48|57|58");
		string[] toggles = "1|0|2|0|1|0|0|0|1|1|1|1|0|1|0|1|0|0".Split('|');
		PlayerPrefs.SetString("Define_Preset_Closed_Part4_ToggleBtns", string.Join("|", toggles));
		// Loaded without a frame, so the intensities set next come before the app's first frame
		// and are taken as start intensities: light 0 of group 3 starts at 2, and group 12 at 0.7.
		Engine.LoadLevel(1);
		Shop.lights[2].transform.GetChild(0).GetComponent<Light>().intensity = 2f;
		Shop.lights[11].transform.GetChild(0).GetComponent<Light>().intensity = 0.7f;
		Engine.Frame();
		MainUI m = Code<MainUI>();
		// Preset p maps to a stored row; -1 marks All lights ON (p = 4) and All lights OFF (p =
		// 8), which use 100 and 0 instead of stored values.
		int[] rows = { 0, 1, 2, -1, 3, 4, 5, -1 };
		for (int p = 1; p <= 8; p++)
		{
			// Applied twice: levels scale from the start intensity and never compound.
			m.intializePresetGrp(p);
			m.intializePresetGrp(p);
			int r = rows[p - 1];
			for (int g = 0; g < 11; g++)
			{
				// Example: p = 5 gives row 3; group index 2 expects 10 * 3 + 2 + 1 = 33, and index
				// 9 reads toggles[3 * 3 + 1] = "1", so 100.
				float level = p == 4 ? 100 : p == 8 ? 0 : g < 8 ? 10 * r + g + 1 : toggles[3 * r + g - 8] == "1" ? 100 : 0;
				// Light 0 scales by its start intensity, so group index 2 at level 33 expects 0.33
				// * 2 = 0.66; light 1 started at 1 and takes the plain level.
				Assert.Equal(level / 100f * (g == 2 ? 2f : 1f), I(g), 4);
				Assert.Equal(level / 100f, I(g, 1), 4);
			}
			// The twelfth group is outside the 11 that presets set and keeps its start value.
			Assert.Equal(0.7f, I(11), 4);
		}
	}

	[Fact]
	public void LightTests()
	{
		LogIn();
		Do("click Btn_Test", "click btn_Test_sequence");
		Assert.Equal("Test Test sequence", Text("Stop_Testing_Screen/testing_content/lbl_heading"));
		// The back button stays hidden while the sequence runs, so only Stop leaves it.
		Assert.False(Active("Stop_Testing_Screen/Btn_back"));
		// Two seconds in, only group 1 has partly faded up; at eleven seconds group 1 is back to 0
		// and group 2 is rising.
		Do("wait 2");
		Assert.InRange(I(0), 0.3f, 0.5f);
		Assert.Equal(0f, I(1));
		Do("wait 9");
		Assert.Equal(0f, I(0));
		Assert.InRange(I(1), 0.1f, 0.4f);
		// Stop returns to the test menu with every group at 0.
		Do("click Btn_stop_Testing", "wait 1");
		Assert.True(Active("Test_Screen"));
		for (int g = 0; g < 11; g++) Assert.Equal(0f, I(g));
		Do("click btn_All_lights_ON");
		for (int g = 0; g < 11; g++) Assert.Equal(1f, I(g));
		Do("click Btn_stop_Testing", "click btn_All_lights_OFF");
		for (int g = 0; g < 11; g++) Assert.Equal(0f, I(g));
		Do("click Btn_stop_Testing", "click btn_Test_Dynet");
		Assert.Equal("Press Stop to end the test. Seach for max 20 devices ", Text("Stop_Testing_Screen/testing_content/text_test_dynet/lbl_dynet"));
		Assert.False(Active("Stop_Testing_Screen/testing_content/text_stop_testing"));
		// Down swaps the first page of tests for the second, which holds Restore defaults; Up
		// swaps back.
		Do("click Btn_stop_Testing", "click Btn_Down");
		Assert.False(Active("Test_Screen/Test_Screen1"));
		Assert.Equal("Restore defaults", Text("Test_Screen/Test_Screen2/btn_restoredefault"));
		Do("click Btn_Up");
		Assert.True(Active("Test_Screen/Test_Screen1"));
		Do("click Test_Screen/Btn_back");
		Assert.True(Active("Advanced_User_Screen"));
		Assert.False(Active("Test_Screen"));
	}

	[Fact]
	public void TestSequence_RestartsAtFirstGroupAfterStop()
	{
		LogIn();
		// Stopped while group 2 fades.
		Do("click Btn_Test", "click btn_Test_sequence", "wait 11", "click Btn_stop_Testing", "click btn_Test_sequence", "wait 1");
		Assert.InRange(I(0), 0.1f, 0.3f);
		Assert.Equal(0f, I(1));
	}

	[Fact]
	public void RestoreDefaults()
	{
		LogIn();
		Do("click Btn_Flag", "click Radio_Deutsch", "click Btn_Save");
		PlayerPrefs.SetString("Define_Preset_Closed_Part1", "Till|Storage|New Area 1");
		Do("click Btn_Test", "click Btn_Down", "click btn_restoredefault");
		Assert.Equal("Werkseinstellungen wiederherstellen", Text("Stop_Testing_Screen/restore_content/lbl_restoreheading"));
		// Back from the confirmation restores nothing: the saved German language (2) is kept.
		Do("click Stop_Testing_Screen/Btn_back");
		Assert.True(Active("Test_Screen/Test_Screen1"));
		Assert.Equal(2, PlayerPrefs.GetInt("Flag_Screen"));
		GameObject code = Find("code");
		// Confirming reloads scene 1 with defaults: language 3 and the first area name back to
		// Sales Area, both in the shop and in the preset editor.
		Do("click Btn_Down", "click btn_restoredefault", "click Btn_restore");
		Assert.True(code == null); // destroyed: scene 1 was reloaded
		Assert.True(Active("Splash_Screen"));
		Assert.False(Active("Test_Screen"));
		Assert.Equal(3, PlayerPrefs.GetInt("Flag_Screen"));
		Assert.Equal("Sales Area", Find("Shop/Area1").GetComponent<TextMesh>().text);
		LogIn();
		Do("click Btn_Define_Preset", "click btn_Edit1");
		Assert.Equal("Sales Area", Text("Define_Preset_Closed/part1/Sales_Area"));
	}

	[Fact]
	public void TimeZone()
	{
		LogIn();
		Do("click Btn_Time_Date");
		// Dublin is marked at first; marking another radio unmarks it.
		Assert.Equal(On, Sprite("Radio_Dublin"));
		Do("click Radio_Amsterdam");
		Assert.Equal(On, Sprite("Radio_Amsterdam"));
		Assert.Equal(Off, Sprite("Radio_Dublin"));
		DateTime before = DateTime.Now;
		// Dublin is marked again before Next, and the test expects the second page with its name
		// and today's date as dd-MM-yyyy, not a reload.
		Do("click Radio_Dublin", "click Btn_Next");
		Assert.True(Active("Time_Date_Screen2"));
		Assert.Equal("Dublin", Text("Time_Date_Screen2/lbl_timeZone"));
		// Either date is accepted, in case the day turns over between the two readings.
		Assert.Contains(Text("Time_Date_Screen2/lbl_date"), new[] { before.ToString("dd-MM-yyyy"), DateTime.Now.ToString("dd-MM-yyyy") });
		Do("click Time_Date_Screen2/Btn_Back");
		Assert.True(Active("Define_Time_Date_Screen"));
	}

	[Fact]
	public void TimeZone_ChangeSavedAndSceneReloaded()
	{
		LogIn();
		GameObject code = Find("code");
		// Choosing a different zone and Next stores its index (2 for Helsinki) and reloads scene
		// 1, after which Helsinki is marked.
		Do("click Btn_Time_Date", "click Radio_Helsinki", "click Btn_Next");
		Assert.True(code == null); // destroyed: scene 1 was reloaded
		Assert.True(Active("Splash_Screen"));
		Assert.Equal(2, PlayerPrefs.GetInt("Define_Time_Date_Screen"));
		LogIn();
		Do("click Btn_Time_Date");
		Assert.Equal(On, Sprite("Radio_Helsinki"));
		Assert.Equal(Off, Sprite("Radio_Dublin"));
		Do("click Btn_Next");
		Assert.Equal("Helsinki", Text("Time_Date_Screen2/lbl_timeZone"));
	}

	[Fact]
	public void Language()
	{
		LogIn();
		Do("click Btn_Flag");
		Assert.Equal(On, Sprite("Radio_English"));
		HashSet<string> seen = new HashSet<string>();
		// Each of the twelve radios becomes marked at once and relabels the screen before any
		// save.
		foreach (string r in new[] { "Dansk", "Deutsch", "English", "Espanol", "Norsk", "Netherlands", "Italiano", "Francais", "Polski", "Roman", "Suomi", "Svenska" })
		{
			Do("click Radio_" + r);
			Assert.Equal(On, Sprite("Radio_" + r));
			Assert.False(string.IsNullOrEmpty(Text("Flag_Screen/Btn_Save")));
			seen.Add(Text("Flag_Screen/lbl_selectlang"));
		}
		// Ten languages: Espanol and Italiano fall back to English.
		Assert.Equal(10, seen.Count);
		// Also rules out a radio that leaves the heading label null.
		Assert.DoesNotContain(null, seen);
		// Saving Deutsch stores 2 and relabels the admin menu, including its flag sprite.
		Do("click Radio_Deutsch", "click Btn_Save");
		Assert.Equal(2, PlayerPrefs.GetInt("Flag_Screen"));
		Assert.Equal("Language_Select_Flag_04", Sprite("Advanced_User_Screen/Btn_Flag"));
		Assert.Equal("Abmelden", Text("Advanced_User_Screen/Btn_LogOut"));
	}

	[Fact]
	public void Language_BackRevertsToSaved()
	{
		PlayerPrefs.SetInt("Flag_Screen", 2);
		LogIn();
		Do("click Btn_Flag", "click Radio_Francais");
		Assert.Equal("Choisir la langue", Text("Flag_Screen/lbl_selectlang"));
		// Back discards the French preview: the stored value stays 2 and Help still shows German.
		Do("click Flag_Screen/Btn_back");
		Assert.Equal(2, PlayerPrefs.GetInt("Flag_Screen"));
		Do("click Btn_Help");
		Assert.Equal("StoreWise Hilfe", Text("Help_Screen/lbl_help"));
		Do("click Help_Screen/Btn_back", "click Btn_Flag");
		Assert.Equal(On, Sprite("Radio_Deutsch"));
		Assert.Equal(Off, Sprite("Radio_Francais"));
		// Save with no click keeps the marked language.
		Do("click Btn_Save");
		Assert.Equal(2, PlayerPrefs.GetInt("Flag_Screen"));
		Assert.Equal("Abmelden", Text("Advanced_User_Screen/Btn_LogOut"));
	}

	[Fact]
	public void Help()
	{
		LogIn();
		Do("click Btn_Help");
		Assert.Equal("StoreWise Help", Text("Help_Screen/lbl_help"));
		UIScrollBar bar = Find("Help_Screen/Scroll Bar").GetComponent<UIScrollBar>();
		UISprite down = Find("Help_Screen/lower_arrow").GetComponent<UISprite>();
		// Each press moves the bar by 0.1 and lights the arrow to alpha 1; release dims it to 0.1.
		Do("press lower_arrow");
		Assert.Equal(0.1f, bar.value, 4);
		Assert.Equal(1f, down.alpha);
		Do("release lower_arrow");
		Assert.Equal(0.1f, down.alpha);
		// Down then up: 0.1 to 0.2 and back to 0.1.
		Do("press lower_arrow", "release lower_arrow", "press upper_arrow", "release upper_arrow");
		Assert.Equal(0.1f, bar.value, 4);
		// Up twice: 0.1 to 0, then held at 0.
		Do("press upper_arrow", "release upper_arrow", "press upper_arrow", "release upper_arrow");
		Assert.Equal(0f, bar.value, 4);
		Do("click Help_Screen/Btn_back");
		Assert.True(Active("Advanced_User_Screen"));
		Assert.False(Active("Help_Screen"));
	}

	[Fact]
	public void LogOut()
	{
		LogIn();
		Do("click Btn_LogOut");
		Assert.True(Active("Main_Screen"));
		Assert.False(Active("Advanced_User_Screen"));
		// After log-out the main screen shows the default label for the current preset.
		Assert.Equal("Current preset", Text("Main_Screen/lbl_currentPreset"));
	}
}
