/*
 * Moves the attached NGUI scrollbar by sliderScrollPower on each frame the mouse wheel turns,
 * lowering the value for forward scrolling and raising it for backward scrolling.
 */
using UnityEngine;

public class SliderUpdateOnSroll : MonoBehaviour {
    /// <summary>
    /// Step per wheel frame, limited in the inspector to the scrollbar's 0 to 1 value range.
    /// </summary>
    [Range(0.000f, 1.000f)]
    public float sliderScrollPower;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0 && gameObject.GetComponent<UIScrollBar>().value != 0)
        {
            gameObject.GetComponent<UIScrollBar>().value = gameObject.GetComponent<UIScrollBar>().value-sliderScrollPower; // scroll forward

        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0 && gameObject.GetComponent<UIScrollBar>().value != 1)
        {
            gameObject.GetComponent<UIScrollBar>().value = gameObject.GetComponent<UIScrollBar>().value + sliderScrollPower; // scroll back

        }

	}
}
