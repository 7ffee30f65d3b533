/*
 * Drives the preset editor, the 3D view's carousel and camera, the document and video panels and
 * the wiring scene through Do steps, checking screens, PlayerPrefs records, light intensities and
 * scene objects. Type, To3DView, Swipe and ToWiring chain the input paths the tests share. Swipe
 * drags in the top strip at y 900, where the carousel steps, while drags lower down turn the
 * camera. The preset editor stores one '|'-joined record per page, with each preset row owning a
 * fixed run of fields. Several tests wait out animations and timers, so their checks depend on
 * those wait lengths.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Preset list and editor (jobs 15-16), carousel, camera swipe, document viewer, wiring walkthrough
/// and movie progress (jobs 20-24), and the rules they rest on.
/// </summary>
public class ShopTests : SceneTest
{
	/// <summary>Types each character on the keypad, then OK.</summary>
	void Type(string keys, int deletes = 0)
	{
		// Deletes come first so the field's current text can be cleared, e.g. 12 deletes clear New
		// Preset 2.
		for (int i = 0; i < deletes; i++) Do("click Btn_Delete");
		// A space maps to Key_Space and every other character to its own Key_ button.
		foreach (char c in keys) Do(c == ' ' ? "click Key_Space" : "click Key_" + c);
		Do("click Btn_OK");
	}

	/// <summary>Closes the video panel the app starts on and lets the carousel build.</summary>
	void To3DView() { Do("click Btn_return", "wait 1"); }

	/// <summary>n swipes in the top strip: positive steps forward (drag left), negative back.</summary>
	void Swipe(int n)
	{
		// A drag from x 1200 to 800 steps forward and the reverse steps back; the wait lets the
		// carousel settle.
		for (int i = 0; i < Math.Abs(n); i++) Do(n > 0 ? "drag 1200 900 800 900" : "drag 800 900 1200 900");
		Do("wait 1");
	}

	/// <summary>
	/// Thirteen forward steps centre icon 12, which loads the wiring scene.
	/// </summary>
	void ToWiring() { To3DView(); Swipe(13); Do("click FloorPlanUI/Carousel/12", "wait 0.5"); }

	static GameObject Icon(string name) { return Find("FloorPlanUI/Carousel/" + name); }
	static float Alpha(string icon) { return Icon(icon).GetComponent<UISprite>().alpha; }
	/// <summary>
	/// Intensity of the first Light under a light group.
	/// </summary>
	static float I(int group) { return Shop.lights[group].GetComponentInChildren<Light>().intensity; }
	static string Pref(string key) { return PlayerPrefs.GetString(key); }
	static Vector3 Cam() { return Find("cam3d").transform.position; }
	/// <summary>
	/// Texture name of page n, counted from 1, under guidePages; the tests read blank as a page not
	/// yet fetched.
	/// </summary>
	static string Page(int n) { return Find("guidePages").transform.GetChild(n - 1).GetComponent<UITexture>().mainTexture.name; }
	static float Cut(string wire) { return Find(wire).GetComponent<Renderer>().material.GetFloat("_Cutoff"); }

	[Fact]
	public void PresetListAndCustomNames()
	{
		LogIn();
		Do("click Btn_Define_Preset");
		// Page 1 of 2 lists the fixed presets with edit buttons, and Down shows page 2 with the
		// three custom names.
		Assert.Equal("Select preset - 1/2", Text("Define_Preset_Screen/lbl_select_preset"));
		Assert.True(Active("Define_Preset_Screen/part1/btn_Edit3"));
		Do("click Btn_Down");
		Assert.Equal("Select preset - 2/2", Text("Define_Preset_Screen/lbl_select_preset"));
		Assert.False(Active("Define_Preset_Screen/part1"));
		for (int i = 1; i <= 3; i++) Assert.Equal("New Preset " + i, Text("EditBox_New Preset" + i));
		Do("click EditBox_New Preset2");
		Assert.Equal("New Preset 2", Text("Password_Screen/lbl_input"));
		Assert.True(Active("Password_Screen/ABC_Keys"));
		// Twelve deletes clear New Preset 2 before NIGHT is typed.
		Type("NIGHT", 12);
		Assert.Equal("NIGHT", Text("EditBox_New Preset2"));
		Do("click Btn_Up");
		Assert.Equal("Select preset - 1/2", Text("Define_Preset_Screen/lbl_select_preset"));
		Do("click Define_Preset_Screen/Btn_back", "click Btn_Define_Preset", "click Btn_Down");
		Assert.Equal("NIGHT", Text("EditBox_New Preset2"));
		// Custom names are stored '|'-joined in slot order.
		Assert.Equal("New Preset 1|NIGHT|New Preset 3", Pref("Define_Preset_Screen_Part2"));
	}

	[Fact]
	public void CustomNames_OnlyTheRenamedSlotChanges()
	{
		PlayerPrefs.SetString("Define_Preset_Screen_Part2", "A|B|C");
		LogIn();
		Do("click Btn_Define_Preset", "click Btn_Down");
		Assert.Equal("C", Text("EditBox_New Preset3"));
		Do("click EditBox_New Preset3");
		// One delete removes C, so Z 1 replaces only the third slot.
		Type("Z 1", 1);
		Assert.Equal("A|B|Z 1", Pref("Define_Preset_Screen_Part2"));
		Assert.Equal("Z 1", Text("EditBox_New Preset3"));
		// Keypad Back leaves the name as it was.
		Do("click EditBox_New Preset1", "click Btn_Delete", "click Key_Q", "click Password_Screen/Btn_Back");
		Assert.Equal("A", Text("EditBox_New Preset1"));
		Assert.Equal("A|B|Z 1", Pref("Define_Preset_Screen_Part2"));
		// The editor's heading takes the custom name the box shows.
		Do("click btn_Edit6");
		Assert.Equal("Define preset Z 1", Text("Define_Preset_Closed/lbl_heading_preset"));
		// Back from page two: the next visit starts on page one.
		Do("click Define_Preset_Closed/Btn_back", "click Define_Preset_Screen/Btn_back", "click Btn_Define_Preset");
		Assert.True(Active("Define_Preset_Screen/part1"));
		Assert.False(Active("Define_Preset_Screen/part2"));
	}

	[Fact]
	public void EditAPreset()
	{
		LogIn();
		// btn_Edit2 opens Stocking, whose first page shows Sales Area and 50% in box 2.
		Do("click Btn_Define_Preset", "click btn_Edit2");
		Assert.Equal("Define preset Stocking", Text("Define_Preset_Closed/lbl_heading_preset"));
		Assert.Equal("Sales Area", Text("Define_Preset_Closed/part1/Sales_Area"));
		Assert.Equal("50%", Text("Percentage_Box2"));
		Do("click Percentage_Box2");
		Assert.Equal("50", Text("Password_Screen/lbl_input"));
		Assert.False(Active("Password_Screen/ABC_Keys"));
		// Two deletes clear 50; the number keypad has no letter keys.
		Type("75", 2);
		Assert.Equal("75%", Text("Percentage_Box2"));
		// Page 1 keeps three fields per row, so Stocking's row 1 owns fields 3 to 5: 50|75|50. Box
		// 2 drives light group 1 at 0.75 and shows Highlight2.
		Assert.Equal("0|0|0|50|75|50", Pref("Define_Preset_Closed_Part1_EditTextBoxes").Substring(0, 14));
		Assert.Equal(0.75f, I(1), 3);
		Assert.True(Active("Shop/Highlight2"));
		Do("click Percentage_Box1");
		// Typed without deletes, 1 joins 50 to give 501, which is over 100, so the error screen
		// shows and box 1 stays at 50%.
		Type("1");
		Assert.True(Active("Error_Screen"));
		Do("click Error_Screen/Btn_Back");
		Assert.Equal("50%", Text("Percentage_Box1"));
		Do("click Sales_Area");
		Assert.True(Active("Password_Screen/ABC_Keys"));
		// Names take letters: ' X' is appended, and the scene label Area1 follows.
		Type(" X");
		Assert.Equal("Sales Area X", Text("Sales_Area"));
		Assert.Equal("Sales Area X", Find("Shop/Area1").GetComponent<TextMesh>().text);
		// There are four pages; the last has no Next and holds toggles for groups 8 to 10.
		Do("click Btn_Next");
		Assert.Equal("Output group of luminaires - 2/4", Text("Define_Preset_Closed/lbl_output_group"));
		Assert.Equal("New Area 2", Text("New_Area2"));
		Do("click Btn_Next", "click Btn_Next");
		Assert.Equal("Output group of luminaires - 4/4", Text("Define_Preset_Closed/lbl_output_group"));
		Assert.False(Active("Define_Preset_Closed/Btn_Next"));
		Assert.Equal("New Area 9", Text("New_Area9"));
		Assert.Equal("On_Button_01", Sprite("Toggle_btn1"));
		Assert.Equal(1f, I(8), 3);
		// Turning toggle 1 off sets group 8 to 0 and hides Highlight9, while group 9 stays on.
		Do("click Toggle_btn1");
		Assert.Equal("Off_Button_01", Sprite("Toggle_btn1"));
		Assert.Equal("Off", Text("Toggle_btn1"));
		Assert.Equal(0f, I(8));
		Assert.Equal(1f, I(9), 3);
		Assert.False(Active("Shop/Highlight9"));
		// Save turns every preview light and highlight off, and reopening starts on page 1.
		Do("click Btn_Save");
		Assert.True(Active("Define_Preset_Screen"));
		for (int g = 0; g < 11; g++) Assert.Equal(0f, I(g));
		for (int h = 1; h <= 11; h++) Assert.False(Active("Shop/Highlight" + h));
		Do("click btn_Edit2");
		Assert.Equal("Output group of luminaires - 1/4", Text("Define_Preset_Closed/lbl_output_group"));
		Assert.False(Active("Define_Preset_Closed/part4"));
	}

	[Fact]
	public void PresetEditor_FieldsFollowRowAndColumn()
	{
		// Seq(from, n) joins n consecutive numbers, e.g. Seq(1, 3) is 1|2|3, so each field shows
		// its own position.
		string Seq(int from, int n) { string[] s = new string[n]; for (int i = 0; i < n; i++) s[i] = "" + (from + i); return string.Join("|", s); }
		PlayerPrefs.SetString("Define_Preset_Closed_Part1_EditTextBoxes", Seq(1, 18));
		PlayerPrefs.SetString("Define_Preset_Closed_Part2_EditTextBoxes", Seq(21, 18));
		PlayerPrefs.SetString("Define_Preset_Closed_Part3_EditTextBoxes", Seq(41, 12));
		// Toggles are all on except fields 12 and 14, which row 4 shows below.
		PlayerPrefs.SetString("Define_Preset_Closed_Part4_ToggleBtns", "1|1|1|1|1|1|1|1|1|1|1|1|0|1|0|1|1|1");
		LogIn();
		// Row 4 (the second custom preset): fields 12-14 of pages 1, 2 and 4, fields 8-9 of page 3.
		Do("click Btn_Define_Preset", "click Btn_Down", "click btn_Edit5");
		// Row 4 owns fields 12 to 14 of page 1, holding 13 to 15.
		Assert.Equal(new[] { "13%", "14%", "15%" }, new[] { Text("Percentage_Box1"), Text("Percentage_Box2"), Text("Percentage_Box3") });
		Do("click Percentage_Box3");
		Type("99", 2);
		// Only field 14 becomes 99, and box 3 drives group 2.
		Assert.Equal(Seq(1, 14) + "|99|" + Seq(16, 3), Pref("Define_Preset_Closed_Part1_EditTextBoxes"));
		Assert.Equal(0.99f, I(2), 3);
		Do("click Btn_Next");
		// Page 2 repeats the pattern: fields 12 to 14 hold 33 to 35.
		Assert.Equal(new[] { "33%", "34%", "35%" }, new[] { Text("Percentage_Box4"), Text("Percentage_Box5"), Text("Percentage_Box6") });
		Do("click Percentage_Box4");
		Type("5", 2);
		Assert.Equal(Seq(21, 12) + "|5|" + Seq(34, 5), Pref("Define_Preset_Closed_Part2_EditTextBoxes"));
		Do("click Btn_Next");
		// Page 3 has two fields per row, so row 4 owns fields 8 and 9, holding 49 and 50; box 8
		// drives group 7.
		Assert.Equal(new[] { "49%", "50%" }, new[] { Text("Percentage_Box7"), Text("Percentage_Box8") });
		Do("click Percentage_Box8");
		Type("7", 2);
		Assert.Equal(Seq(41, 9) + "|7|" + Seq(51, 2), Pref("Define_Preset_Closed_Part3_EditTextBoxes"));
		Assert.Equal(0.07f, I(7), 3);
		Do("click Btn_Next");
		// Page 4's toggles for row 4 read off, on, off, and only the highlight of the toggle that
		// is on shows.
		Assert.Equal(new[] { "Off_Button_01", "On_Button_01", "Off_Button_01" }, new[] { Sprite("Toggle_btn1"), Sprite("Toggle_btn2"), Sprite("Toggle_btn3") });
		Assert.True(Active("Shop/Highlight10"));
		Assert.False(Active("Shop/Highlight11"));
		// Turning toggle 3 on sets field 14 to 1 and group 10 to full.
		Do("click Toggle_btn3");
		Assert.Equal("1|1|1|1|1|1|1|1|1|1|1|1|0|1|1|1|1|1", Pref("Define_Preset_Closed_Part4_ToggleBtns"));
		Assert.Equal(1f, I(10), 3);
		// Back from page 4 switches previews and highlights off.
		Do("click Define_Preset_Closed/Btn_back");
		Assert.True(Active("Define_Preset_Closed/part3"));
		Assert.Equal(0f, I(10));
		Assert.False(Active("Shop/Highlight10"));
		// Names are shared by every preset: column n of a page's name record.
		Do("click New_Area6");
		// Ten deletes clear New Area 6. The page 3 name record holds two names, and B replaces the
		// second and the scene label Area8.
		Type("B", 10);
		Assert.Equal("New Area 5|B", Pref("Define_Preset_Closed_Part3"));
		Assert.Equal("B", Find("Shop/Area8").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void Keypad_PercentageOver100IsRefused()
	{
		LogIn();
		// Box 1 of the first row is field 0 of the page 1 record and drives group 0.
		Do("click Btn_Define_Preset", "click btn_Edit1", "click Percentage_Box1");
		Type("75");
		Assert.Equal("75%", Text("Percentage_Box1"));
		Assert.StartsWith("75|", Pref("Define_Preset_Closed_Part1_EditTextBoxes"));
		// 101 and 1000 both open the error screen in place of the editor and leave the stored 75
		// untouched.
		foreach (string over in new[] { "101", "1000" })
		{
			Do("click Percentage_Box1");
			Type(over, 2);
			Assert.True(Active("Error_Screen"));
			Assert.False(Active("Define_Preset_Closed"));
			Assert.StartsWith("75|", Pref("Define_Preset_Closed_Part1_EditTextBoxes"));
			Do("click Error_Screen/Btn_Back");
			Assert.False(Active("Error_Screen"));
			Assert.Equal("75%", Text("Percentage_Box1"));
		}
		// 100 is accepted and gives full intensity.
		Do("click Percentage_Box1");
		Type("100", 2);
		Assert.StartsWith("100|", Pref("Define_Preset_Closed_Part1_EditTextBoxes"));
		Assert.Equal(1f, I(0), 3);
	}

	[Fact]
	public void Carousel()
	{
		To3DView();
		// The centred icon has alpha 1, its neighbours 0.5, the next ones 0.3, and those further
		// out are hidden; guide starts centred, with manual to its left and icon 0 to its right.
		Assert.Equal(1f, Alpha("guide"));
		Assert.Equal(new[] { 0.5f, 0.3f, 0f }, new[] { Alpha("manual"), Alpha("userCases"), Alpha("storewise_passwrd") });
		Assert.Equal(new[] { 0.5f, 0.3f, 0f }, new[] { Alpha("0"), Alpha("1"), Alpha("2") });
		Assert.InRange(Icon("guide").transform.localPosition.x, -5f, 5f);
		Assert.Equal(-218f, Icon("manual").transform.localPosition.x, 2);
		// Offsets grow to 218 and then 390, and icon 12, far out, sits at 520.
		Assert.Equal(218f, Icon("0").transform.localPosition.x, 2);
		Assert.Equal(390f, Icon("1").transform.localPosition.x, 2);
		Assert.Equal(520f, Icon("12").transform.localPosition.x, 2);
		Swipe(1);
		Assert.Equal(1f, Alpha("0"));
		Assert.Equal(0.5f, Alpha("guide"));
		// Clicking an icon that is not centred does nothing. Clicking the centred icon 0 opens its
		// video link, which shows in the output.
		Do("click FloorPlanUI/Carousel/guide");
		Assert.False(Active("FloorPlanUI/pdfPanel"));
		Do("click FloorPlanUI/Carousel/0");
		Assert.Contains("open url: https://www.youtube.com/watch?v=zgoPN8qpKZ0", output.ToString());
		Swipe(-1);
		// A centred guide opens its document panel and hides the 3D camera and the carousel until
		// return.
		Do("click FloorPlanUI/Carousel/guide");
		Assert.True(Active("FloorPlanUI/pdfPanel/pdfLeftSide/innerContainer/guidePages"));
		Assert.False(Active("manualPages"));
		Assert.False(Active("cam3d"));
		Assert.False(Active("FloorPlanUI/Carousel"));
		Do("click pdfReturnBtn");
		Assert.True(Active("cam3d"));
		Assert.True(Active("FloorPlanUI/Carousel"));
		Swipe(13);
		Assert.Equal(1f, Alpha("12"));
		Do("click FloorPlanUI/Carousel/12", "wait 0.5");
		// Icon 12 loads scene 2 behind a loading screen.
		Assert.Equal(2, Engine.LoadedLevel);
		Assert.True(Active("loading"));
	}

	[Fact]
	public void Carousel_SteppingRules()
	{
		To3DView();
		// Too short (under 0.12 of partWidth 1000), left of the strip, or in the lower area: no step.
		Do("drag 1200 900 1100 900", "drag 300 900 100 900", "drag 1200 300 800 300", "wait 1");
		Assert.Equal(1f, Alpha("guide"));
		// One step per swipe, however long.
		Do("drag 1800 900 400 900", "wait 1");
		Assert.Equal(1f, Alpha("0"));
		// config, four steps before guide, is the first icon; a further back step stays on it.
		Swipe(-5);
		Assert.Equal(1f, Alpha("config"));
		Assert.Equal(0.5f, Alpha("storewise_passwrd"));
		Swipe(-1);
		Assert.Equal(1f, Alpha("config"));
		// Icon 12 is the last, and a further forward step stays there.
		Swipe(17);
		Assert.Equal(1f, Alpha("12"));
		Assert.Equal(0.5f, Alpha("11"));
		Swipe(1);
		Assert.Equal(1f, Alpha("12"));
		Assert.Equal(0.3f, Alpha("10"));
		Assert.Equal(0f, Alpha("9"));
	}

	[Fact]
	public void CameraSwipe()
	{
		Vector3 start = Cam();
		// The video panel the app starts on blocks swipes.
		Do("drag 1200 300 800 300", "wait 1");
		Assert.Equal(0f, (start - Cam()).magnitude);
		To3DView();
		// A lower drag turns the camera at once; it keeps easing for about 2 s and settles within
		// one more second.
		Do("drag 1200 300 800 300");
		Vector3 turned = Cam();
		Assert.True((start - turned).magnitude > 1f);
		Do("wait 2");
		Vector3 eased = Cam();
		Assert.True((turned - eased).magnitude > 0.5f);
		Do("wait 1");
		Assert.True((eased - Cam()).magnitude < 0.05f);
		// Round the pivot at the origin: height and distance kept.
		Assert.Equal(6f, Cam().y, 3);
		Assert.Equal(12f, new Vector3(Cam().x, 0, Cam().z).magnitude, 2);
		// The carousel does not step on a lower drag.
		Assert.Equal(1f, Alpha("guide"));
	}

	[Fact]
	public void DocumentViewer()
	{
		MoviePlayer video0 = Find("video_panel/videoZoomArea/video0").GetComponent<MoviePlayer>();
		// Full screen swaps the sprite, hides the right side and scales the zoom area to 1.4, and
		// a second click undoes it.
		Do("click fullScreenVideo");
		Assert.Equal("collapse_fs2", Sprite("fullScreenVideo"));
		Assert.False(Active("video_panel/RightSideObj"));
		Assert.Equal(1.4f, Find("videoZoomArea").transform.localScale.x, 3);
		Do("click fullScreenVideo");
		Assert.Equal("expand_fs2", Sprite("fullScreenVideo"));
		Assert.True(Active("video_panel/RightSideObj"));
		Assert.True(video0.videoFrame > 0);
		// Return closes the panel, shows the 3D camera and rewinds the video to frame 0.
		Do("click Btn_return");
		Assert.False(Active("video_panel"));
		Assert.True(Active("cam3d"));
		Assert.Equal(0, video0.videoFrame);
		Do("wait 1", "click FloorPlanUI/Carousel/guide", "wait 0.1");
		// The guide opens on page 1, with pages 1 and 3 fetched and pages 2 and 4 still blank.
		Assert.Equal("1", Text("pageNo"));
		Assert.Equal(new[] { "page1", "blank", "page3", "blank" }, new[] { Page(1), Page(2), Page(3), Page(4) });
		Transform page = Find("guidePages").transform;
		// Zoom steps by 0.2: two ins give 1.4, one out gives 1.2, and four more give 2.
		Do("click zoomIn", "click zoomIn");
		Assert.Equal(1.4f, page.localScale.x, 3);
		Do("click ZoomOut");
		Assert.Equal(1.2f, page.localScale.x, 3);
		Do("click zoomIn", "click zoomIn", "click zoomIn", "click zoomIn");
		Assert.Equal(2f, page.localScale.x, 3);
		// Full screen scales the page area to 1.41, and back to 1.
		Do("click fullScreenBtn");
		Assert.Equal("collapse_fs", Sprite("fullScreenBtn"));
		Assert.Equal(1.41f, Find("pdfLeftSide").transform.localScale.x, 3);
		Do("click fullScreenBtn");
		Assert.Equal("expand_fs", Sprite("fullScreenBtn"));
		Assert.Equal(1f, Find("pdfLeftSide").transform.localScale.x, 3);
		UIScrollBar bar = Find("pdfScrollBar").GetComponent<UIScrollBar>();
		// Contents entry 1 moves the bar to 0.5 and shows page 3. It marks that entry orange and
		// the rest white, and fetches page 5 while page 4 stays blank.
		Do("click FloorPlanUI/pdfPanel/guideContents/1", "wait 0.1");
		Assert.Equal(0.5f, bar.value);
		Assert.Equal("3", Text("pageNo"));
		Assert.Equal(new Color(1f, 0.6f, 0f), Find("FloorPlanUI/pdfPanel/guideContents/1").GetComponent<UILabel>().color);
		Assert.Equal(Color.white, Find("FloorPlanUI/pdfPanel/guideContents/0").GetComponent<UILabel>().color);
		Assert.Equal("page5", Page(5));
		Assert.Equal("blank", Page(4));
		// Each scroll step moves the bar by 0.05: three downward steps give 0.65 and one upward
		// step 0.6.
		Do("scroll -1", "scroll -1", "scroll -1");
		Assert.Equal(0.65f, bar.value, 3);
		Do("scroll 1");
		Assert.Equal(0.6f, bar.value, 3);
		Do("click FloorPlanUI/pdfPanel/guideContents/2");
		Assert.Equal("5", Text("pageNo"));
		// The contents' video link opens the same address as carousel icon 0.
		Do("click FloorPlanUI/pdfPanel/guideContents/videoLink");
		Assert.Contains("open url: https://www.youtube.com/watch?v=zgoPN8qpKZ0", output.ToString());
		Transform inner = Find("innerContainer").transform;
		Do("click FloorPlanUI/pdfPanel/guideContents/0", "click fullScreenBtn", "wait 1");
		// fullY records the container's full-screen height with the bar at 0, to compare with the
		// next document.
		float fullY = inner.localPosition.y;
		Do("click pdfcloseBtn");
		Assert.False(Active("FloorPlanUI/pdfPanel"));
		Assert.True(Active("cam3d"));
		Assert.True(Active("FloorPlanUI/Carousel"));

		// Closed zoomed in full screen with the bar at 0, another document opens with its pages, out of
		// full screen, at zoom 1.
		Swipe(-1);
		Do("click FloorPlanUI/Carousel/manual", "wait 0.1");
		// manual shows its first page at scale 1 with a blank base texture.
		Assert.Equal("page1", Find("manualPages/page1").GetComponent<UITexture>().mainTexture.name);
		Assert.Equal(1f, Find("pdfLeftSide").transform.localScale.x, 3);
		Assert.Equal("blank", Find("pdf_base_texture").GetComponent<UITexture>().mainTexture.name);
		// Full screen and one zoom give the same container height as before and zoom 1.2, not the
		// guide's 2.
		Do("wait 1", "click fullScreenBtn", "click zoomIn");
		Assert.Equal(fullY, inner.localPosition.y, 3);
		Assert.Equal(1.2f, Find("manualPages").transform.localScale.x, 3);
	}

	[Fact]
	public void Documents_PageCounterAndFetchWindow()
	{
		To3DView();
		// Opened, the bar (at 0) fetches page 1 and the one two ahead; a jump before they arrive
		// moves the counter but fetches nothing.
		Do("click FloorPlanUI/Carousel/guide", "click FloorPlanUI/pdfPanel/guideContents/2", "wait 0.1");
		// After the jump the counter shows 5 while page 5 is still blank; a scroll then fetches
		// page 5 but not page 4.
		Assert.Equal("5", Text("pageNo"));
		Assert.Equal(new[] { "page1", "blank", "page3", "blank", "blank" }, new[] { Page(1), Page(2), Page(3), Page(4), Page(5) });
		Do("scroll 1", "wait 0.1");
		Assert.Equal("5", Text("pageNo"));
		Assert.Equal("page5", Page(5));
		Assert.Equal("blank", Page(4));
		// A document read by scrolling its pages: one page per 1600 units, one step a frame, 1 to 5.
		GameObject doc = Find("guidePages");
		Transform inner = Find("innerContainer").transform;
		// With the tag changed, the counter follows the container's height: 1700 / 1600 is 1.06,
		// page 2; 5000 gives 3.1, page 4; 99999 stops at 5; and 1000 gives page 1.
		doc.tag = "notloadtexture";
		inner.localPosition = new Vector3(0, 1700, 0);
		Do("wait 0.5");
		Assert.Equal("2", Text("pageNo"));
		inner.localPosition = new Vector3(0, 5000, 0);
		Do("wait 0.5");
		Assert.Equal("4", Text("pageNo"));
		inner.localPosition = new Vector3(0, 99999, 0);
		Do("wait 0.5");
		Assert.Equal("5", Text("pageNo"));
		inner.localPosition = new Vector3(0, 1000, 0);
		Do("wait 0.5");
		Assert.Equal("1", Text("pageNo"));
	}

	[Fact]
	public void WiringWalkthrough()
	{
		ToWiring();
		Assert.Equal(2, Engine.LoadedLevel);
		AudioSource music = Find("code").GetComponent<AudioSource>();
		// The scene opens on intro music and a loading label. After 4 s the home button shows, the
		// loading UI hides and the music switches to wiring_loop.
		Assert.Equal("intro", music.clip.name);
		Assert.True(music.isPlaying);
		Assert.Equal("Loading...", Text("Ui_Root/loadingTxt"));
		Assert.False(Active("homeBtn"));
		Do("wait 4");
		Assert.True(Active("homeBtn"));
		Assert.False(Active("Ui_Root"));
		Assert.Equal("wiring_loop", music.clip.name);
		// 22 s later wire 1 is drawn (cutoff 0) and wire 2 is not, Camera3 is on, and Light1's
		// intensity is changing.
		Do("wait 22");
		Assert.Equal(0f, Cut("wire1_1stPart"));
		Assert.Equal(0f, Cut("wire1_2ndPart"));
		Assert.Equal(1f, Cut("wire2_1stPart"));
		Assert.True(Active("Camera3"));
		Assert.Equal("cam_anim2", Find("Main Camera").GetComponent<Animation>().playing);
		float a = Find("area1/Light1").GetComponent<Light>().intensity;
		Do("wait 0.5");
		Assert.NotEqual(a, Find("area1/Light1").GetComponent<Light>().intensity);
		// Home returns to scene 1's splash screen.
		Do("click homeBtn");
		Assert.Equal(1, Engine.LoadedLevel);
		Assert.True(Active("Splash_Screen"));

		// One full run: at about 130 s the sensor blinks under Camera2, then scene 1 comes back.
		ToWiring();
		// After 131 s the sensor wire is drawn and Camera2 plays. Eight samples 0.25 s apart catch
		// 3 to 5 red frames, each with wareHouseArea shown.
		Do("wait 131");
		Assert.Equal(0f, Cut("wire6_2ndPart"));
		Assert.Equal(0f, Cut("sensor_wire"));
		Assert.False(Active("Main Camera"));
		Assert.Equal("cam2_anim", Find("Camera2").GetComponent<Animation>().playing);
		Renderer sensor = Find("sensor").GetComponent<Renderer>();
		int red = 0, shown = 0;
		for (int i = 0; i < 8; i++) { Do("wait 0.25"); if (sensor.material.color.Equals(Color.red)) red++; if (Active("wareHouseArea")) shown++; }
		Assert.InRange(red, 3, 5);
		Assert.Equal(red, shown);
		// Six seconds later the main camera returns with area4, and 12 s more end the run in scene
		// 1.
		Do("wait 6");
		Assert.True(Active("Main Camera"));
		Assert.Equal("cam_anim3", Find("Main Camera").GetComponent<Animation>().playing);
		Assert.True(Active("area4"));
		Do("wait 12");
		Assert.Equal(1, Engine.LoadedLevel);
		Assert.True(Active("Splash_Screen"));
	}

	[Fact]
	public void MovieProgress()
	{
		MoviePlayer movie = Find("video_panel/videoZoomArea/video0").GetComponent<MoviePlayer>();
		UISlider bar = Find("video_panel/videoBaseBar").GetComponent<UISlider>();
		// After 5 s the video is near frame 150, about 30 frames a second, and the bar reads frame
		// / 300.
		Do("wait 5");
		Assert.InRange(movie.videoFrame, 140, 160);
		Assert.Equal(movie.videoFrame / 300f, bar.value, 4);
		// By 11 s the bar has reached 1.
		Do("wait 6");
		Assert.Equal(1f, bar.value);
		// Return closes the panel and rewinds the video.
		Do("click Btn_return");
		Assert.Equal(0, movie.videoFrame);
	}
}
