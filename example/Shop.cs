using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Scene 1 beside the menus: the 3D shop (light groups, area names and highlights, cam3d), the
/// carousel of documents and videos, the document viewer, the video panel, the schedule button and
/// panel, and the object "code" with MainUI, VideoPlayer, AudioSource and VersionManager.
/// </summary>
public static class Shop
{
	/// <summary>The 11 area names, the 11 area highlights and the 12 light groups, shared with the screens.</summary>
	public static TextMesh[] areas;
	public static GameObject[] highlights;
	public static GameObject[] lights;

	// Objects of this load by the name given at creation, for BuildCode's wiring.
	static Dictionary<string, GameObject> all;
	static GameObject[] docs, contents, videos;
	static Texture2D blank;

	static readonly string[] docNames = { "guide", "manual", "userCases", "storewise_passwrd", "config" };
	public static readonly string[] DocTitles = { "Configuration", "Store-wise passwords", "User cases", "Manual", "Guide" };
	public static readonly string[] VideoTitles = { "Introduction", "Log-in", "Home screen", "Manual override", "Day profiles", "Recurrence",
		"Profile presets", "Light tests", "Time zone", "Preset list", "Edit a preset", "Overview", "Wiring" };
	public const int Pages = 5;

	public static void RegisterPrefabs()
	{
		// VideoPlayer.Play clones it once per video and reads its UISprite and the UILabel below it.
		GameObject btn = Engine.Prefab("videoIconBtn");
		btn.AddComponent<UISprite>().spriteName = "Mov_Button_WithoutGlow";
		Label("title", btn, "");
	}

