using UnityEngine;

/// <summary>
/// Toggles the label's visibility roughly once a second, blinking a clock separator.
/// </summary>
public class SecondBlink : MonoBehaviour {

    float timer;
    float oldtime;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime;
     
        
            // Compares against the last toggle time, not zero, so the interval restarts after each
            // toggle.
            if (timer - oldtime > 1) 
            {
                oldtime = timer;
                gameObject.GetComponent<UILabel>().enabled = !gameObject.GetComponent<UILabel>().enabled;

            }
        
	}
}
