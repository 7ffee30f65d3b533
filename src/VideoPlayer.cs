/*
 * Runs the document and video panels of the UI. Start wires the buttons to two click handlers and,
 * half a second later, captures the scroll view's resting position and clip offset. resetPdfPanel
 * shows one document page and restores scroll and zoom when the document changes. OnpdfBtnClick
 * toggles the full-screen layouts and steps the page zoom, and the return and close buttons hide
 * panels and bring back the 3D camera. Choosing a video opens its web address by index, and Play
 * builds the icon list once and then refreshes its highlight and scroll position.
 */
using UnityEngine;

public class VideoPlayer : MonoBehaviour
{
	public GameObject videoPnl, pdfPanel, soundsliderPanel,videoBaseBar, pdfcloseBtn, innerContainer, fullScreenBtn, fullScreenVideo ;
    public GameObject videoZoomArea, rightPartVideoPanel, pdfLeftSideContainer, Obj_slider, UIRootOfFloorPlan, pdfScrollBar;
    public GameObject closeBtn, returnBtn, pdfReturnBtn, remainingTxt, totalTimeTxt, videoSlider, videoNameTxt, videoIconBtn, sound_slider;
    public GameObject cam3d, video_scrollbar;
    public GameObject pdf_base_texture, scroll_bg_sprite;
    public Texture[] pdf_textures;
    private bool _canPlay;
    public GameObject[] videos;
    /// <summary>
    /// One object per video index; the return button resets the playVideo component on the one at
    /// videoIndex.
    /// </summary>
    public float[] videosEndTimer;
	private Vector3 defaultscrollView, offSetScrollView;

    public UITexture leftSideText;
    public GameObject[] pdfList, pdf_header, pdfContentList;
    public GameObject zoomIn, ZoomOut;
    /// <summary>
    /// Base of the icon column; Play uses only its y and z.
    /// </summary>
    private Vector3 pos_videoicon;
    float sliderValue;

	GameObject currentActivePage;

	/// <summary>
	/// Starts at -1 so the first call to resetPdfPanel always resets position, scale and scroll.
	/// </summary>
	int lastActivePdf = -1;

    public UILabel pdf_count_lbl;

	/// <summary>
	/// The page that zoom scales and that resetPdfPanel hides before showing the next one.
	/// </summary>
	public GameObject SetCurrentActivePage
	{
		get{ return currentActivePage;}
		set{ currentActivePage = value;}
	}
    public CarouselManager carouselCls;
	/// <summary>
	/// Page zoom, stepped by 0.2 by the zoom buttons and reset to 1 for each document.
	/// </summary>
	float scaleFactor = 1f;
	void Start ()
	{
		sliderValue = videoBaseBar.GetComponent<UISlider>().value;     
        // Close and return buttons share OntBtnClick, while the zoom, full-screen and video-icon
        // buttons share OnpdfBtnClick; both switch on the GameObject name, so these objects' names
        // pick the branch.
        UIEventListener.Get(closeBtn).onClick += OntBtnClick;
        UIEventListener.Get(returnBtn).onClick += OntBtnClick;
        UIEventListener.Get(leftSideText.gameObject).onHover += OnHoverClick;
        UIEventListener.Get(pdfReturnBtn).onClick += OntBtnClick;
        UIEventListener.Get(pdfcloseBtn).onClick += OntBtnClick;
		UIEventListener.Get (zoomIn).onClick += OnpdfBtnClick;
		UIEventListener.Get (ZoomOut).onClick += OnpdfBtnClick;
		UIEventListener.Get (fullScreenBtn).onClick += OnpdfBtnClick;
		UIEventListener.Get (fullScreenVideo).onClick += OnpdfBtnClick;
		UIEventListener.Get(videoIconBtn).onClick += OnpdfBtnClick;

        // One slot per video for the icon buttons that Play creates.
        add_VideoIcons = new GameObject[videos.Length];
		// The delayed capture records the resting scroll position and clip offset that
		// resetPdfPanel and zoom-out later restore.
		Invoke ("updateOffset",0.5f);
	}
	void updateOffset()
	{
		defaultscrollView = innerContainer.transform.localPosition;
		offSetScrollView = new Vector3(innerContainer.gameObject.GetComponent<UIPanel> ().clipOffset.x,innerContainer.gameObject.GetComponent<UIPanel>().clipOffset.y, 0);
	}
	/// <summary>
	/// Same capture as updateOffset, but with the clip offset raised by 50 units in y.
	/// </summary>
	void updateOffset2()
	{
		defaultscrollView = innerContainer.transform.localPosition;
		float y_offset = innerContainer.gameObject.GetComponent<UIPanel> ().clipOffset.y;
		y_offset+=50;
		offSetScrollView = new Vector3(innerContainer.gameObject.GetComponent<UIPanel> ().clipOffset.x,y_offset, 0);

	}


