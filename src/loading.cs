/*
 * Runs a timed, scripted presentation: the coroutine started in Start sets the schedule, and
 * Update carries out the per-frame animations it switches on through private flags. For each wire,
 * Update lowers the material "_Cutoff" value from 1 toward 0 while its flag is set. When a wire's
 * second half reaches 0, Update sets counter, shows areas[counter] and starts the light blink. The
 * coroutine later stops that blink and hides the area before starting the next wire, so wires 1 to
 * 6 run one after another. The camera sequence then moves to the sensor and input-controller
 * wires, and scene 1 loads at the end or when the home button is clicked.
 */
using UnityEngine;
using System.Collections;

public class loading : MonoBehaviour 
{
	public GameObject Ui_Root;
	public GameObject cam3_bgTexture;
	public GameObject blinkWire;
	public GameObject wire1_1stPart;
	public GameObject wire1_2ndPart;
	public GameObject wire2_1stPart;
	public GameObject wire2_2ndPart;
	public GameObject wire3_1stPart;
	public GameObject wire3_2ndPart;
	public GameObject wire4_1stPart;
	public GameObject wire4_2ndPart;
	public GameObject wire5_1stPart;
	public GameObject wire5_2ndPart;
	public GameObject wire6_1stPart;
	public GameObject wire6_2ndPart;
	public GameObject wire_WareHouse;
	public GameObject wire_InputController;
	public GameObject wire2;
	public GameObject sensor_wire;
	public GameObject IpContr_wire;
	public GameObject sensor;
	public GameObject wareHouseArea;
	public GameObject homeBtn;
	public GameObject blueWireBlink;
	public GameObject[] areas;
	/// <summary>
	/// Index into areas of the area lit by the latest finished wire: it stays 0 for wire 1 and
	/// wires 2 to 6 set it to 1 to 5, so areas needs at least six entries.
	/// </summary>
	int counter; 
	/// <summary>
	/// Seconds counted while the sensor blinks; it is never reset, so a later blink would continue
	/// from the old count.
	/// </summary>
	float timer;
    float oldtime;

	/// <summary>
	/// Never assigned here, so it keeps its default of 0 and is the target for the wire 2 to 6
	/// dissolves.
	/// </summary>
	float targetval;

	bool is3Dobject;
	
	/// <summary>
	/// Cutoff values start at 1 and fall to 0. MoveTowards lands exactly on its target once the
	/// remaining distance is within one step, so the == 0.0f checks below do end each animation.
	/// </summary>
	float wire1_1stPartVal = 1.0f;
	float wire1_2ndPartVal = 1.0f;	
	float wire2_1stPartVal = 1.0f;
	float wire2_2ndPartVal = 1.0f;
	float wire3_1stPartVal = 1.0f;
	float wire3_2ndPartVal = 1.0f;
	float wire4_1stPartVal = 1.0f;
	float wire4_2ndPartVal = 1.0f;
	float wire5_1stPartVal = 1.0f;
	float wire5_2ndPartVal = 1.0f;
	float wire6_1stPartVal = 1.0f;
	float wire6_2ndPartVal = 1.0f;
	
	/// <summary>
	/// Set by the coroutine and cleared by Update when the matching value reaches 0.
	/// </summary>
	bool isWire1_1stHalfAnim;
	bool isWire1_2ndHalfAnim;
	bool isWire2_1stHalfAnim;
	bool isWire2_2ndHalfAnim;
	bool isWire3_2ndHalfAnim;
	bool isWire4_2ndHalfAnim;
	bool isWire5_2ndHalfAnim;
	bool isWire6_2ndHalfAnim;
	bool isWire3_1stHalfAnim;
	bool isWire4_1stHalfAnim;
	bool isWire5_1stHalfAnim;
	bool isWire6_1stHalfAnim;
	bool isWire1_AnimSlow;

	public Camera Cam;
	public Camera Cam2;
	public Camera Cam3;
	public AudioClip[] audios;

	bool lightDim;

	bool isWire2Anim;
	
	bool isWire3AnimSlow;
	bool isSensorWireAnim;
	float wire2_Val = 1.0f;


	bool isIpContrWireAnim;
	float blinkIntensity = 2.3f;
	bool isSensorBlnk ;
	bool islightBlink;

	float sensorWire_Val = 1.0f;

	float IpContr_wireVal = 1.0f;

	
	void Start()
	{
        UIEventListener.Get(homeBtn).onClick += onBtnClick;
		StartCoroutine ("active3DObject");
		GameObject.Find ("code").GetComponent<AudioSource> ().Play ();
	}
	
