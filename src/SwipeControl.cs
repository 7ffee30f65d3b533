/*
 * Turns horizontal mouse drags into a fractional carousel position, eases that position toward a
 * whole item index, and rotates a 3D camera around this object by it every frame. Start builds the
 * input rectangles from the screen size, waits 0.2 seconds, runs Setup unless skipAutoSetup is
 * set, then asks the CarouselManager to load its data. Update maps the pointer through the inverse
 * of matrix and tracks smoothValue while the button is held, keeping a five-sample history of it.
 * On release it snaps currentValue to a whole item. A drag that starts in the top strip instead
 * overscrolls to switch the shown document or video through the manager.
 */
using UnityEngine;
using System.Collections;

public class SwipeControl : MonoBehaviour
{
	
	public bool skipAutoSetup = false;
	public bool controlEnabled = true;
	public bool allowInput = true;
	public bool clickEdgeToSwitch = true;
	
	public float partWidth;
	/// <summary>
	/// Item units per pixel, set by Setup to 1 / partWidth; with partWidth 400, a 200-pixel drag
	/// moves half an item.
	/// </summary>
	private float partFactor = 1.0f;

	public int startValue = 0;
	public int currentValue = 0;
	public int maxValue;
	
	public Rect mouseRect;
	public Rect pdfVideoRect;
	public Rect leftEdgeRectForClickSwitch;
	public Rect rightEdgeRectForClickSwitch;
	
	public Matrix4x4 matrix = Matrix4x4.identity;

	private bool touched = false;
	/// <summary>
	/// Becomes 1 when a press starts in an accepted rectangle; reset to 0 on release, on an
	/// overscroll switch, and while control is off.
	/// </summary>
	private int mouseStartArea = 0;
	private int[] fingerStartArea = new int[5];
	private float smoothDragOffset=0.2f;

	public float smoothValue = 0.0f;
	private float smoothStartPos = 0.0f;
	private float lastSmoothValue = 0.0f;
	private float realtimeStamp = 0.0f;
	/// <summary>
	/// Recent smoothValue samples, newest first; on release, their average against the current
	/// value gives the flick velocity.
	/// </summary>
	private float[] prevSmoothValue = new float[5];
	private float xVelocity = 0.0f;

	public float maxSpeed = 20.0f;

	// Use this for initialization
	IEnumerator Start ()
	{
		// Coordinates are top-left origin, as Update builds them: the input rect starts a third of
		// the way down and leaves an 80-pixel right margin, and the document/video rect covers the
		// top third from x 350.
		mouseRect = new Rect(0,Screen.height/3, Screen.width -80, Screen.height);
		pdfVideoRect = new Rect(350,0, Screen.width -200, Screen.height/3);
		if (clickEdgeToSwitch && !allowInput) {
						Debug.LogWarning ("You have enabled clickEdgeToSwitch, but it will not work because allowInput is disabled!", this);
				}
		yield return new WaitForSeconds( 0.2f );
		if( !skipAutoSetup ) { 
			Setup() ;
		}
		carouselObj.loadVideoPdfData();
	}
	
	public void Setup()
	{
		// partWidth must be non-zero; a zero width makes partFactor infinite and every drag jumps
		// to an end.
		partFactor = 1.0f / partWidth;

		smoothValue = currentValue;
		currentValue = startValue;
		
		// An all-zero Rect counts as unset, both here and in the edge check below.
		if (mouseRect != new Rect (0, 0, 0, 0)) {
						SetMouseRect (mouseRect);
				}
		
		// Edge rects are derived only when none were assigned, by splitting the input rect into
		// left and right halves.
		if (leftEdgeRectForClickSwitch == new Rect (0, 0, 0, 0)) {
			CalculateEdgeRectsFromMouseRect();
				}
		
		
		// A zero matrix has no usable inverse for Update, so it falls back to identity.
		if (matrix == Matrix4x4.zero) {
						matrix = Matrix4x4.identity.inverse;
				}
	}
	
	public void SetMouseRect(Rect myRect)
	{
		mouseRect = myRect;
	}
	
	public void CalculateEdgeRectsFromMouseRect()
	{
		CalculateEdgeRectsFromMouseRect (mouseRect);
	}
	
