/*
 * Runs the help panel. Start finds MainUI on the object named "code" and the object named "Scroll
 * Bar", then hooks up the two arrows and the back button, so Start must run before any press is
 * handled. Each arrow press moves the scroll bar by 0.1. The back button swaps this panel for
 * Advanced_User_Screen through MainUI's screen table. translateLabels fills the texts from the
 * localization manager.
 */
using UnityEngine;

public class Help_Screen : MonoBehaviour {
	public GameObject lower_arrow;
	public GameObject upper_arrow;
	public GameObject btn_back;
	GameObject scrool_bar;

	public SmartLocTutorial smartLoc;
	public UILabel lbl_help;
	public UILabel lbl_helptxt;

	private MainUI mainCls;

	// Use this for initialization
	void Start () {
				mainCls = GameObject.Find ("code").GetComponent<MainUI> ();
				UIEventListener.Get (lower_arrow.gameObject).onPress += arrowPress;
				UIEventListener.Get (upper_arrow.gameObject).onPress += arrowPress;
				UIEventListener.Get (btn_back.gameObject).onClick += backClick;
				scrool_bar = GameObject.Find ("Scroll Bar");
	}
	
	/// <summary>
	/// Wired to onPress, so pressed is true on press and false on release; the arrow is fully opaque
	/// while held and faded to 0.1 after release.
	/// </summary>
	private void arrowPress(GameObject obj,bool pressed){
		switch(obj.name){
		case "lower_arrow":
			Debug.Log("value"+pressed);
			if(pressed){
				
					obj.transform.gameObject.GetComponent<UISprite>().alpha = 1.0f;
					// The bar moves one 0.1 step per press, not continuously while the arrow is
					// held. The bound check only refuses further steps once the value has reached
					// the end.
					if(scrool_bar.GetComponent<UIScrollBar>().value<1.0f)
					{scrool_bar.GetComponent<UIScrollBar>().value += 0.1f;}
			}else{

					obj.transform.gameObject.GetComponent<UISprite>().alpha = 0.1f;
			}
			
			break;
		case "upper_arrow":
			if(pressed){
					obj.transform.gameObject.GetComponent<UISprite>().alpha = 1.0f;
					if(scrool_bar.GetComponent<UIScrollBar>().value>0)
					{scrool_bar.GetComponent<UIScrollBar>().value -= 0.1f;}
			    }else{

					obj.transform.gameObject.GetComponent<UISprite>().alpha = 0.1f;
			}
			
		break;
		
		}
	}
	
		private void backClick(GameObject obj){
			if(obj.name == "Btn_back"){
				// Setting activePanel afterwards also makes this help panel MainUI's
				// lastActivePanel, through the property setter.
				mainCls.getStoreData["Help_Screen"].activeObj.SetActive(false);
				mainCls.getStoreData["Advanced_User_Screen"].activeObj.SetActive(true);
				mainCls.activePanel = mainCls.getStoreData["Advanced_User_Screen"].activeObj;
			}
		}
	
	public void translateLabels(){
		btn_back.GetComponentInChildren<UILabel>().text = smartLoc.languageManager.GetTextValue("Str.back");
		// The title keeps a fixed prefix in front of the translated word.
		lbl_help.text = "StoreWise "+smartLoc.languageManager.GetTextValue("Str.help");
		lbl_helptxt.text = smartLoc.languageManager.GetTextValue("Str.helptext");
		
	}
}