	void Update()
	{
		// Two stages: first 1 to 0.8 at 1/8 per second (1.6 s), then 0.8 to 0 at 1/5 per second (4
		// s), so about 5.6 s in total.
		if ( wire1_1stPartVal >= 0.0f && isWire1_1stHalfAnim) 
		{
			if(isWire1_AnimSlow)
			{
				wire1_1stPartVal = Mathf.MoveTowards(wire1_1stPartVal,0.8f,Time.smoothDeltaTime/8.0f);
				wire1_1stPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire1_1stPartVal);
			
				if(wire1_1stPartVal == 0.8f)
				{
					isWire1_AnimSlow = false;
				}
			}
			else
			{
				wire1_1stPartVal = Mathf.MoveTowards(wire1_1stPartVal,0.0f,Time.smoothDeltaTime/5.0f);
				wire1_1stPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire1_1stPartVal);
			
				if(wire1_1stPartVal == 0.0f)
				{
					isWire1_1stHalfAnim = false;
				}
			}
		}
		
		
		
		// Takes 2 s at 1/2 per second. Here counter is still 0, so area 0 is shown and starts
		// blinking.
		if ( wire1_2ndPartVal >= 0.0f && isWire1_2ndHalfAnim) 
		{
			wire1_2ndPartVal = Mathf.MoveTowards(wire1_2ndPartVal,0.0f,Time.smoothDeltaTime/2.0f);
			wire1_2ndPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire1_2ndPartVal);
			
			if(wire1_2ndPartVal == 0.0f)
			{
				isWire1_2ndHalfAnim = false;
				islightBlink = true;

				areas[counter].SetActive(true);
				
			}
		}



		
		// The area lights ping-pong between 2.3 and 0 at 1/1.5 per second, which is 3.45 s each
		// way. The flag stops the blink, but blinkIntensity keeps its last value until the coroutine
		// resets it.
		if(blinkIntensity>=0 && islightBlink) 
		{
			if(!lightDim)
				blinkIntensity = Mathf.MoveTowards(blinkIntensity,0.0f,Time.deltaTime/1.5f);
			
			else
				blinkIntensity = Mathf.MoveTowards(blinkIntensity,2.3f,Time.deltaTime/1.5f);
			
			
			if(blinkIntensity==0.0f)
				lightDim = true;
			
			if(blinkIntensity==2.3f)
				lightDim = false;
			

			// Writes the current blink value to every Light under the active area.
			for(int  a=0 ; a<areas[counter].GetComponentsInChildren<Light>().Length ; a++)
			{
				areas[counter].GetComponentsInChildren<Light>()[a].intensity = blinkIntensity;
			}

		}




		
		// Takes 6 s at 1/6 per second; the coroutine starts the second half after 5.5 s, so the
		// two overlap briefly.
		if ( wire2_1stPartVal >= 0.0f && isWire2_1stHalfAnim) 
		{
			wire2_1stPartVal = Mathf.MoveTowards(wire2_1stPartVal,targetval,Time.smoothDeltaTime/6.0f);
			wire2_1stPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire2_1stPartVal);
			
			if(wire2_1stPartVal == 0.0f)
			{
				isWire2_1stHalfAnim = false;
			}
		}
		
		
		
		// Takes 2 s, then hands the blink to area 1.
		if ( wire2_2ndPartVal >= 0.0f && isWire2_2ndHalfAnim) 
		{
			wire2_2ndPartVal = Mathf.MoveTowards(wire2_2ndPartVal,targetval,Time.smoothDeltaTime/2.0f);
			wire2_2ndPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire2_2ndPartVal);
			
			if(wire2_2ndPartVal == 0.0f)
			{
				isWire2_2ndHalfAnim = false;


				islightBlink = true;

				counter = 1;
				
				areas[counter].SetActive(true);


				
			}
		}
		
		
		
		
		// Takes 6 s; the coroutine waits 6 s before the second half.
		if ( wire3_1stPartVal >= 0.0f && isWire3_1stHalfAnim) 
		{
			wire3_1stPartVal = Mathf.MoveTowards(wire3_1stPartVal,targetval,Time.smoothDeltaTime/6.0f);
			wire3_1stPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire3_1stPartVal);
			
			if(wire3_1stPartVal == 0.0f)
			{
				isWire3_1stHalfAnim = false;
			}
		}
		
		
		
		if ( wire3_2ndPartVal >= 0.0f && isWire3_2ndHalfAnim) 
		{
			wire3_2ndPartVal = Mathf.MoveTowards(wire3_2ndPartVal,targetval,Time.smoothDeltaTime/2.0f);
			wire3_2ndPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire3_2ndPartVal);
			
			if(wire3_2ndPartVal == 0.0f)
			{
				isWire3_2ndHalfAnim = false;


				islightBlink = true;

				counter = 2;
				
				areas[counter].SetActive(true);

				
			}
		}
		
		
		
		
		
		
		
		
		// Takes 8 s at 1/8 per second, while the coroutine starts the second half after 7 s.
		if ( wire4_1stPartVal >= 0.0f && isWire4_1stHalfAnim) 
		{
			wire4_1stPartVal = Mathf.MoveTowards(wire4_1stPartVal,targetval,Time.smoothDeltaTime/8.0f);
			wire4_1stPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire4_1stPartVal);
			
			if(wire4_1stPartVal == 0.0f)
			{
				isWire4_1stHalfAnim = false;
			}
		}
		
		
		
		if ( wire4_2ndPartVal >= 0.0f && isWire4_2ndHalfAnim) 
		{
			wire4_2ndPartVal = Mathf.MoveTowards(wire4_2ndPartVal,targetval,Time.smoothDeltaTime/2.0f);
			wire4_2ndPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire4_2ndPartVal);
			
			if(wire4_2ndPartVal == 0.0f)
			{
				isWire4_2ndHalfAnim = false;


				islightBlink = true;

				counter = 3;
				
				areas[counter].SetActive(true);

				
			}
		}
		
		
		
		
		
		
		
		
		
		
		
		// Takes 8 s, with the second half started 7 s in.
		if ( wire5_1stPartVal >= 0.0f && isWire5_1stHalfAnim) 
		{
			wire5_1stPartVal = Mathf.MoveTowards(wire5_1stPartVal,targetval,Time.smoothDeltaTime/8.0f);
			wire5_1stPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire5_1stPartVal);
			
			if(wire5_1stPartVal == 0.0f)
			{
				isWire5_1stHalfAnim = false;
			}
		}
		
		
		
		if ( wire5_2ndPartVal >= 0.0f && isWire5_2ndHalfAnim) 
		{
			wire5_2ndPartVal = Mathf.MoveTowards(wire5_2ndPartVal,targetval,Time.smoothDeltaTime/2.0f);
			wire5_2ndPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire5_2ndPartVal);
			
			if(wire5_2ndPartVal == 0.0f)
			{
				isWire5_2ndHalfAnim = false;


				islightBlink = true;

				counter = 4;
				
				areas[counter].SetActive(true);

				
			}
		}
		
		
		
		
		
		
		
		// Takes 6 s, with the second half started 5.5 s in.
		if ( wire6_1stPartVal >= 0.0f && isWire6_1stHalfAnim) 
		{
			wire6_1stPartVal = Mathf.MoveTowards(wire6_1stPartVal,targetval,Time.smoothDeltaTime/6.0f);
			wire6_1stPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire6_1stPartVal);
			
			if(wire6_1stPartVal == 0.0f)
			{
				isWire6_1stHalfAnim = false;
			}
		}
		
		
		
		if ( wire6_2ndPartVal >= 0.0f && isWire6_2ndHalfAnim) 
		{
			wire6_2ndPartVal = Mathf.MoveTowards(wire6_2ndPartVal,targetval,Time.smoothDeltaTime/2.0f);
			wire6_2ndPart.GetComponent<Renderer>().material.SetFloat("_Cutoff",wire6_2ndPartVal);
			
			if(wire6_2ndPartVal == 0.0f)
			{
				isWire6_2ndHalfAnim = false;


				islightBlink = true;

				counter = 5;
				
				areas[counter].SetActive(true);

				
			}
		}




		
		// Takes 7 s at 1/7 per second. When it finishes, it starts the sensor blink instead of an
		// area blink.
		if ( sensorWire_Val >= 0.0f && isSensorWireAnim) 
		{
			sensorWire_Val = Mathf.MoveTowards( sensorWire_Val,0.0f, Time.smoothDeltaTime/7.0f);
			sensor_wire.GetComponent<Renderer>().material.SetFloat("_Cutoff", sensorWire_Val);
			
			if( sensorWire_Val == 0.0f)
			{
				isSensorWireAnim = false;
				isSensorBlnk = true;
			}
		}
		

		
		if(isSensorBlnk) 
		{
			timer+=Time.deltaTime;
			
			// Toggles on whole seconds of timer: timer 0.5 gives 0 (red, warehouse area shown),
			// 1.3 gives 1 (white, hidden), 2.1 gives 0 again.
			if((int)timer%2==0) 
			{
				sensor.GetComponent<Renderer> ().material.color = Color.red;
				wareHouseArea.SetActive(true);
			} 
			else 
			{
				sensor.GetComponent<Renderer> ().material.color = Color.white;
				wareHouseArea.SetActive(false);
			}
		}
		
		// Takes 10 s at 1/10 per second and only clears its flag at the end.
		if ( IpContr_wireVal >= 0.0f && isIpContrWireAnim) 
		{
			IpContr_wireVal = Mathf.MoveTowards( IpContr_wireVal,0.0f, Time.smoothDeltaTime/10.0f);
			IpContr_wire.GetComponent<Renderer>().material.SetFloat("_Cutoff", IpContr_wireVal);
			
			if( IpContr_wireVal == 0.0f)
			{
				isIpContrWireAnim = false;
			}
		}
	}

    /// <summary>
    /// Handles clicks from homeBtn. Stopping by name works because Start launched the coroutine by
    /// the same string; scene 1 is then loaded by build index.
    /// </summary>
    void onBtnClick(GameObject obj)
    {
        switch (obj.name)
        {
            case "homeBtn":
                StopCoroutine("active3DObject");
                Application.LoadLevel(1);
                break;
            
        }
    }

	/// <summary>
	/// The whole timeline in seconds. Every wire step follows the same pattern: start the first
	/// half, start the second half after a wait, then wait 12 s. That wait covers the 2 s dissolve
	/// plus about 10 s of area blinking before the blink is stopped.
	/// </summary>
	IEnumerator active3DObject()
	{
		yield return new WaitForSeconds (4.0f);
		homeBtn.SetActive(true);
		 Ui_Root.SetActive(false);
		is3Dobject = true;
     // Swaps to the looping second clip only while the clip started in Start is still audios[0].
     if(GameObject.Find("code").GetComponent<AudioSource>().clip == audios[0])
	 {
		 GameObject.Find("code").GetComponent<AudioSource>().clip = audios[1];
		 GameObject.Find("code").GetComponent<AudioSource>().loop = true;
		 GameObject.Find("code").GetComponent<AudioSource>().Play();
	 }
		
		yield return new WaitForSeconds (2.0f);
		
		Cam.GetComponent<Animation> ().Play ("cam_anim1");
		
		yield return new WaitForSeconds (5.0f);
		
		// Both flags are set so Update runs the slow stage to 0.8 first.
		isWire1_1stHalfAnim = true;
		isWire1_AnimSlow = true;
		
		Cam.GetComponent<Animation> ().Stop ();
		
		// The speed is set before Play so the clip starts at half speed, then rises to 0.8 one
		// second later.
		Cam.GetComponent<Animation> () ["cam_anim2"].speed = 0.5f;
		Cam.GetComponent<Animation> ().Play ("cam_anim2");
		
		yield return new WaitForSeconds (1.0f);
		Cam.GetComponent<Animation> () ["cam_anim2"].speed = 0.8f;

		yield return new WaitForSeconds (4.0f);
		isWire1_2ndHalfAnim = true;
		yield return new WaitForSeconds (2.0f);
		
		blinkWire.SetActive (false);
		
		Cam3.gameObject.SetActive (true);
		cam3_bgTexture.SetActive(true);
		
		
		// Wire 1's second half finished about when blinkWire was hidden, so area 0 blinks for
		// roughly these 10 s.
		yield return new WaitForSeconds (10.0f);

		islightBlink = false;
		areas[counter].SetActive(false);

		// Reset so the next area starts from full brightness. lightDim is not reset, but if it is
		// still true it flips back to false on the first frame because the value is already 2.3.
		blinkIntensity = 2.3f;
		
		isWire2_1stHalfAnim = true;
		
		yield return new WaitForSeconds (5.5f);
		
		isWire2_2ndHalfAnim = true;
		
		yield return new WaitForSeconds (12.0f);

		islightBlink = false;
		areas[counter].SetActive(false);
		blinkIntensity = 2.3f;
		
		isWire3_1stHalfAnim = true;
		
		yield return new WaitForSeconds (6.0f);
		
		isWire3_2ndHalfAnim = true;
		
		yield return new WaitForSeconds (12.0f);

		islightBlink = false;
		areas[counter].SetActive(false);
		blinkIntensity = 2.3f;
		
		isWire4_1stHalfAnim = true;
		
		yield return new WaitForSeconds (7.0f);
		
		isWire4_2ndHalfAnim = true;
		
		yield return new WaitForSeconds (12.0f);

		islightBlink = false;
		areas[counter].SetActive(false);
		blinkIntensity = 2.3f;
		
		isWire5_1stHalfAnim = true;
		
		yield return new WaitForSeconds (7.0f);
		
		isWire5_2ndHalfAnim = true;
		
		yield return new WaitForSeconds (12.0f);

		islightBlink = false;
		areas[counter].SetActive(false);
		blinkIntensity = 2.3f;
		isWire6_1stHalfAnim = true;
		
		yield return new WaitForSeconds (5.5f);
		
		isWire6_2ndHalfAnim = true;
		
		yield return new WaitForSeconds (12.0f);
		islightBlink = false;
		areas[counter].SetActive(false);
		blinkIntensity = 2.3f;
		// Both cameras start a 5 s fade to black; the views are swapped 1.2 s in, and Cam2 is then
		// faded toward Color.clear over 3 s.
		Cam.gameObject.GetComponent<CameraFade>().StartFade(new Color(0.0f,0.0f,0.0f,1.0f),5.0f);
		Cam2.gameObject.GetComponent<CameraFade>().StartFade(new Color(0.0f,0.0f,0.0f,1.0f),5.0f);
		yield return new WaitForSeconds(1.2f);
		Cam.gameObject.SetActive(false);
		Cam3.gameObject.SetActive(false);
		cam3_bgTexture.SetActive(false);
		
		Cam2.gameObject.GetComponent<CameraFade>().StartFade(Color.clear,3.0f);
		blueWireBlink.SetActive(true);
		
		yield return new WaitForSeconds(2.0f);
		
		isSensorWireAnim = true;
		isWire3AnimSlow = true;
		
		Cam2.GetComponent<Animation>().Play();
		yield return new WaitForSeconds(1.0f);

		isWire3AnimSlow = false;
		
		yield return new WaitForSeconds(12.0f);
		
		// Stops the toggling after about 7 s of sensor wire dissolve and 5 s of blinking. The
		// sensor colour and wareHouseArea keep whichever state the last frame left.
		isSensorBlnk = false;

		Cam.gameObject.GetComponent<CameraFade>().StartFade(new Color(0.0f,0.0f,0.0f,1.0f),5.0f);
		Cam2.gameObject.GetComponent<CameraFade>().StartFade(new Color(0.0f,0.0f,0.0f,1.0f),5.0f);
		yield return new WaitForSeconds(1.2f);

		Cam2.gameObject.SetActive(false);
		Cam.gameObject.SetActive(true);
		Cam.transform.localPosition = new Vector3(-16.7f,1.51f,.86f);
		Cam.transform.localRotation = Quaternion.Euler(7.39f,-5.0f,0.0f);
		// Shown regardless of the state the sensor blink left it in.
		wareHouseArea.SetActive(true);
		areas[0].SetActive(true);
		areas[3].SetActive(true);
		
		// Area lights keep the intensity they had when their blink was stopped, so areas 0 and 3
		// are set back to full 2.3 explicitly.
		for(int  i=0 ; i<areas[0].GetComponentsInChildren<Light>().Length ; i++)
		{
			areas[0].GetComponentsInChildren<Light>()[i].intensity = 2.3f;
		}

		for(int  i=0 ; i<areas[3].GetComponentsInChildren<Light>().Length ; i++)
		{
			areas[3].GetComponentsInChildren<Light>()[i].intensity = 2.3f;
		}




		Cam.gameObject.GetComponent<CameraFade>().StartFade(Color.clear,3.0f);
		yield return new WaitForSeconds(2.0f);
		
		isIpContrWireAnim = true;
		Cam.GetComponent<Animation>().Play("cam_anim3");
	
		// The speed is changed on the state just started, slowing cam_anim3 to half speed for 2 s
		// and then 0.7.
		Cam.GetComponent<Animation>()["cam_anim3"].speed = 0.5f;
		
		yield return new WaitForSeconds(2.0f);
		
		Cam.GetComponent<Animation>()["cam_anim3"].speed = 0.7f;;
		
		// The input-controller wire needs 10 s and started 11 s before this point, so it is fully
		// shown before the scene changes.
		yield return new WaitForSeconds(9.0f);
		
         // Ends the sequence the same way the home button does, by loading scene 1.
         StopCoroutine("active3DObject");
		 Application.LoadLevel(1);
		
	}
}
