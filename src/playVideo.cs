using UnityEngine;

/// <summary>
/// Sits on each of VideoPlayer.videos; rewinds the MoviePlayer on the same object when the video
/// panel is left.
/// </summary>
public class playVideo : MonoBehaviour
{
	public void resetVideo()
	{
		GetComponent<MoviePlayer>().videoFrame = 0;
	}
}