    /// <summary>
    /// pdfListIndex indexes both pdfList and pdfContentList, so the two arrays must line up. All
    /// content entries and the previous page are hidden first, then the chosen page and its content
    /// are shown.
    /// </summary>
    public void resetPdfPanel(int pdfListIndex)
    {
        for(int i=0;i<pdfContentList.Length;i++)
        {
            pdfContentList[i].SetActive(false);
        }
		if (SetCurrentActivePage != null)
						SetCurrentActivePage.SetActive (false);

		SetCurrentActivePage = pdfList [pdfListIndex];
        pdfContentList[pdfListIndex].SetActive(true);
		SetCurrentActivePage.SetActive (true);

		Obj_slider.SetActive (false);
		// Position, scale, clip offset and scroll bar go back to their defaults only when a
		// different document opens; reopening the same one keeps the reader's place.
		if (lastActivePdf != pdfListIndex) {
						pdfLeftSideContainer.transform.localPosition = new Vector3 (-256, 0, 0);
						pdfLeftSideContainer.transform.localScale = new Vector3 (1, 1, 1);
						innerContainer.gameObject.GetComponent<UIPanel> ().clipOffset = new Vector2 (offSetScrollView.x, offSetScrollView.y);
						innerContainer.transform.localPosition = defaultscrollView;
						pdfLeftSideContainer.GetComponentInChildren<UIScrollBar> ().value = 0;
				}
		// A document opens out of full screen, through the button's own collapse branch.
		if (fullScreenBtn.GetComponent<UISprite> ().spriteName == "collapse_fs")
			OnpdfBtnClick (fullScreenBtn);
		// Unrestricted movement lets the page scroll on both axes, as zoom-in also sets.
		innerContainer.GetComponent<UIScrollView> ().movement = UIScrollView.Movement.Unrestricted;
		// The page scale and its zoom factor reset every time.
		scaleFactor = 1f;
		currentActivePage.transform.localScale = Vector3.one;
		lastActivePdf = pdfListIndex;
    }  

    GameObject[] add_VideoIcons;
	bool fromPdfPage;

