/*
 * Builds a fanned carousel from one template icon. loadVideoPdfData clones the template once per
 * document title and then once per video title into one ordered list, and changePdfVideo tweens
 * every clone into place around one centered index. Icons beside the center are dimmed and shrunk,
 * so only the centered one has full alpha, and every click handler acts only at alpha 1. A
 * document click hides the 3D camera and opens a document panel through videoPlayer, a video click
 * plays that video by index, and video index 12 loads scene 2 instead. loadVideoPdfData must run
 * before changePdfVideo, which reads the list it fills.
 */
using UnityEngine;
using System.Collections;

public class CarouselManager : MonoBehaviour {
	public GameObject pdfVideoObj;
	public GameObject pdfHOD;
	public Camera cam3d;
	public GameObject innerContainer;
	private GameObject pdfOuter;
	public VideoPlayer videoPlayer;
	public bool isCombineVideo;
	/// <summary>
	/// pdfVideoList holds the document clones first and the video clones after them, so video i
	/// sits at index Pdf_IconTitle.Length + i.
	/// </summary>
	private GameObject[] pdfList,videoList;
	private GameObject[] pdfVideoList;
    public string[] Pdf_IconTitle;
    public string[] Video_IconTitle;
	/// <summary>
	/// Index into pdfVideoList of the centered icon; changePdfVideo clamps it to the list bounds
	/// after every step.
	/// </summary>
	private int activePdfIcon = 2;
	/// <summary>
	/// Multiplier on every 0.6 second tween. It stays 0.1 for the two quick steps at setup and
	/// becomes 1 after loadNextAuto.
	/// </summary>
	private float autoRun = 0.1f;
	
			

	// Use this for initialization
	void Start ()
	{		
		
		
	}
	
	/// <summary>
	/// Creates the icons and runs two startup steps. Each call adds a new set of clones and
	/// handlers without removing earlier ones, so it is meant to run once after the title arrays
	/// are set.
	/// </summary>
	public void loadVideoPdfData()
	{
		pdfList = new GameObject[Pdf_IconTitle.Length];
		pdfVideoList = new GameObject[Pdf_IconTitle.Length + Video_IconTitle.Length];
		for(int i = 0; i < Pdf_IconTitle.Length; i++)
		{
			// Each clone starts hidden at alpha 0, spaced along x by the template width minus 110;
			// changePdfVideo then moves it to its real slot.
			pdfList[i] = NGUITools.AddChild(pdfVideoObj.transform.parent.gameObject,pdfVideoObj);
			pdfList[i].transform.localPosition = new Vector3((pdfVideoObj.GetComponent<UISprite>().width - 110) * i,0,0);			
			pdfList[i].SetActive(true);
			pdfList[i].GetComponentInChildren<UILabel>().text = Pdf_IconTitle[i];
			pdfList[i].GetComponent<UISprite>().alpha = 0;
			pdfVideoList[i] = pdfList[i];
			// Only the first five document titles get a name and a click handler. The name, not
			// the title text, picks the panel in OnBtnClick, where the panel index runs backward
			// from config at 4 down to guide at 0.
			if(i == 0)
			{
				pdfList[i].name = "config";
				UIEventListener.Get(pdfList[i]).onClick += OnBtnClick;
			}
			if(i == 1)
			{
				pdfList[i].name = "storewise_passwrd";
				UIEventListener.Get(pdfList[i]).onClick += OnBtnClick;
			}
			if(i == 2)
			{
				pdfList[i].name = "userCases";
				UIEventListener.Get(pdfList[i]).onClick += OnBtnClick;
			}
			if(i == 3)
			{
				pdfList[i].name = "manual";
				UIEventListener.Get(pdfList[i]).onClick += OnBtnClick;
			}
			if(i == 4)
			{
				pdfList[i].name = "guide";
				UIEventListener.Get(pdfList[i]).onClick += OnBtnClick;
			}
		}
		
		videoList = new GameObject[Video_IconTitle.Length];
		for(int i = 0; i < Video_IconTitle.Length; i++)
		{
			videoList[i] = NGUITools.AddChild(pdfVideoObj.transform.parent.gameObject,pdfVideoObj);
			videoList[i].transform.localPosition = new Vector3((pdfVideoObj.GetComponent<UISprite>().width - 110) * i,0,0);			
			videoList[i].SetActive(true);
			videoList[i].GetComponentInChildren<UILabel>().text = Video_IconTitle[i];
			videoList[i].GetComponent<UISprite>().alpha = 0;
			pdfVideoList[pdfList.Length + i] = videoList[i];
			// The video index is stored as the object name and parsed back in OnBtnVideoClick.
			videoList[i].name = i + "";
			
			videoList[i].GetComponent<UISprite>().spriteName = "Mov_Button_00";
			// Video 12 loads another scene rather than playing; every other video goes to the
			// player.
			if(i == 12)
			{
                UIEventListener.Get(videoList[i]).onClick += OnBtnWiredClick;
			}
			else
            {             
                UIEventListener.Get(videoList[i]).onClick += OnBtnVideoClick;
			}			
		}
		
		// Two steps of -1 from 2 leave icon 4 centered: the first lands on 3 now, the second 0.2
		// seconds later, and both use the short 0.06 second tweens.
		activePdfIcon = 2;
		changePdfVideo(-1);
		Invoke("loadNextAuto",0.2f);
	}
	