	public void CalculateEdgeRectsFromMouseRect(Rect myRect)
	{
		// Example: a rect at x 0 with width 1000 gives a left half over x 0 to 500 and a right
		// half from 500 to 1000, both at full height.
		leftEdgeRectForClickSwitch.x = myRect.x;
		leftEdgeRectForClickSwitch.y = myRect.y;
		leftEdgeRectForClickSwitch.width = myRect.width * 0.5f;
		leftEdgeRectForClickSwitch.height = myRect.height;
		
		rightEdgeRectForClickSwitch.x = myRect.x + myRect.width*0.5f;
		rightEdgeRectForClickSwitch.y = myRect.y;
		rightEdgeRectForClickSwitch.width = myRect.width * 0.5f;
		rightEdgeRectForClickSwitch.height = myRect.height;
	}
	
	public void SetEdgeRects(Rect leftRect, Rect rightRect)
	{
		leftEdgeRectForClickSwitch = leftRect;
		rightEdgeRectForClickSwitch = rightRect;
	}
	
	/// <summary>
	/// Mean of the history; on a steady drag it lies a few frames behind, so smoothValue minus this
	/// mean estimates recent motion per frame.
	/// </summary>
	private float GetAvgValue(float[] arr) {
		float avg=0.0f;
		for (int i=0; i<arr.Length; i++)
			avg+=arr[i];
		return avg/arr.Length;
	}

	
	private void FillArrayWithValue(float[] arr, float val) {
		for (int k=0; k<arr.Length; k++) {
			arr[k] = val;
		}
	}


	// Update is called once per frame
	private Vector3 pos = new Vector3();
	private Vector2 tPos = new Vector2();
	
	public bool debug=false;
	public GameObject cam3d, pdfRect;
	public CarouselManager carouselObj;
	public GameObject pdfHOD, videoHOD;
	private Vector2 oldPos, newPos;
	private bool inPdfVideoRect;
    
    private float lastDampedValue;
	void Update ()
	{
		// Input is read only while control is enabled and neither the document nor the video
		// overlay is active.
		if (controlEnabled && !videoHOD.activeSelf &&!pdfHOD.activeSelf) {
			touched = false;
			
			if( allowInput ) {
				// The release frame is included so the snap logic below still runs when the button
				// comes up.
				if ((Input.GetMouseButton (0) || Input.GetMouseButtonUp(0))) {
                  
					// Y is flipped so the point matches the top-left-origin rects, then mapped
					// through the inverse of matrix.
					pos = new Vector3(Input.mousePosition[0], Screen.height - Input.mousePosition[1],0);
					tPos = matrix.inverse.MultiplyPoint3x4 (pos);
                    // The last two pointer points; an unchanged x between them counts as a still
                    // pointer in the easing check below.
                    oldPos = newPos;
                    newPos = tPos;
					if( Input.GetMouseButtonDown( 0 ) )
                    {
					
						if (pdfVideoRect.Contains (tPos)) {
							inPdfVideoRect = true;
							mouseStartArea = 1;
						}
						if (mouseRect.Contains (tPos)) {
							// A press in the input rect starts a drag only when the 3D camera
							// viewport height is exactly 0.7. It also clears the document/video
							// flag when both rects hold the point.
							if (cam3d.GetComponent<Camera> ().rect.height == 0.7f) {
								mouseStartArea = 1;
								inPdfVideoRect = false;
							}
						}
						
					}
                   
                    if ( mouseStartArea == 1 ) {
						touched = true;
						if( Input.GetMouseButtonDown( 0 ) )
						{
							mStartPos = tPos;
                            oldPos = mStartPos;
							// The start offset keeps smoothValue unchanged at the press point, and
							// dragging left raises it: with partFactor 0.0025, a 400-pixel drag to
							// the left adds 1.0.
							smoothStartPos = smoothValue + tPos.x*partFactor;
							// Seeding the history with the current value stops an earlier drag's
							// motion from leaking into this one's velocity.
							FillArrayWithValue(prevSmoothValue, smoothValue);
						}
						smoothValue = smoothStartPos - tPos.x*partFactor;
						
						// Allows a 0.12-item overscroll past either end; the document/video branch
						// below uses exactly these two values to mean a swipe past the edge.
						if( smoothValue < 0.0f-0.12f )
						{
							smoothValue = 0.0f-0.12f;
						}
						else if( smoothValue > maxValue + 0.12f )
						{
							smoothValue = maxValue + 0.12f;
						}


						if (Input.GetMouseButtonUp(0))
						{
							// A squared distance under 25 means the pointer moved less than 5
							// pixels.
							if ((tPos - mStartPos).sqrMagnitude < 25.0f)	// dragdistance is below a certain threshold, so interpret this as a click
							{
								if (clickEdgeToSwitch) {
									if (leftEdgeRectForClickSwitch.Contains(tPos)) {
										currentValue--;
										if (currentValue < 0) currentValue = 0;
									}
									else if (rightEdgeRectForClickSwitch.Contains(tPos)) {
										currentValue++;
										if (currentValue > maxValue) currentValue = maxValue;
									}
								}
							}
							else if( currentValue-(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)))>smoothDragOffset ||  currentValue-(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)))<-smoothDragOffset)
							{
								currentValue = (int)Mathf.Round(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)));
								xVelocity = smoothValue - GetAvgValue(prevSmoothValue);
								
								if( currentValue > maxValue )
								{
									currentValue = maxValue;
								}
								else if( currentValue < 0 )
								{
									currentValue =0;
								}
							}  
							
							
							