	public static void Build()
	{
		all = new Dictionary<string, GameObject>();
		blank = new Texture2D(1, 1) { name = "blank" };

		// The 3D shop. MainUI groups the first 11 light groups in order; the 12th stays ungrouped.
		GameObject shop = Go("Shop");
		lights = new GameObject[12]; areas = new TextMesh[11]; highlights = new GameObject[11];
		for (int i = 0; i < 12; i++) { lights[i] = Go("LightGroup" + (i + 1), shop); for (int j = 1; j <= 2; j++) Go("Light" + j, lights[i]).AddComponent<Light>().intensity = 1f; }
		for (int i = 0; i < 11; i++) areas[i] = Go("Area" + (i + 1), shop).AddComponent<TextMesh>();
		for (int i = 0; i < 11; i++) { highlights[i] = Go("Highlight" + (i + 1), shop, false); highlights[i].AddComponent<MeshRenderer>(); highlights[i].AddComponent<blinkAreaHighlght>(); }
		GameObject cam3d = Go("cam3d"); cam3d.transform.position = new Vector3(0, 6, -12); cam3d.AddComponent<Camera>().rect = new Rect(0, 0.3f, 1, 0.7f);

		// The document viewer: five documents of placeholder pages in one scroll view, one contents
		// list each, and one scroll bar whose changes fetch the open document's pages.
		GameObject ui = Go("FloorPlanUI");
		GameObject pdf = Go("pdfPanel", ui, false), left = Go("pdfLeftSide", pdf), inner = Go("innerContainer", left);
		inner.AddComponent<UIPanel>(); inner.AddComponent<UIScrollView>();
		GameObject bar = Go("pdfScrollBar", left);
		UIScrollBar sb = bar.AddComponent<UIScrollBar>();
		bar.AddComponent<SliderUpdateOnSroll>().sliderScrollPower = 0.05f;
		Sprite("scrollBg", bar, "scroll_bg"); Sprite("scrollFg", bar, "scroll_fg");
		UILabel pageNo = Label("pageNo", pdf, "1");
		docs = new GameObject[5]; contents = new GameObject[5];
		for (int d = 0; d < 5; d++)
		{
			PageData pd = Go(docNames[d] + "Pages", inner, false).AddComponent<PageData>();
			docs[d] = pd.gameObject; pd.pdf_page_no = pageNo; pd.innerPage = inner; pd.loading = blank; pd.url = new string[Pages];
			for (int p = 0; p < Pages; p++) { pd.url[p] = Path.Combine(AppContext.BaseDirectory, "Pages", "page" + (p + 1) + ".png"); Go("page" + (p + 1), docs[d]).AddComponent<UITexture>().mainTexture = blank; }
			// Inspector wiring: the scroll bar's onChange calls loadPageTexture of the open document, and so
			// does the document's first showing, since opening it may leave the bar where it stands.
			EventDelegate fetch = new EventDelegate(() => { if (pd.gameObject.activeInHierarchy) pd.loadPageTexture(Mathf.RoundToInt(sb.value * (Pages - 1)), Pages); });
			sb.onChange.Add(fetch);
			docs[d].AddComponent<StartEvent>().onStart = fetch;
			PageToContentLink link = Go(docNames[d] + "Contents", pdf, false).AddComponent<PageToContentLink>();
			contents[d] = link.gameObject; link.scrollBar = sb; link.textColor = new Color(1f, 0.6f, 0f); link.pageLink = new float[] { 0f, 0.5f, 1f };
			link.contentList = new GameObject[3];
			for (int c = 0; c < 3; c++) link.contentList[c] = Label("entry" + (c + 1), contents[d], "Page " + (2 * c + 1)).gameObject;
		}
		Label("videoLink", contents[0], "Watch the video").gameObject.AddComponent<PdfToVideoConnector>().videoId = 0;
		Go("pdf_base_texture", pdf).AddComponent<UITexture>().mainTexture = blank;
		Sprite("scroll_bg_sprite", pdf, "scroll_bg"); Label("pdf_header", pdf, ""); Go("leftSideText", pdf).AddComponent<UITexture>();
		Sprite("zoomIn", pdf, "zoom_in"); Sprite("ZoomOut", pdf, "zoom_out"); Sprite("fullScreenBtn", pdf, "expand_fs");
		Sprite("pdfReturnBtn", pdf, "return"); Sprite("pdfcloseBtn", pdf, "close");

		// The video panel, at the root so that VideoPlayer.Play finds its icon list by path. No script
		// opens it, so the app starts on it, playing the first video (TestComplete moves the progress
		// bar); its return/close buttons rewind that video and lead to the 3D view.
		GameObject vid = Go("video_panel"), zoom = Go("videoZoomArea", vid), right = Go("RightSideObj", vid);
		videos = new GameObject[13];
		for (int i = 0; i < 13; i++) { videos[i] = Go("video" + i, zoom, i == 0); videos[i].AddComponent<MoviePlayer>().movie.demux.videoStreamInfo.frameCount = 300; videos[i].AddComponent<playVideo>(); }
		Go("Right_Scrooll_Obj", right); Go("video_scrollbar", right).AddComponent<UIScrollBar>(); Sprite("videoIconBtn", right, "Mov_Button_00");
		Go("sound_slider", Go("soundsliderPanel", vid)).AddComponent<UISlider>();
		videos[0].AddComponent<TestComplete>().videobar = Go("videoBaseBar", vid).AddComponent<UISlider>().gameObject; Go("videoSlider", vid).AddComponent<UISlider>();
		Label("remainingTxt", vid, "00:00"); Label("totalTimeTxt", vid, "00:00"); Label("videoNameTxt", vid, "");
		Sprite("fullScreenVideo", vid, "expand_fs2"); Sprite("Btn_return", vid, "return"); Sprite("videoCloseBtn", vid, "close").name = "Btn_return";

		// The carousel: SwipeControl turns cam3d round this pivot and steps CarouselManager, which
		// clones the hidden template icon once per title. maxValue 0 makes every swipe an edge swipe;
		// with partWidth 1000 a swipe steps once it has gone 120 pixels.
		GameObject icons = Go("Carousel", ui);
		UISprite tpl = Sprite("pdfVideoObj", icons, "Pdf_Button_00", false); tpl.width = 330; tpl.gameObject.AddComponent<TweenScale>(); Label("title", tpl.gameObject, "");
		GameObject pivot = Go("SwipeControl");
		SwipeControl swipe = pivot.AddComponent<SwipeControl>();
		CarouselManager cm = pivot.AddComponent<CarouselManager>();
		cm.pdfVideoObj = tpl.gameObject; cm.pdfHOD = pdf; cm.cam3d = cam3d.GetComponent<Camera>(); cm.innerContainer = inner; cm.Pdf_IconTitle = DocTitles; cm.Video_IconTitle = VideoTitles;
		swipe.partWidth = 1000; swipe.maxValue = 0; swipe.cam3d = cam3d; swipe.pdfRect = icons; swipe.carouselObj = cm; swipe.pdfHOD = pdf; swipe.videoHOD = vid;

		// MainUI's schedule button (with its fast-forward), panel and countdown.
		GameObject sched = Sprite("scheduleBtn", ui, "schedule", false).gameObject;
		Sprite("fastForword", sched, "fastForword");
		GameObject pnl = Go("schedulePnl", ui, false);
		Label("startTimeTxt", pnl, ""); Label("endTimeTxt", pnl, ""); Sprite("fastForword2", pnl, "fastForword"); Sprite("closeBtn", pnl, "close");
		Label("timerTxt", ui, "", false);
	}