    void OnVideoBtnClick(GameObject obj)
    {
        Debug.Log("VideoBtnClick");
        // Play names each icon by its index, so the name converts back to the video index; only
        // index 11 sets the manager's combined-video flag.
        videoIndex = int.Parse(obj.name);
        if (videoIndex == 11)
        {
            carouselCls.isCombineVideo = true;           
        }
        else {
            carouselCls.isCombineVideo = false;
           
        }
      
        showVideoPnl(videoIndex, false,carouselCls.isCombineVideo);
        obj.GetComponentInChildren<UILabel>().text = carouselCls.Video_IconTitle[int.Parse(obj.name)];
    }
	void OnWiredBtnClick(GameObject obj)
	{
        // Play wires this handler, which loads scene 2, to the icon at index 12 instead of the
        // video handler.
        Application.LoadLevel(2);
    }
	void OnpdfBtnClick(GameObject obj)
	{
		switch (obj.name) {
						case "fullScreenBtn":
				// The button's sprite name doubles as the toggle state, and "expand_fs" means not
				// yet full screen. Full screen scales the document area by 1.41, moves the clip
				// panel up 165 units, stretches the scroll bar sprites and swaps in the second
				// base texture. The else branch restores each value, so the two branches must stay
				// paired.
				if (obj.GetComponent<UISprite> ().spriteName == "expand_fs") {
					pdfLeftSideContainer.transform.localPosition = new Vector3(0,-256,0);
						pdfLeftSideContainer.transform.localScale = new Vector3(1.41f,1.41f,1);

						// Child order decides which two sprites of the scroll bar are resized.
						pdfScrollBar.GetComponentsInChildren<UISprite>() [0].height = 950;
						pdfScrollBar.GetComponentsInChildren<UISprite>() [0].transform.localPosition = new Vector3(0,185,0);
						pdfScrollBar.GetComponentsInChildren<UISprite>() [1].height = 950;
						pdfScrollBar.GetComponentsInChildren<UISprite>() [1].transform.localPosition = new Vector3(0,185,0);

					innerContainer.transform.localPosition = new Vector3 (innerContainer.transform.localPosition.x, innerContainer.transform.localPosition.y+165f, innerContainer.transform.localPosition.z);
					innerContainer.GetComponent<UIPanel> ().SetRect (0f, 55, 1326, 920);
					pdf_base_texture.GetComponent<UITexture> ().mainTexture = pdf_textures [1];
					pdf_base_texture.GetComponent<UITexture> ().width = 1462;
					pdf_base_texture.GetComponent<UITexture> ().height = 1059;
						pdf_base_texture.transform.localPosition = new Vector3(0,174,0);
					scroll_bg_sprite.GetComponent<UISprite> ().width = 41;
					scroll_bg_sprite.GetComponent<UISprite> ().height = 960;
					scroll_bg_sprite.transform.localPosition = new Vector3(667,-334,0);
					for (int i=0; i<pdf_header.Length; i++) {
						pdf_header [i].transform.localScale = new Vector3 (0.7f, 0.7f, 0.7f);
						pdf_header [i].transform.localPosition = new Vector3 (pdf_header [i].transform.localPosition.x, -5f,0);
					}

						obj.GetComponent<UISprite> ().spriteName = "collapse_fs";

					// Offsets are captured again after the layout change, so later resets return
					// to the new resting position.
					Invoke("updateOffset",0.5f);
				} else {
					pdfLeftSideContainer.transform.localPosition = new Vector3(-256,0,0);
					pdfLeftSideContainer.transform.localScale = new Vector3(1f,1f,1f);
						pdfScrollBar.GetComponentsInChildren<UISprite>() [0].height = 1310;
						pdfScrollBar.GetComponentsInChildren<UISprite>() [0].transform.localPosition = new Vector3(0,00,0);
						pdfScrollBar.GetComponentsInChildren<UISprite>() [1].height = 1291;
						pdfScrollBar.GetComponentsInChildren<UISprite>() [1].transform.localPosition = new Vector3(0,00,0);
					innerContainer.transform.localPosition = new Vector3 (innerContainer.transform.localPosition.x, innerContainer.transform.localPosition.y-165f, innerContainer.transform.localPosition.z);
					innerContainer.GetComponent<UIPanel> ().SetRect (0f, 39, 1326, 1303);
					pdf_base_texture.GetComponent<UITexture> ().mainTexture = pdf_textures [0];
					pdf_base_texture.GetComponent<UITexture> ().width = 1421;
					pdf_base_texture.GetComponent<UITexture> ().height = 1442;
						pdf_base_texture.transform.localPosition = new Vector3(0,00,0);
					scroll_bg_sprite.GetComponent<UISprite> ().width = 41;
					scroll_bg_sprite.GetComponent<UISprite> ().height = 1321;
					scroll_bg_sprite.transform.localPosition = new Vector3(665,-698,0);

					for (int i=0; i<pdf_header.Length; i++) {
						pdf_header [i].transform.localScale = new Vector3 (1, 1, 1);
						pdf_header [i].transform.localPosition = new Vector3 (pdf_header [i].transform.localPosition.x,0,0);
					}

						obj.GetComponent<UISprite> ().spriteName = "expand_fs";
					Invoke("updateOffset",0.5f);
				}
			
				break;

			case "fullScreenVideo":
				// Video full screen scales the zoom area by 1.4 and hides the right-side panel;
				// the sprite name again records the state.
				if (obj.GetComponent<UISprite> ().spriteName == "expand_fs2") {
					videoZoomArea.transform.localPosition = new Vector3 (-992.6f, 754, 0);
						videoZoomArea.transform.localScale = new Vector3(1.4f,1.4f,1);
						rightPartVideoPanel.SetActive (false);
					obj.GetComponent<UISprite> ().spriteName = "collapse_fs2";
				} else {
					videoZoomArea.transform.localPosition = new Vector3 (-952, 609, 0);
						videoZoomArea.transform.localScale = new Vector3(1,1,1);
						rightPartVideoPanel.SetActive (true);
					obj.GetComponent<UISprite> ().spriteName = "expand_fs2";
				}
				break;
			case "ZoomOut":
				// Zoom-out stops at 1, and back at 1 the captured clip offset and position are
				// restored so the page sits in its resting place.
				if (scaleFactor > 1f)
					scaleFactor = scaleFactor - 0.2f;

				if (scaleFactor == 1f) {
						innerContainer.gameObject.GetComponent<UIPanel> ().clipOffset = new Vector2 (offSetScrollView.x, offSetScrollView.y);
						innerContainer.transform.localPosition = defaultscrollView;
						innerContainer.GetComponent<UIScrollView> ().movement = UIScrollView.Movement.Unrestricted;										
				}
				currentActivePage.transform.localScale = new Vector3 (scaleFactor, scaleFactor, scaleFactor);
				innerContainer.GetComponent<UIScrollView>().UpdatePosition();
				break;
			case "zoomIn":
				// Zoom-in adds 0.2 while the zoom is below 2.
				if (scaleFactor < 2f)
					scaleFactor = scaleFactor + 0.2f;
				currentActivePage.transform.localScale = new Vector3 (scaleFactor, scaleFactor, scaleFactor);
				
				innerContainer.GetComponent<UIScrollView> ().movement = UIScrollView.Movement.Unrestricted;
				innerContainer.GetComponent<UIScrollView>().UpdatePosition();

				break;
				}
		}
	void OnHoverClick(GameObject obj, bool type)
	{
	}
    void OntBtnClick(GameObject obj)
    {
        switch (obj.name)
        {
            // Closing a video returns to the view it came from and shows the slider only when the
            // camera viewport height is 0.7. It then resets the video object at videoIndex, so
            // that index must be within videos.
            case "Btn_return":
				closeVideoPnl ();
				if(cam3d.GetComponent<Camera>().rect.height == 0.7f)
					Obj_slider.SetActive(true);
				videos [videoIndex].GetComponent<playVideo> ().resetVideo ();
				break;
			case "pdfReturnBtn":				
					// This button and pdfcloseBtn do the same thing: show the 3D camera and hide
					// the document panel.
					cam3d.gameObject.SetActive (true);
					pdfPanel.SetActive (false);
				if(cam3d.GetComponent<Camera>().rect.height == 0.7f)
					Obj_slider.SetActive(true);
				
				break;
			case "pdfcloseBtn":
				cam3d.gameObject.SetActive (true);
				pdfPanel.SetActive (false);
				if(cam3d.GetComponent<Camera>().rect.height == 0.7f)
					Obj_slider.SetActive(true);
				break;
			}

	}
	int videoIndex;
    /// <summary>
    /// fromPdf and _isCombineTrue are ignored here; only the index is kept and passed to openVideoUrl.
    /// </summary>
    public void showVideoPnl(int _videoIndex, bool fromPdf, bool _isCombineTrue)
    {
        videoIndex = _videoIndex;
        openVideoUrl(videoIndex);
    }