	void loadNextAuto()
	{
		changePdfVideo(-1);
		// Set after the second step, so only later moves use full-length tweens.
		autoRun = 1;
	}
	
	void OnBtnVideoClick(GameObject obj)
	{
		
		// Index 11 is flagged as the combined video; the flag is recomputed on every click.
		if(int.Parse(obj.name) == 11)
			isCombineVideo = true;
		else
			isCombineVideo = false;
		
		// Alpha is exactly 1 only on the centered icon, so taps on dimmed neighbours do nothing.
		if(obj.GetComponent<UISprite>().alpha == 1)
		{
			videoPlayer.showVideoPnl(int.Parse(obj.name),false,isCombineVideo);
		}
	}

    void OnBtnWiredClick(GameObject obj)
    {
        if (obj.GetComponent<UISprite>().alpha == 1)
        {
            StartCoroutine("playSoundThenLoad");
        }
    }

    IEnumerator playSoundThenLoad()
    {
        // The 0.3 second wait runs before scene index 2 replaces this one.
        yield return new WaitForSeconds(0.3f);
        Application.LoadLevel(2);
    }

	void OnBtnClick(GameObject obj)
	{
		if(obj.GetComponent<UISprite>().alpha == 1)
		{
			Debug.Log (obj.name);
			// Each case hides cam3d and shows pdfHOD before resetPdfPanel; names outside these
			// five do nothing.
			switch(obj.name)
			{
			case "guide":				
				cam3d.gameObject.SetActive(false);
				pdfHOD.SetActive(true);
				videoPlayer.resetPdfPanel(0);
				break;
			case "manual":				
				cam3d.gameObject.SetActive(false);
				pdfHOD.SetActive(true);
				videoPlayer.resetPdfPanel(1);
				break;
			case "userCases":				
				cam3d.gameObject.SetActive(false);
				pdfHOD.SetActive(true);
				videoPlayer.resetPdfPanel(2);
				break;
			case "storewise_passwrd":				
				cam3d.gameObject.SetActive(false);
				pdfHOD.SetActive(true);
				videoPlayer.resetPdfPanel(3);
				break;
			case "config":				
				cam3d.gameObject.SetActive(false);
				pdfHOD.SetActive(true);
				videoPlayer.resetPdfPanel(4);
				break;
			}
		}
	}
	
