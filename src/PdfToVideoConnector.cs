/*
 * Clicking this object asks the VideoPlayer on the object named code to show video videoId.
 */
using UnityEngine;

public class PdfToVideoConnector : MonoBehaviour
{
	public int videoId;
	void Start ()
	{
		UIEventListener.Get (gameObject).onClick += onBtnClick;
	}

	private void onBtnClick(GameObject obj)
	{
		GameObject.Find ("code").GetComponent<VideoPlayer> ().showVideoPnl (videoId, true, false);
	}
}
