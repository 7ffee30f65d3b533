/*
 * Drives the schedule screens through Do clicks after an admin log-in. It checks what the screens
 * show and the three PlayerPrefs records they write: Define_Schedule_Screen holds one
 * '*'-separated record per profile row, Profile_Screen one start#end date record per profile, and
 * Add_New_Preset_Screen one record per preset carrying its profile's row index. Profiles,
 * ToPresets and AddPreset chain the screen paths most tests start from, and Step turns a target
 * hour or minute into the fewest picker presses. Fires skips the screens, writes the three records
 * directly after a restart and waits past the fire time; ScheduleMatching uses it to test which
 * rules fire today. The expected records assume each test starts with no profiles stored.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Day profiles, their recurrence, dates and presets, and the schedule that fires them (jobs 5 to 11).
/// </summary>
public class ScheduleTests : SceneTest
{
	/// <summary>
	/// Path prefix of a profile row in the Define schedule list; the row index is appended, then a
	/// child name such as /Btn_delete.
	/// </summary>
	const string Rows = "Define_Schedule_Screen/Add_Profile_Objects/Add_Profile_Prefabs/add_profile_obj_";
	/// <summary>
	/// Path prefix of a row in a profile's preset list, used the same way as Rows.
	/// </summary>
	const string Presets = "Add_New_Preset_Screen/Add_Preset_Objects/Add_Preset_Prefabs/add_preset_obj_";
	/// <summary>
	/// Click prefix for the one picker screen that steps years, months, days, hours and minutes.
	/// </summary>
	const string Ed = "click Edit_Day_Date_Screen/";
	/// <summary>
	/// Sprite names of a selected and an unselected radio button.
	/// </summary>
	const string On = "Language_Select_Button_Active01", Off = "Language_Select_Button_Deactive01";
	/// <summary>
	/// Tail of a fresh profile's record after its name. Traced through the tests below: '0' is
	/// weekly recurrence and '1000000' the Monday-first weekday flags with only Monday set. '1#1#2'
	/// is the day option (selected, day 1, month 2 shown as February), and '0#1#2' is the ordinal
	/// option (not selected, First, month 2).
	/// </summary>
	const string NewRecord = "*0*1000000*1#1#2*0#1#2|";

	static string P(string key) { return PlayerPrefs.GetString(key); }

	/// <summary>
	/// Repeats one Do line n times, giving an empty array when n is zero.
	/// </summary>
	static string[] Times(int n, string line) { return Enumerable.Repeat(line, n).ToArray(); }

	/// <summary>Admin log-in, Define schedule, then n new profiles.</summary>
	void Profiles(int n)
	{
		LogIn();
		Do("click Btn_Define_Schedule");
		// New rows are named New Profile 0, 1, 2 and so on, in the order they are added.
		Do(Times(n, "click Btn_Add_New_Profile"));
	}

	/// <summary>From Define schedule through a weekly profile's screens to its preset list.</summary>
	void ToPresets(int row)
	{
		// Weekly is the default recurrence, so the three Next clicks pass Profile settings, Weekly
		// recurrence and the dates screen to reach the preset list.
		Do("click " + Rows + row + "/Btn_Profile_Settings", "click Profile_Setting_Screen/Btn_Next",
			"click Weekly_Recurrence_Screen/Btn_Next", "click Profile_Screen/Btn_Next");
	}

	void AddPreset(int row, string button)
	{
		ToPresets(row);
		// Add opens the preset picker, clicking a preset button there adds that preset to the
		// list, and Save stores the list.
		Do("click Btn_Add_New_Preset", "click " + button, "click Add_New_Preset_Screen/Btn_Save");
	}

	/// <summary>Up from 0 or Down through the wrap, whichever is shorter, to reach target.</summary>
	static string[] Step(int target, int count)
	{
		// Assumes the picker starts at 0. Example: hour 20 of 24 is above 12, so 4 Down presses
		// wrap 0 to 23 and then step to 20. Minute 30 of 60 is not above 30, so it takes 30 Up
		// presses.
		return target <= count / 2 ? Times(target, Ed + "Btn_Up") : Times(count - target, Ed + "Btn_Down");
	}

	[Fact]
	public void DayProfiles()
	{
		Profiles(4);
		for (int i = 0; i < 4; i++) Assert.Equal("New Profile " + i, Text(Rows + i + "/New_Profile_sprite"));
		// Only the last row offers delete.
		Assert.False(Active(Rows + "2/Btn_delete"));
		Assert.True(Active(Rows + "3/Btn_delete"));
		// Presets are tied to rows 3 and 2, so deleting row 3 below shows which preset records go
		// with it.
		AddPreset(3, "btn_closed");
		AddPreset(2, "btn_trading");

		// Clicking a name opens the keypad holding that name; Delete drops its last character, so
		// OK stores New Profile X.
		Do("click " + Rows + "1/New_Profile_sprite");
		Assert.Equal("New Profile 1", Text("Password_Screen/lbl_input"));
		Do("click Btn_Delete", "click Key_X", "click Btn_OK");
		Assert.Equal("New Profile X", Text(Rows + "1/New_Profile_sprite"));

		GameObject list = Find("Define_Schedule_Screen/Add_Profile_Objects/Add_Profile_Prefabs");
		// With four rows the list scrolls one step, 120 units, and each end disables its own
		// button.
		Assert.False(Active("Define_Schedule_Screen/Btn_Up"));
		Do("click Define_Schedule_Screen/Btn_Down");
		Assert.Equal(120f, list.transform.localPosition.y);
		Assert.True(Active("Define_Schedule_Screen/Btn_Up"));
		Assert.False(Active("Define_Schedule_Screen/Btn_Down"));
		Do("click Define_Schedule_Screen/Btn_Up");
		Assert.Equal(0f, list.transform.localPosition.y);
		Assert.False(Active("Define_Schedule_Screen/Btn_Up"));
		Assert.True(Active("Define_Schedule_Screen/Btn_Down"));

		// Deleting the last row drops its profile record, its date record and Closed, the preset
		// tied to row 3. Trading on row 2 stays, and row 2 now offers delete.
		Do("click " + Rows + "3/Btn_delete");
		Assert.False(Active(Rows + "3"));
		Assert.True(Active(Rows + "2/Btn_delete"));
		Assert.Equal("New Profile 0" + NewRecord + "New Profile X" + NewRecord + "New Profile 2" + NewRecord, P("Define_Schedule_Screen"));
		// Each date record ends with its profile's row index, so the remaining rows keep 0, 1 and
		// 2.
		Assert.Equal("01-01-2014#01-01-2015#0#0|01-01-2014#01-01-2015#0#1|01-01-2014#01-01-2015#0#2|", P("Profile_Screen"));
		Assert.Equal("Trading*00:00*2*3|", P("Add_New_Preset_Screen"));

		Do("click Define_Schedule_Screen/Btn_Back");
		Assert.True(Active("Advanced_User_Screen"));
		// The month label is compared with the month both before and after Save, so the test holds
		// if it runs across a month's end.
		DateTime before = DateTime.Now;
		Do("click Btn_Define_Schedule", "click Define_Schedule_Screen/Btn_Save");
		Assert.Contains(Text("Schedule_Overview/lbl_month"), new[] { before, DateTime.Now }.Select(d => d.ToString("MMMM yyyy", CultureInfo.InvariantCulture)));
	}

	[Fact]
	public void RecurrenceType()
	{
		Profiles(1);
		Do("click " + Rows + "0/Btn_Profile_Settings");
		Assert.Equal("New Profile 0", Text("Profile_Setting_Screen/lbl_title_profileName"));
		Assert.Equal(On, Sprite("Radio_Weekly"));
		// The radios are exclusive: selecting Monthly clears Weekly.
		Do("click Radio_Monthly");
		Assert.Equal(Off, Sprite("Radio_Weekly"));
		Assert.Equal(On, Sprite("Radio_Monthly"));
		// Next stores the chosen type in the second '*' field (1 monthly, 2 yearly, 0 weekly) and
		// opens the screen shared by monthly and yearly, which shows Year_Month1 only for yearly.
		Do("click Profile_Setting_Screen/Btn_Next");
		Assert.Equal("New Profile 0*1*1000000*1#1#2*0#1#2|", P("Define_Schedule_Screen"));
		Assert.Equal("Monthly recurrence -", Text("Monthly_Recurrence_Screen/lbl_title1st"));
		Assert.False(Active("Monthly_Recurrence_Screen/Year_Month1"));

		Do("click Monthly_Recurrence_Screen/Btn_Back", "click Radio_Yearly", "click Profile_Setting_Screen/Btn_Next");
		Assert.Equal("2", P("Define_Schedule_Screen").Split('*')[1]);
		Assert.Equal("Yearly recurrence -", Text("Monthly_Recurrence_Screen/lbl_title1st"));
		Assert.True(Active("Monthly_Recurrence_Screen/Year_Month1"));

		Do("click Monthly_Recurrence_Screen/Btn_Back", "click Radio_Weekly", "click Profile_Setting_Screen/Btn_Next");
		Assert.Equal("0", P("Define_Schedule_Screen").Split('*')[1]);
		// Weekly goes to its own screen instead of the shared one.
		Assert.True(Active("Weekly_Recurrence_Screen"));
	}

	[Fact]
	public void WeeklyRecurrence()
	{
		Profiles(1);
		Do("click " + Rows + "0/Btn_Profile_Settings", "click Profile_Setting_Screen/Btn_Next");
		Assert.Equal("New Profile 0", Text("Weekly_Recurrence_Screen/lbl_title"));
		Assert.Equal("check", Sprite("Weekly_Recurrence_Screen/Checkbox_Monday"));
		Assert.Equal("check_deacti", Sprite("Weekly_Recurrence_Screen/Checkbox_Sunday"));
		// Monday starts checked and the rest unchecked; turning Monday off and Wednesday and
		// Sunday on gives flags 0010001, with Monday first and Sunday last.
		Do("click Weekly_Recurrence_Screen/Checkbox_Monday", "click Weekly_Recurrence_Screen/Checkbox_Wednesday",
			"click Weekly_Recurrence_Screen/Checkbox_Sunday", "click Weekly_Recurrence_Screen/Btn_Next");
		Assert.Equal("New Profile 0*0*0010001*1#1#2*0#1#2|", P("Define_Schedule_Screen"));
		Assert.Equal("New Profile 0", Text("Profile_Screen/lbl_title"));
		// Back to the weekly screen shows the stored flags.
		Do("click Profile_Screen/Btn_Back");
		Assert.Equal("check_deacti", Sprite("Weekly_Recurrence_Screen/Checkbox_Monday"));
		Assert.Equal("check", Sprite("Weekly_Recurrence_Screen/Checkbox_Wednesday"));
		Assert.Equal("check", Sprite("Weekly_Recurrence_Screen/Checkbox_Sunday"));
	}

	[Fact]
	public void MonthlyYearlyRecurrence()
	{
		Profiles(1);
		Do("click " + Rows + "0/Btn_Profile_Settings", "click Radio_Yearly", "click Profile_Setting_Screen/Btn_Next");
		Assert.Equal("New Profile 0", Text("Monthly_Recurrence_Screen/lbl_title2nd"));
		Assert.Equal("February", Text("Year_Month1"));
		Assert.Equal("First", Text("Btn_Number"));
		Assert.Equal(On, Sprite("Radio_Day"));

		// The day picker steps from 1, so two Ups give 3, stored as the day option's middle field.
		Do("click EditTextBox_Day", Ed + "Btn_Up", Ed + "Btn_Up", Ed + "Btn_Save");
		Assert.Equal("3", Text("EditTextBox_Day"));
		Assert.Equal("New Profile 0*2*1000000*1#3#2*0#1#2|", P("Define_Schedule_Screen"));
		// Opened again after Back, the picker steps from the stored day.
		Do("click EditTextBox_Day", Ed + "Btn_Up", Ed + "Btn_Up", Ed + "Btn_Back", "click EditTextBox_Day", Ed + "Btn_Up", Ed + "Btn_Save");
		Assert.Equal("4", Text("EditTextBox_Day"));

		// Year_Month1 cycles forward from February, so ten clicks reach December; Year_Month2,
		// also from February, needs eleven to wrap to January.
		Do(Times(10, "click Year_Month1"));
		Assert.Equal("December", Text("Year_Month1"));
		Do(Times(11, "click Year_Month2"));
		Assert.Equal("January", Text("Year_Month2"));
		// Btn_Number has five values: five clicks return to First and four more reach Last, stored
		// as 5.
		Do(Times(5, "click Btn_Number"));
		Assert.Equal("First", Text("Btn_Number"));
		Do(Times(4, "click Btn_Number"));
		Assert.Equal("Last", Text("Btn_Number"));
		// Choosing Every clears the day option's flag. With Monday off and Sunday on the flags are
		// 0000001, and the options store 0#4#12 and 1#5#1.
		Do("click Radio_Every", "click Monthly_Recurrence_Screen/Checkbox_Monday", "click Monthly_Recurrence_Screen/Checkbox_Sunday");
		Assert.Equal(Off, Sprite("Radio_Day"));
		Assert.Equal(On, Sprite("Radio_Every"));
		Do("click Monthly_Recurrence_Screen/Btn_Next");
		Assert.Equal("New Profile 0*2*0000001*0#4#12*1#5#1|", P("Define_Schedule_Screen"));
		Assert.True(Active("Profile_Screen"));

		// Read back: the saved values show again.
		Do("click Profile_Screen/Btn_Back");
		Assert.Equal("December", Text("Year_Month1"));
		Assert.Equal("Last", Text("Btn_Number"));
		Assert.Equal("check", Sprite("Monthly_Recurrence_Screen/Checkbox_Sunday"));
	}

	[Fact]
	public void ProfileDates()
	{
		Profiles(1);
		Do("click " + Rows + "0/Btn_Profile_Settings", "click Profile_Setting_Screen/Btn_Next", "click Weekly_Recurrence_Screen/Btn_Next");
		// A new profile runs from 01-01-2014 to 01-01-2015.
		Assert.Equal("01-01-2014", Text("Btn_Start_Date"));
		Assert.Equal("01-01-2015", Text("Btn_End_Date"));

		Do("click Btn_Start_Date");
		Assert.Equal("2014", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		// The picker walks year, month and day with Next, then Save. From 2014 two Ups give 2016,
		// and Down on January wraps to December.
		Do(Ed + "Btn_Up", Ed + "Btn_Up", Ed + "Btn_Next", Ed + "Btn_Down");
		Assert.Equal("2016", Text("Edit_Day_Date_Screen/date_year"));
		Assert.Equal("December", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		// Down on day 01 wraps to 31, December's last day, so Save writes 31-12-2016.
		Do(Ed + "Btn_Next", Ed + "Btn_Down", Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("31-12-2016", Text("Btn_Start_Date"));
		// Day 31 in a 30-day month is shown as its last day.
		Do("click Btn_Start_Date", Ed + "Btn_Next", Ed + "Btn_Down", Ed + "Btn_Next");
		Assert.Equal("30", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		// Three Backs leave the picker without saving, so 31-12-2016 stays.
		Do(Ed + "Btn_Back", Ed + "Btn_Back", Ed + "Btn_Back");

		// The end date starts the day after the start date.
		Do("click Btn_End_Date");
		Assert.Equal("2017", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		Do(Ed + "Btn_Next");
		Assert.Equal("January", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		Do(Ed + "Btn_Next");
		Assert.Equal("01", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		Do(Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("01-01-2017", Text("Btn_End_Date"));
		// Date records are stored as dd-MM-yyyy, start then end.
		Assert.Equal("31-12-2016#01-01-2017#0#0|", P("Profile_Screen"));
	}

	/// <summary>
	/// The month is saved as shown in any language and device culture; days stop at the month's last
	/// day; the end date's Down stops at the day after the start date, and a later year frees it.
	/// </summary>
	[Fact]
	public void ProfileDates_MonthInAnyLanguageAndEndDateFloor()
	{
		// The month names asserted below come in the language that Flag_Screen 2 selects, while
		// the stored date stays in dd-MM-yyyy digits under a Japanese device culture.
		PlayerPrefs.SetInt("Flag_Screen", 2);
		CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
		Profiles(1);
		Do("click " + Rows + "0/Btn_Profile_Settings", "click Profile_Setting_Screen/Btn_Next", "click Weekly_Recurrence_Screen/Btn_Next",
			"click Btn_Start_Date", Ed + "Btn_Next", Ed + "Btn_Up");
		Assert.Equal("Februar", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		// February 2014 has 28 days, so Down from 01 wraps to 28, and Up wraps back to 01 before
		// Save.
		Do(Ed + "Btn_Next", Ed + "Btn_Down");
		Assert.Equal("28", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		Do(Ed + "Btn_Up", Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("01-02-2014#01-01-2015#0#0|", P("Profile_Screen"));

		// The end picker opens on 02-02-2014, the day after the start. Up then Down returns the
		// year to 2014, where each Down on month and day stays at that floor, so 02-02-2014 is
		// saved.
		Do("click Btn_End_Date", Ed + "Btn_Up", Ed + "Btn_Down", Ed + "Btn_Next", Ed + "Btn_Down", Ed + "Btn_Next", Ed + "Btn_Down", Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("01-02-2014#02-02-2014#0#0|", P("Profile_Screen"));
		// From the stored end, Up moves to 2015, where the floor no longer holds. Down reaches
		// January and then day 01, saving 01-01-2015.
		Do("click Btn_End_Date", Ed + "Btn_Up", Ed + "Btn_Next", Ed + "Btn_Down");
		Assert.Equal("Januar", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		Do(Ed + "Btn_Next", Ed + "Btn_Down", Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("01-02-2014#01-01-2015#0#0|", P("Profile_Screen"));
	}

	[Fact]
	public void PresetsOfAProfile()
	{
		Profiles(1);
		ToPresets(0);
		Assert.Equal("New Profile 0", Text("Add_New_Preset_Screen/lbl_title"));
		// Add opens the preset picker; picking a preset returns to the list with that preset added
		// at 00:00.
		Do("click Btn_Add_New_Preset");
		Assert.True(Active("Preset_man_override_Screen"));
		Do("click btn_trading", "click Btn_Add_New_Preset", "click btn_closed");
		Assert.Equal("Trading", Text(Presets + "0/Preset_Name"));
		Assert.Equal("Closed", Text(Presets + "1/Preset_Name"));
		Assert.Equal("00:00", Text(Presets + "1/Preset_Time"));
		// Preset records are name*time*profile row*a number that differs per picked button (Closed
		// 1, Stocking 2, Trading 3, New Preset 1 5).
		Assert.Equal("Trading*00:00*0*3|Closed*00:00*0*1|", P("Add_New_Preset_Screen"));

		// Down on hour 00 wraps to 23 and on minute 00 to 59; only the edited record changes.
		Do("click " + Presets + "1/Btn_Edit", Ed + "Btn_Down");
		Assert.Equal("23", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		Do(Ed + "Btn_Next", Ed + "Btn_Down");
		Assert.Equal("59", Text("Edit_Day_Date_Screen/lbl_min"));
		Do(Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("23:59", Text(Presets + "1/Preset_Time"));
		Assert.Equal("Trading*00:00*0*3|Closed*23:59*0*1|", P("Add_New_Preset_Screen"));

		// Four presets overflow the list, so Down scrolls it and Up returns to the top, hiding Up
		// again.
		Do("click Btn_Add_New_Preset", "click btn_New_Preset1", "click Btn_Add_New_Preset", "click btn_All lights_OFF");
		Assert.Equal("All lights OFF", Text(Presets + "3/Preset_Name"));
		Do("click Add_New_Preset_Screen/Btn_Down");
		Assert.True(Active("Add_New_Preset_Screen/Btn_Up"));
		Do("click Add_New_Preset_Screen/Btn_Up");
		Assert.False(Active("Add_New_Preset_Screen/Btn_Up"));
		// Deleting row 3 removes All lights OFF from the record and keeps the others in order.
		Do("click " + Presets + "3/Btn_delete");
		Assert.False(Active(Presets + "3"));
		Assert.Equal("Trading*00:00*0*3|Closed*23:59*0*1|New Preset 1*00:00*0*5|", P("Add_New_Preset_Screen"));

		Do("click Add_New_Preset_Screen/Btn_Back");
		Assert.Equal("New Profile 0", Text("Profile_Screen/lbl_title"));
		// The wait lets Save reach Define schedule before the check.
		Do("click Profile_Screen/Btn_Next", "click Add_New_Preset_Screen/Btn_Save", "wait 1.5");
		Assert.True(Active("Define_Schedule_Screen"));
	}

	[Fact]
	public void ScheduledPreset()
	{
		// The fire time is two minutes ahead with its seconds cut. If that crosses midnight, the
		// next day's midnight is used, which Step reaches with no presses.
		DateTime now = DateTime.Now, at = now.AddMinutes(2);
		at = at.Date != now.Date ? now.Date.AddDays(1) : at.AddSeconds(-at.Second);
		Profiles(1);
		// Monday is checked by default, so clicking Monday and then today's box leaves only today
		// checked; on a Monday the two clicks cancel and Monday stays on.
		Do("click " + Rows + "0/Btn_Profile_Settings", "click Profile_Setting_Screen/Btn_Next",
			"click Weekly_Recurrence_Screen/Checkbox_Monday", "click Weekly_Recurrence_Screen/Checkbox_" + now.DayOfWeek,
			"click Weekly_Recurrence_Screen/Btn_Next", "click Btn_End_Date");
		// The end picker opens on 02-01-2014, the day after the start. One Up per year reaches
		// next year, and three Nexts save 02-01 of that year, as endTimeTxt shows below.
		Do(Times(now.Year + 1 - 2014, Ed + "Btn_Up"));
		Do(Ed + "Btn_Next", Ed + "Btn_Next", Ed + "Btn_Next", Ed + "Btn_Save", "click Profile_Screen/Btn_Next",
			"click Btn_Add_New_Preset", "click btn_stocking", "click " + Presets + "0/Btn_Edit");
		// Hour and then minute of the fire time are set, starting from 00:00.
		Do(Step(at.Hour, 24));
		Do(Ed + "Btn_Next");
		Do(Step(at.Minute, 60));
		Do(Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal(at.ToString("HH:mm"), Text(Presets + "0/Preset_Time"));

		// If more than 5 s remain before the fire time, the schedule button must not show yet
		// after Save and a 2 s wait.
		bool early = (at - DateTime.Now).TotalSeconds > 5;
		Do("click Add_New_Preset_Screen/Btn_Save", "wait 2");
		if (early) Assert.False(Active("scheduleBtn"));
		// 130 s passes the fire time, and the Stocking preset leaves group 1 at 0.5 and group 9 at
		// 1.
		Do("wait 130");
		Assert.All(Find("LightGroup1").GetComponentsInChildren<Light>(), l => Assert.Equal(0.5f, l.intensity));
		Assert.All(Find("LightGroup9").GetComponentsInChildren<Light>(), l => Assert.Equal(1f, l.intensity));
		Do("click scheduleBtn");
		Assert.Equal("01-01-2014", Text("startTimeTxt"));
		Assert.Equal("02-01-" + (now.Year + 1), Text("endTimeTxt"));

		// Fast forward runs a 10 s countdown shown once a second. When it ends, the timer, button
		// and panel hide and the first 11 light groups are off.
		Do("click fastForword");
		Assert.Equal("10", Text("timerTxt"));
		Do("wait 1.5");
		Assert.Equal("09", Text("timerTxt"));
		Do("wait 8");
		Assert.Equal("01", Text("timerTxt"));
		Do("wait 1");
		Assert.False(Active("timerTxt"));
		Assert.False(Active("scheduleBtn"));
		Assert.False(Active("schedulePnl"));
		Assert.All(Code<MainUI>().lights.Take(11).SelectMany(g => g.GetComponentsInChildren<Light>()), l => Assert.Equal(0f, l.intensity));
	}

	/// <summary>
	/// Profile '*' fields and preset records: written by the screens, read back by them, edited in
	/// place by profile and row, and dropped by profile key when the last profile is deleted.
	/// </summary>
	[Fact]
	public void ProfileAndPresetRecords()
	{
		// Trading is tied to row 1 and Closed and Stocking to row 0; the record keeps presets in
		// the order they were added.
		Profiles(2);
		AddPreset(1, "btn_trading");
		AddPreset(0, "btn_closed");
		AddPreset(0, "btn_stocking");
		Assert.Equal("Trading*00:00*1*3|Closed*00:00*0*1|Stocking*00:00*0*2|", P("Add_New_Preset_Screen"));

		ToPresets(0);
		// The list shows only row 0's presets, so Stocking is list row 1 although it is the third
		// record.
		Assert.Equal("Closed", Text(Presets + "0/Preset_Name"));
		Assert.Equal("Stocking", Text(Presets + "1/Preset_Name"));
		Assert.False(Active(Presets + "2"));
		// Up on hour 00 gives 01 and Up on the minute gives 01; only Stocking's record changes, in
		// place.
		Do("click " + Presets + "1/Btn_Edit", Ed + "Btn_Up", Ed + "Btn_Next");
		Assert.Equal("00", Text("Edit_Day_Date_Screen/lbl_min"));
		Do(Ed + "Btn_Up", Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("Trading*00:00*1*3|Closed*00:00*0*1|Stocking*01:01*0*2|", P("Add_New_Preset_Screen"));
		Do("click " + Presets + "1/Btn_Edit");
		// Reopened, the picker starts from the stored hour.
		Assert.Equal("01", Text("Edit_Day_Date_Screen/yr_mnth_day_hr"));
		Do(Ed + "Btn_Back", "click Add_New_Preset_Screen/Btn_Save");

		// Yearly is stored on Next and so survives the Backs. The rename appends ' A' and keeps
		// the rest of the record.
		Do("click " + Rows + "1/Btn_Profile_Settings", "click Radio_Yearly", "click Profile_Setting_Screen/Btn_Next",
			"click Monthly_Recurrence_Screen/Btn_Back", "click Profile_Setting_Screen/Btn_Back",
			"click " + Rows + "1/New_Profile_sprite", "click Key_Space", "click Key_A", "click Btn_OK");
		Assert.Equal("New Profile 0" + NewRecord + "New Profile 1 A*2*1000000*1#1#2*0#1#2|", P("Define_Schedule_Screen"));
		Do("click " + Rows + "1/Btn_Profile_Settings");
		Assert.Equal("New Profile 1 A", Text("Profile_Setting_Screen/lbl_title_profileName"));
		Assert.Equal(On, Sprite("Radio_Yearly"));

		// Deleting the last profile drops its record, its date record and Trading, its preset with
		// row 1. A new profile then takes name 1 and index 1 again.
		Do("click Profile_Setting_Screen/Btn_Back", "click " + Rows + "1/Btn_delete");
		Assert.Equal("New Profile 0" + NewRecord, P("Define_Schedule_Screen"));
		Assert.Equal("01-01-2014#01-01-2015#0#0|", P("Profile_Screen"));
		Assert.Equal("Closed*00:00*0*1|Stocking*01:01*0*2|", P("Add_New_Preset_Screen"));
		Do("click Btn_Add_New_Profile");
		Assert.Equal("New Profile 1", Text(Rows + "1/New_Profile_sprite"));
		Assert.Equal("01-01-2014#01-01-2015#0#0|01-01-2014#01-01-2015#0#1|", P("Profile_Screen"));
	}

	/// <summary>Year 2080/2013, month 12/1, day 31/1, hours 23/0 and minutes 59/0 wrap both ways; a wrapped
	/// month or day is shown again after Back and Next.</summary>
	[Fact]
	public void SteppersWrap()
	{
		Profiles(1);
		Do("click " + Rows + "0/Btn_Profile_Settings", "click Profile_Setting_Screen/Btn_Next", "click Weekly_Recurrence_Screen/Btn_Next", "click Btn_Start_Date");
		string shown = "Edit_Day_Date_Screen/yr_mnth_day_hr";
		// Year starts at 2014, so two Downs reach 2013 and then wrap to 2080, and Up wraps back to
		// 2013.
		Do(Ed + "Btn_Down", Ed + "Btn_Down");
		Assert.Equal("2080", Text(shown));
		Do(Ed + "Btn_Up");
		Assert.Equal("2013", Text(shown));
		Do(Ed + "Btn_Next", Ed + "Btn_Down");
		Assert.Equal("December", Text(shown));
		Do(Ed + "Btn_Up");
		Assert.Equal("January", Text(shown));
		// Going back to the year and Next again keeps the wrapped month; the day below behaves the
		// same.
		Do(Ed + "Btn_Down", Ed + "Btn_Back", Ed + "Btn_Next");
		Assert.Equal("December", Text(shown));
		Do(Ed + "Btn_Next", Ed + "Btn_Down");
		Assert.Equal("31", Text(shown));
		Do(Ed + "Btn_Up");
		Assert.Equal("01", Text(shown));
		Do(Ed + "Btn_Down", Ed + "Btn_Back", Ed + "Btn_Next");
		Assert.Equal("31", Text(shown));
		Do(Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("31-12-2013#01-01-2015#0#0|", P("Profile_Screen"));

		// A new preset's time starts at 00:00. Hour and minute wrap both ways, and the final Downs
		// save 23:59.
		Do("click Profile_Screen/Btn_Next", "click Btn_Add_New_Preset", "click btn_closed", "click " + Presets + "0/Btn_Edit", Ed + "Btn_Down");
		Assert.Equal("23", Text(shown));
		Do(Ed + "Btn_Up");
		Assert.Equal("00", Text(shown));
		Do(Ed + "Btn_Down", Ed + "Btn_Next", Ed + "Btn_Down");
		Assert.Equal("59", Text("Edit_Day_Date_Screen/lbl_min"));
		Do(Ed + "Btn_Up");
		Assert.Equal("00", Text("Edit_Day_Date_Screen/lbl_min"));
		Do(Ed + "Btn_Down", Ed + "Btn_Next", Ed + "Btn_Save");
		Assert.Equal("Closed*23:59*0*1|", P("Add_New_Preset_Screen"));

		// The day of the month, saved as it is when not stepped.
		Do("click Add_New_Preset_Screen/Btn_Back", "click Profile_Screen/Btn_Back", "click Weekly_Recurrence_Screen/Btn_Back",
			"click Radio_Monthly", "click Profile_Setting_Screen/Btn_Next", "click EditTextBox_Day", Ed + "Btn_Save");
		Assert.Equal("1", Text("EditTextBox_Day"));
		// The day-of-month picker wraps 1 to 31 and shows days without a leading zero; monthly
		// type 1 and day 31 are stored.
		Do("click EditTextBox_Day", Ed + "Btn_Down");
		Assert.Equal("31", Text(shown));
		Do(Ed + "Btn_Up");
		Assert.Equal("1", Text(shown));
		Do(Ed + "Btn_Down", Ed + "Btn_Save");
		Assert.Equal("New Profile 0*1*1000000*1#31#2*0#1#2|", P("Define_Schedule_Screen"));
	}

	/// <summary>Restarts the app with these profiles ({rule, start#end dates, preset time}) and tells whether a preset fired.</summary>
	bool Fires(params string[][] profiles)
	{
		// A fresh start drops earlier state. The records are then written directly, and
		// resetAllBackgroundTimer is called before waiting.
		Engine.Reset();
		Host.Start(null);
		string s = "", d = "", p = "";
		for (int i = 0; i < profiles.Length; i++)
		{
			// Profile i is named Pi, and its date record and single Stocking preset both carry row
			// index i, so each rule has its own preset. Example: one rule gives 'P0*rule|',
			// 'dates#0#0|' and 'Stocking*time*0*2|'.
			s += "P" + i + "*" + profiles[i][0] + "|";
			d += profiles[i][1] + "#0#" + i + "|";
			p += "Stocking*" + profiles[i][2] + "*" + i + "*2|";
		}
		PlayerPrefs.SetString("Define_Schedule_Screen", s);
		PlayerPrefs.SetString("Profile_Screen", d);
		PlayerPrefs.SetString("Add_New_Preset_Screen", p);
		Code<MainUI>().resetAllBackgroundTimer();
		// 130 s passes a fire time two minutes ahead, and an active scheduleBtn means a preset
		// fired.
		Do("wait 130");
		return Active("scheduleBtn");
	}

	/// <summary>
	/// Weekday flags are Monday first; monthly matches the day or the week ordinal, yearly also the
	/// month of that option; dates before the start or after the end and times already past are skipped.
	/// </summary>
	[Fact]
	public void ScheduleMatching()
	{
		DateTime now = DateTime.Now, at = now.AddMinutes(2);
		// soon is two minutes ahead, or 00:00 if that crosses midnight.
		string soon = at.Date != now.Date ? "00:00" : at.ToString("HH:mm");
		// today counts from Monday: Sunday (0) gives 6 and Monday 0. w is the week ordinal of
		// today's date, e.g. day 15 gives 14 / 7 + 1 = 3. nm is next month, with 12 wrapping to 1.
		int today = ((int)now.DayOfWeek + 6) % 7, w = (now.Day - 1) / 7 + 1, m = now.Month, nm = m % 12 + 1;
		// day flags only today, e.g. 0010000 on a Wednesday, and others flags every other day,
		// 1101111.
		string day = new string('0', today) + "1" + new string('0', 6 - today), others = new string(day.Select(c => c == '1' ? '0' : '1').ToArray());
		// r fills missing dates with a range around today and a missing time with soon.
		Func<string, string, string, string[]> r = (rule, dates, time) => new[] { rule, dates ?? "01-01-2014#01-01-2099", time ?? soon };

		// Each positive case matches today by one rule: weekly flags with a start in last year's
		// December, monthly by day, monthly by ordinal w, yearly by day in this month, and yearly
		// by ordinal in this month. The month held by the unused option does not stop the match.
		Assert.True(Fires(r("0*" + day + "*1#1#2*0#1#2", "01-12-" + (now.Year - 1) + "#01-01-2099", null)));
		Assert.True(Fires(r("1*" + day + "*1#" + now.Day + "#" + nm + "*0#1#2", null, null)));
		Assert.True(Fires(r("1*" + day + "*0#1#2*1#" + w + "#" + nm, null, null)));
		Assert.True(Fires(r("2*" + day + "*1#" + now.Day + "#" + m + "*0#1#" + nm, null, null)));
		Assert.True(Fires(r("2*" + day + "*0#1#" + nm + "*1#" + w + "#" + m, null, null)));
		// All eight non-matching rules run in one start, so any one firing fails the test. They
		// are: wrong weekday; another day of the month (now.Day % 28 + 1, e.g. 28 gives 1);
		// another ordinal (w % 5 + 1); day or ordinal in next month; a start next year; an end
		// yesterday; and a time two minutes past.
		Assert.False(Fires(
			r("0*" + others + "*1#1#2*0#1#2", null, null),
			r("1*" + day + "*1#" + (now.Day % 28 + 1) + "#" + m + "*0#1#2", null, null),
			r("1*" + day + "*0#1#2*1#" + (w % 5 + 1) + "#" + m, null, null),
			r("2*" + day + "*1#" + now.Day + "#" + nm + "*0#1#" + m, null, null),
			r("2*" + day + "*0#1#" + m + "*1#" + w + "#" + nm, null, null),
			r("0*" + day + "*1#1#2*0#1#2", "01-01-" + (now.Year + 1) + "#01-01-2099", null),
			r("0*" + day + "*1#1#2*0#1#2", "01-01-2014#" + now.AddDays(-1).ToString("dd-MM-yyyy", CultureInfo.InvariantCulture), null),
			r("0*" + day + "*1#1#2*0#1#2", null, now.AddMinutes(-2).ToString("HH:mm"))));
	}
}
