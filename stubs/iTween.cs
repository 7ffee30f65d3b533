// Stand-in for the iTween animation plug-in: MoveTo only, linear, frame by frame.
using System;
using System.Collections;
using UnityEngine;

/// <summary>Hidden mover component; MoveTo adds it to the target (or reuses it), so a new MoveTo
/// replaces the running one.</summary>
public class iTween : MonoBehaviour
{
	Vector3 start, end;
	float duration, elapsed;
	bool local, moving;

	/// <summary>Keys: "position" (Vector3), "time" (seconds, default 1), "islocal" (bool, default false).</summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.end = (Vector3)args["position"];
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.start = tween.local ? target.transform.localPosition : target.transform.position;
		tween.elapsed = 0f;
		tween.moving = true;
		if (tween.duration <= 0f) tween.Update();
	}

	void Update()
	{
		if (!moving) return;
		elapsed += Time.deltaTime;
		float t = duration > 0f ? elapsed / duration : 1f;
		var p = Vector3.Lerp(start, end, t);
		if (local) transform.localPosition = p; else transform.position = p;
		if (t >= 1f) moving = false;
	}
}