	public void closeVideoPnl()
	{
		// The document panel comes back when fromPdfPage is set, otherwise the 3D camera does; the
		// video panel is hidden either way.
		if(fromPdfPage)
		{
			pdfPanel.SetActive(true);
		}
		else
		{
			cam3d.gameObject.SetActive(true);
		}
		
		videoPnl.SetActive(false);
	}
	bool listGenerate=false;
	int counter = 1;

    void Update()
    {

    }
    void openVideoUrl(int videoIndex)
    {
        // Indices 0 to 11 each open a fixed web address through Application.OpenURL; any other
        // index does nothing.
        switch (videoIndex) {
			case 0:
				
				Application.OpenURL("https://www.youtube.com/watch?v=zgoPN8qpKZ0&feature=youtu.be");
				break;
			case 1:
				
				Application.OpenURL("https://www.youtube.com/watch?v=FPhNx5dsnuM&index=1&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 2:
				
				Application.OpenURL("https://www.youtube.com/watch?v=M03V6s53ey0&index=2&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 3:
				
				Application.OpenURL("https://www.youtube.com/watch?v=8svRiZ75o3M&index=3&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 4:
				
				Application.OpenURL("https://www.youtube.com/watch?v=1qm_ushz-Og&index=4&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 5:
				
				Application.OpenURL("https://www.youtube.com/watch?v=uIco7XeDGyw&index=5&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 6:
				
				Application.OpenURL("https://www.youtube.com/watch?v=EqqEz55fq_4&index=6&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 7:
				
				Application.OpenURL("https://www.youtube.com/watch?v=JjMWRqTlqAg&index=7&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 8:
				
				Application.OpenURL("https://www.youtube.com/watch?v=MPP5-QM5dGs&index=8&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 9:
				
				Application.OpenURL("https://www.youtube.com/watch?v=k4whBQpeYV4&index=9&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 10:
				
				Application.OpenURL("https://www.youtube.com/watch?v=RAwGOYlMCYU&index=10&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			case 11:
				
				Application.OpenURL("https://www.youtube.com/watch?v=GWsVd7co-gM&index=11&list=PLZy1XgPxVzQi7JWal2BzeIeM49xAzsOz0");
				break;
			}
    }

	public void completeVideo(string videoName)
	{
		    // Only logs the combined-video flag and the current index.
		    Debug.Log(carouselCls.isCombineVideo + "completeVideo" + videoIndex);
          		
	}
    void Play()
    {
		// The icon parent is found by a fixed hierarchy path, so renaming those objects breaks the
		// lookup.
		GameObject parent = GameObject.Find ("video_panel/RightSideObj/Right_Scrooll_Obj");
		int iconRow = 0;
		for (int i = 0; i<videos.Length; i++) {

			// Icons are created only on the first call: one per video, stacked 385 units apart and
			// named by their index. Later calls only update the scroll bar and the glow.
			if (!listGenerate)			
			{
				
				if (i < videos.Length) {
					add_VideoIcons [i] = NGUITools.AddChild (parent, Resources.Load ("videoIconBtn") as GameObject);

					add_VideoIcons [i].transform.localPosition = new Vector3 (730, pos_videoicon.y + (-385 * (iconRow)), pos_videoicon.z);
					add_VideoIcons [i].GetComponentInChildren<UILabel> ().text = carouselCls.Video_IconTitle [i];
					add_VideoIcons [i].name = string.Empty + i;

					// Index 12 opens a scene instead of a video.
					if (i != 12) {
						UIEventListener.Get (add_VideoIcons [i].gameObject).onClick += OnVideoBtnClick;
					} else {
						UIEventListener.Get (add_VideoIcons [i].gameObject).onClick += OnWiredBtnClick;
					}
					iconRow++;
				}
				
			}

			//Set Start value
			float value = videoIndex;

			// The scroll bar sits at videoIndex / 10, so index 4 gives 0.4; index 10 and above pin
			// it to the end.
			value = value / 10;
			if (videoIndex < 10) {
				video_scrollbar.GetComponent<UIScrollBar>().value = value;
			}
			else{
				video_scrollbar.GetComponent<UIScrollBar>().value = 1;
			}


			// The parent's children must be in the same order as the icons; the selected one glows.
			if(i != videoIndex)
			{
				parent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = "Mov_Button_WithoutGlow";
			}
			else{
				parent.transform.GetChild(i).gameObject.GetComponent<UISprite>().spriteName = "Mov_Button_WithGlow";
			}
		}
		// Set after the loop so the icons are built only once.
		listGenerate = true;
    }
}
