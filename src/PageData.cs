/*
 * Lays out a vertical column of page textures, downloads page images into them on demand, and
 * shows the current page number. loadPageTexture starts one coroutine per page it loads and
 * records each in pageLoadPool. fetchPage removes its entry when it finishes, and new requests are
 * ignored until the pool is empty. On objects tagged notloadtexture, Update instead derives the
 * page number from the scroll position.
 */
using UnityEngine;
using System.Collections;

public class PageData : MonoBehaviour
{
	public string[] url;
	public UILabel pdf_page_no;
	public VideoPlayer videoPlCls;
	private int innerPageLenght;
	private int activeDownload;
	private UITexture[] pageTextures;
	public Texture2D loading;
	public GameObject innerPage;
	private int page_num,currentActivePage=-1;

	private System.Collections.Generic.Dictionary<int,PageLoadBuffer> pageLoadPool = new System.Collections.Generic.Dictionary<int, PageLoadBuffer>();

	private int scroll_counter = 1;
	void Awake(){
		UITexture[] pages = gameObject.GetComponentsInChildren<UITexture> ();
		for(int i=0;i<pages.Length;i++){
			// Each page is 1242 by 1757 and is placed 15 units below the previous one, so page 2
			// sits at y = -(1757+15)*2 = -3544.
			pages[i].width=1242;pages[i].height=1757;
			Vector3 position = pages[i].gameObject.transform.localPosition;
			pages[i].gameObject.transform.localPosition = new Vector3(position.x,-1*(pages[i].height+15)*i,0);
		}

	}
	// Use this for initialization
	void Start ()
	{
		pageTextures = gameObject.GetComponentsInChildren<UITexture> ();
		innerPageLenght = pageTextures.Length;
		activeDownload = 0;
	}

	public void loadPageTexture(int pageNo,int totalPage)
	{
		page_num = pageNo;
		pdf_page_no.text = ""+(page_num+1);
		// Runs only when no download is pending and the page has changed; otherwise only the label
		// updates.
		if (pageLoadPool.Count == 0 && currentActivePage != pageNo) {
			currentActivePage = pageNo;
			Resources.UnloadUnusedAssets(); System.GC.Collect();
			if (pageNo >= 0 && pageNo < totalPage) {
				if (!pageLoadPool.ContainsKey (pageNo)) {
					PageLoadBuffer pgBufr = new PageLoadBuffer ();
					pageLoadPool.Add (pageNo, pgBufr);
					pgBufr.corotine = StartCoroutine (fetchPage (pageNo));
				}
				// Also loads the pages two ahead and two behind when they are in range: pageNo 5
				// of 7 loads 5 and 3, since 7 is out of range.
				int nxtPage = pageNo + 2;
				int preePage = pageNo - 2;

				if (nxtPage < totalPage && !pageLoadPool.ContainsKey (nxtPage)) {
					PageLoadBuffer pgBufr = new PageLoadBuffer ();
					pageLoadPool.Add (nxtPage, pgBufr);
					pgBufr.corotine = StartCoroutine (fetchPage (nxtPage));
				}
				if (preePage >= 0 && !pageLoadPool.ContainsKey (preePage)) {
					PageLoadBuffer pgBufr = new PageLoadBuffer ();
					pageLoadPool.Add (preePage, pgBufr);
					pgBufr.corotine = StartCoroutine (fetchPage (preePage));
				}
			}
		}
	}

	private IEnumerator fetchPage(int pageNo)
	{
			PageLoadBuffer pgBuffer = pageLoadPool [pageNo];
				WWW www = new WWW (url [pageNo]);
			pgBuffer.loading = www;
			yield return www;
			Debug.Log (""+pgBuffer.loading+"***pgBuffer.loading11****");
			if (www.error == null) {
				pageTextures [pageNo].mainTexture = www.texture;
			} 
			// The entry is removed even on error, so a failed page does not block later requests.
			if (pageLoadPool.ContainsKey(pageNo)) {
				pageLoadPool.Remove (pageNo);
			}
	}

	// Update is called once per frame
	void Update ()
	{
		if (gameObject.tag == "notloadtexture") {
			// Pages are counted in 1600-unit steps and change by at most one per frame: at y 3300
			// with counter 2, 3300 > 3200 gives 3. The counter is kept between 1 and the page
			// count.
			if (innerPage.transform.localPosition.y > (1600 * scroll_counter)) {
				if (scroll_counter < innerPageLenght) {
					scroll_counter++;
				}
			} else if (innerPage.transform.localPosition.y < (1600 * (scroll_counter - 1)) && scroll_counter > 1) {
				scroll_counter--;
			}
			pdf_page_no.text = "" + scroll_counter;
		}
	}
}

public class PageLoadBuffer{
	public Coroutine corotine;
	public WWW loading;
}
