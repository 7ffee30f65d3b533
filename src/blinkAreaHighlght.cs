/*
 * Makes this object's mesh blink, toggling its MeshRenderer once per half second of accumulated
 * frame time.
 */
using UnityEngine;

public class blinkAreaHighlght : MonoBehaviour {
    private float timer;
    private float oldtime;

	void Start () {
	
	}

	void Update () {
        timer += Time.deltaTime;

        if (timer - oldtime > 0.5)
        {
            oldtime = timer;
            gameObject.GetComponent<MeshRenderer>().enabled = !gameObject.GetComponent<MeshRenderer>().enabled;
        }
	}
}
