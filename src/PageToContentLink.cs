using UnityEngine;

/// <summary>
/// Contents list: clicking an entry scrolls the document to its linked position and highlights that
/// entry.
/// </summary>
public class PageToContentLink : MonoBehaviour
{
	public float[] pageLink;//page link
	public GameObject[] contentList;//content btns
	public UIScrollBar scrollBar;//actual pdf scroolBar
	[ColorUsage(true)]
	public Color textColor;// highlight color

	void Start ()
	{
		for (int i=0; i<contentList.Length; i++) {
			UIEventListener.Get (contentList [i]).onClick += OnContentClick;
			// Entries are renamed to their index so the click handler can look up pageLink by
			// name.
			contentList [i].name = "" + i;
		}
	}

	private void OnContentClick (GameObject obj)
	{
		for (int i=0; i<contentList.Length; i++) {
			contentList [i].GetComponentsInChildren<UILabel> () [0].color = Color.white;
		}
		// pageLink must have at least as many values as contentList.
		scrollBar.value = pageLink [int.Parse (obj.name)];//set actual scroll position value
		obj.GetComponentsInChildren<UILabel> () [0].color = textColor;//change color actual scroll position
	}
}
