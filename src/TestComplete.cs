/*
 * Drives a progress slider from the MoviePlayer on the same object by dividing the current frame
 * by the stream's frame count each frame, which gives 0 to 1.
 */
using UnityEngine;

public class TestComplete : MonoBehaviour {
	bool play = false;
	public GameObject videobar;
	public void LoadAsync(bool _play)
	{
		play = _play;
	}
	public void playVideo(){
	}
	void Start () {
		Debug.Log ("totalframes =" + gameObject.GetComponent<MoviePlayer>().movie.demux.videoStreamInfo.frameCount);
	}
	
	// Update is called once per frame
	void Update () {

		float perc = ((float)gameObject.GetComponent<MoviePlayer>().videoFrame/gameObject.GetComponent<MoviePlayer>().movie.demux.videoStreamInfo.frameCount);
		videobar.GetComponent<UISlider>().value = perc;
	}
    public void seekVideo() {
        // Turns the slider value into a percentage, which is only logged.
        float perc_slider = (videobar.GetComponent<UISlider>().value * 100);
        Debug.Log("perc_slider = " + perc_slider);
    }
}