	/// <summary>
	/// move is -1 to step forward and 1 to step back, since the index changes by -move. The end
	/// check tests only equality with the length, so steps are expected to be of size one. At
	/// either end move is zeroed so the centered icon stays put. Example: with 8 icons and 7
	/// active, move -1 gives 8, which is clamped back to 7 with move 0.
	/// </summary>
	public void changePdfVideo(int move)
	{
		activePdfIcon = activePdfIcon + move * -1;
		
		if(activePdfIcon == pdfVideoList.Length)
		{
			activePdfIcon--;
			move = 0;
		}
		if(activePdfIcon < 0)
		{
			activePdfIcon = 0;
			move = 0;
		}
		
		Hashtable ht = new Hashtable();
		
		// The centered icon shifts by one spacing step in the direction of move from where it
		// stands, is drawn on top at depth 2 and grows from 0.8 to full scale.
		pdfVideoList[activePdfIcon].GetComponent<UISprite>().alpha = 1;
		ht.Add("position",new Vector3(pdfVideoList[activePdfIcon].transform.localPosition.x + (pdfVideoObj.GetComponent<UISprite>().width - 110) * move,0,0));
		ht.Add("time",0.6f * autoRun);
		ht.Add("islocal",true);
		iTween.MoveTo(pdfVideoList[activePdfIcon],ht);
		pdfVideoList[activePdfIcon].GetComponent<UISprite>().depth = 2;
		pdfVideoList[activePdfIcon].GetComponent<TweenScale>().ResetToBeginning();
		pdfVideoList[activePdfIcon].GetComponent<TweenScale>().enabled = true;
		pdfVideoList[activePdfIcon].GetComponent<TweenScale>().from = new Vector3(0.8f,0.8f,0.8f);
		pdfVideoList[activePdfIcon].GetComponent<TweenScale>().to = new Vector3(1,1,1);
		
		// Icons after the center go right: the first to x 218 at half alpha and scale 0.8, the
		// second to 390 at 0.3 alpha and scale 0.6, and all further ones to 520, hidden, at scale
		// 0.4. The two visible neighbours start their scale tween from their previous target, so
		// they grow or shrink from their last size.
		for(int j = activePdfIcon; j < pdfVideoList.Length;j++)
		{
			if(j == (activePdfIcon + 1))
			{
				pdfVideoList[j].GetComponent<UISprite>().alpha = 0.5f;
				ht = new Hashtable();
				ht.Add("position",new Vector3(218,60,0));
				ht.Add("time",0.6f * autoRun);
				ht.Add("islocal",true);
				iTween.MoveTo(pdfVideoList[j],ht);
				pdfVideoList[j].GetComponent<TweenScale>().from = new Vector3(pdfVideoList[j].GetComponent<TweenScale>().to.x,pdfVideoList[j].GetComponent<TweenScale>().to.x,pdfVideoList[j].GetComponent<TweenScale>().to.x);
				pdfVideoList[j].GetComponent<TweenScale>().ResetToBeginning();
				pdfVideoList[j].GetComponent<TweenScale>().enabled = true;
				pdfVideoList[j].GetComponent<TweenScale>().to = new Vector3(0.8f,0.8f,0.8f);
				pdfVideoList[j].GetComponent<UISprite>().depth = 1;
			}
			else if(j == (activePdfIcon + 2))
			{
				pdfVideoList[j].GetComponent<UISprite>().alpha = 0.3f;
				ht = new Hashtable();
				ht.Add("position",new Vector3(390,120,0));
				ht.Add("time",0.6f * autoRun);
				ht.Add("islocal",true);
				iTween.MoveTo(pdfVideoList[j],ht);
				pdfVideoList[j].GetComponent<UISprite>().depth = 0;
				pdfVideoList[j].GetComponent<TweenScale>().from = new Vector3(pdfVideoList[j].GetComponent<TweenScale>().to.x,
				                                                              pdfVideoList[j].GetComponent<TweenScale>().to.x,
				                                                              pdfVideoList[j].GetComponent<TweenScale>().to.x);
				pdfVideoList[j].GetComponent<TweenScale>().ResetToBeginning();
				pdfVideoList[j].GetComponent<TweenScale>().enabled = true;
				pdfVideoList[j].GetComponent<TweenScale>().to = new Vector3(0.6f,0.6f,0.6f);
			}			
			else if(j != activePdfIcon)
			{
				pdfVideoList[j].GetComponent<UISprite>().alpha = 0;
				ht = new Hashtable();
				ht.Add("position",new Vector3(520,180,0));
				ht.Add("time",0.6f * autoRun);
				ht.Add("islocal",true);
				iTween.MoveTo(pdfVideoList[j],ht);
				// Here from is left unchanged, so the shrink restarts from whatever start scale
				// this icon last had.
				pdfVideoList[j].GetComponent<TweenScale>().ResetToBeginning();
				pdfVideoList[j].GetComponent<TweenScale>().enabled = true;
				pdfVideoList[j].GetComponent<TweenScale>().to = new Vector3(0.4f,0.4f,0.4f);
			}
			
			
			
		}
		
		// Mirror of the loop above for icons before the center, with negative x and the same
		// alpha, depth and scale steps.
		for(int j = activePdfIcon; j >= 0;j--)
		{			
			if(j == (activePdfIcon - 1))
			{
				pdfVideoList[j].GetComponent<UISprite>().alpha = 0.5f;
				ht = new Hashtable();
				ht.Add("position",new Vector3(-218,60,0));
				ht.Add("time",0.6f * autoRun);
				ht.Add("islocal",true);
				iTween.MoveTo(pdfVideoList[j],ht);
				pdfVideoList[j].GetComponent<UISprite>().depth = 1;
				pdfVideoList[j].GetComponent<TweenScale>().from = new Vector3(pdfVideoList[j].GetComponent<TweenScale>().to.x,pdfVideoList[j].GetComponent<TweenScale>().to.x,pdfVideoList[j].GetComponent<TweenScale>().to.x);
				pdfVideoList[j].GetComponent<TweenScale>().ResetToBeginning();
				pdfVideoList[j].GetComponent<TweenScale>().enabled = true;
				pdfVideoList[j].GetComponent<TweenScale>().to = new Vector3(0.8f,0.8f,0.8f);
			}
			else if(j == (activePdfIcon - 2))
			{
				pdfVideoList[j].GetComponent<UISprite>().alpha = 0.3f;
				ht = new Hashtable();
				ht.Add("position",new Vector3(-390,120,0));
				ht.Add("time",0.6f * autoRun);
				ht.Add("islocal",true);
				iTween.MoveTo(pdfVideoList[j],ht);
				pdfVideoList[j].GetComponent<UISprite>().depth = 0;
				pdfVideoList[j].GetComponent<TweenScale>().from = new Vector3(pdfVideoList[j].GetComponent<TweenScale>().to.x,
				                                                              pdfVideoList[j].GetComponent<TweenScale>().to.x,
				                                                              pdfVideoList[j].GetComponent<TweenScale>().to.x);
				pdfVideoList[j].GetComponent<TweenScale>().ResetToBeginning();
				pdfVideoList[j].GetComponent<TweenScale>().enabled = true;
				pdfVideoList[j].GetComponent<TweenScale>().to = new Vector3(0.6f,0.6f,0.6f);
			}			
			else if(j != activePdfIcon)
			{
				pdfVideoList[j].GetComponent<UISprite>().alpha = 0;
				ht = new Hashtable();
				ht.Add("position",new Vector3(-520,180,0));
				ht.Add("time",0.6f * autoRun);
				ht.Add("islocal",true);
				iTween.MoveTo(pdfVideoList[j],ht);
				pdfVideoList[j].GetComponent<TweenScale>().ResetToBeginning();
				pdfVideoList[j].GetComponent<TweenScale>().enabled = true;
				pdfVideoList[j].GetComponent<TweenScale>().to = new Vector3(0.4f,0.4f,0.4f);
			}
		}
		
		pdfVideoList[activePdfIcon].GetComponent<UISprite>().alpha = 1;
	}
}