	/// <summary>"code", made after the screens so that their Start runs before MainUI.Start hides them.</summary>
	public static void BuildCode()
	{
		GameObject code = Go("code");
		code.AddComponent<VersionManager>().targetVersion = 1;
		code.AddComponent<AudioSource>();
		MainUI m = code.AddComponent<MainUI>();
		m.scheduleBtn = O("scheduleBtn"); m.schedulePnl = O("schedulePnl"); m.fastForwordBtn = O("fastForword"); m.fastForwordBtn2 = O("fastForword2");
		m.startTimeTxt = O("startTimeTxt"); m.endTimeTxt = O("endTimeTxt"); m.closeBtn = O("closeBtn"); m.timerTxt = O("timerTxt");
		m.lights = lights; m.area_highlight = highlights; m.areas = areas;
		VideoPlayer v = code.AddComponent<VideoPlayer>();
		v.videoPnl = O("video_panel"); v.pdfPanel = O("pdfPanel"); v.soundsliderPanel = O("soundsliderPanel"); v.videoBaseBar = O("videoBaseBar");
		v.pdfcloseBtn = O("pdfcloseBtn"); v.innerContainer = O("innerContainer"); v.fullScreenBtn = O("fullScreenBtn"); v.fullScreenVideo = O("fullScreenVideo");
		v.videoZoomArea = O("videoZoomArea"); v.rightPartVideoPanel = O("RightSideObj"); v.pdfLeftSideContainer = O("pdfLeftSide"); v.Obj_slider = O("Carousel");
		v.UIRootOfFloorPlan = O("FloorPlanUI"); v.pdfScrollBar = O("pdfScrollBar"); v.closeBtn = O("videoCloseBtn"); v.returnBtn = O("Btn_return");
		v.pdfReturnBtn = O("pdfReturnBtn"); v.remainingTxt = O("remainingTxt"); v.totalTimeTxt = O("totalTimeTxt"); v.videoSlider = O("videoSlider");
		v.videoNameTxt = O("videoNameTxt"); v.videoIconBtn = O("videoIconBtn"); v.sound_slider = O("sound_slider"); v.cam3d = O("cam3d");
		v.video_scrollbar = O("video_scrollbar"); v.pdf_base_texture = O("pdf_base_texture"); v.scroll_bg_sprite = O("scroll_bg_sprite");
		v.pdf_textures = new Texture[] { blank, new Texture2D(1, 1) { name = "blank_fs" } }; v.videos = videos; v.videosEndTimer = new float[videos.Length];
		v.leftSideText = O("leftSideText").GetComponent<UITexture>(); v.pdfList = docs; v.pdf_header = new GameObject[] { O("pdf_header") }; v.pdfContentList = contents;
		v.zoomIn = O("zoomIn"); v.ZoomOut = O("ZoomOut"); v.pdf_count_lbl = O("pageNo").GetComponent<UILabel>();
		v.carouselCls = O("SwipeControl").GetComponent<CarouselManager>();
		v.carouselCls.videoPlayer = v;
	}

	static GameObject O(string name) { return all[name]; }

	internal static GameObject Go(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		if (!active) go.SetActive(false);
		if (all != null) all[name] = go;
		return go;
	}

	internal static UILabel Label(string name, GameObject parent, string text, bool active = true)
	{
		UILabel l = Go(name, parent, active).AddComponent<UILabel>(); l.text = text; return l;
	}

	internal static UISprite Sprite(string name, GameObject parent, string sprite, bool active = true)
	{
		UISprite s = Go(name, parent, active).AddComponent<UISprite>(); s.spriteName = sprite; return s;
	}
}

/// <summary>Scene script: runs its delegate when its object is first shown.</summary>
public class StartEvent : MonoBehaviour
{
	public EventDelegate onStart;
	void Start() { onStart.Execute(); }
}