							mouseStartArea = 0;
						}
						// Each slot takes its predecessor's value, from the last slot down, so the
						// history is a rolling window of the latest values.
						for (int i=prevSmoothValue.Length-1; i>0; i--) {
							prevSmoothValue[i] = prevSmoothValue[i-1];
						}
						prevSmoothValue[0] = smoothValue;
					}
					      
				}
            }
            // A pointer that has not moved horizontally counts as idle, and easing resumes from
            // the last eased value. Any horizontal motion clears that value.
            if (oldPos.x == newPos.x)
            {
                touched = false;
                if (lastDampedValue != 0.0f)
                {
                    smoothValue = lastDampedValue;
                }
            }
            else
            {
                lastDampedValue = 0.0f;
            }
			
			if( !touched )
			{

				// The real-time delta keeps easing independent of Time.timeScale, with 0.3 seconds
				// smoothing time and a cap of maxSpeed items per second.
				smoothValue = Mathf.SmoothDamp( smoothValue, currentValue, ref xVelocity, 0.3f, maxSpeed, Time.realtimeSinceStartup - realtimeStamp);
                lastDampedValue = smoothValue;
			} 
			
			realtimeStamp = Time.realtimeSinceStartup;
			
			if (!inPdfVideoRect) {
				
				  // The turn rate follows smoothValue itself: a value of 1.0 turns the camera 350
				  // degrees per second, and 0 stops it.
				  cam3d.transform.RotateAround (gameObject.transform.position, Vector3.down,  (smoothValue) * 350.0f * Time.deltaTime); 
				
			} else {
                
				// Exact equality works only because the clamp above assigns exactly -0.12 or
				// maxValue + 0.12; an overscroll left moves to the next item (+1), and one to the
				// right moves to the previous item (-1).
				if (smoothValue == -0.12f) {
					inPdfVideoRect = false;
					smoothValue = 0.0f;
					mouseStartArea = 0;
					carouselObj.changePdfVideo (1);
				}
				if (smoothValue == maxValue + 0.12f) {
					smoothValue = 0.0f;
					mouseStartArea = 0;
					inPdfVideoRect = false;
					carouselObj.changePdfVideo (-1);
				}
			}
		} else {
			// The position is zeroed and any drag dropped, so nothing rotates and no drag carries
			// over when control returns.
			smoothValue = 0.0f;
			mouseStartArea = 0;
		}
	}
	
	Vector2 mStartPos = new Vector2();

	/// <summary>
	/// Debug view: prints the raw and mapped positions beside the first touch and outlines the
	/// input rect under matrix.
	/// </summary>
	void OnGUI() {
		if( debug ) {
			if (Input.touchCount > 0) {
								GUI.Label (new Rect (Input.GetTouch (0).position.x + 15, Screen.height - Input.GetTouch (0).position.y - 60, 200, 100), "pos : " + pos + "\ntPos: " + tPos);
						}
			GUI.matrix = matrix;
			GUI.Box (mouseRect, GUIContent.none);
			
		}
	}
}
