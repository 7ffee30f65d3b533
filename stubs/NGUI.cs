// Stand-in for the NGUI user-interface plug-in: widgets (UILabel, UISprite, UITexture),
// UIEventListener, UIPanel, UIScrollView, UIScrollBar/UISlider with EventDelegate, NGUITools and
// TweenScale. Nothing is drawn; the state is kept for the host to drive and print.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100, height = 100, depth;
	public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

/// <summary>The host raises the events (click, press, hover) on the object they belong to.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public BoolDelegate onHover;

	/// <summary>The object's listener, added if it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
	}
}

public class UIPanel : MonoBehaviour
{
	public Vector2 clipOffset;
	/// <summary>The clipping rectangle last given to SetRect.</summary>
	public Rect clipRegion;
	public void SetRect(float x, float y, float width, float height) { clipRegion = new Rect(x, y, width, height); }
}

public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public Movement movement = Movement.Horizontal;
	/// <summary>Content bounds are not modelled, so there is nothing to re-place.</summary>
	public void UpdatePosition() { }
}

/// <summary>A callback entry of an onChange list.</summary>
public class EventDelegate
{
	readonly Action call;
	public EventDelegate(Action call) { this.call = call; }
	public void Execute() { if (call != null) call(); }
}

/// <summary>value is clamped to 0..1; a change runs every onChange entry, and so does Start once.</summary>
public class UISlider : MonoBehaviour
{
	float current;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	void Start() { foreach (var d in onChange.ToArray()) d.Execute(); }
	public float value
	{
		get { return current; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == current) return;
			current = v;
			foreach (var d in onChange.ToArray()) d.Execute();
		}
	}
}

public class UIScrollBar : UISlider { }

public static class NGUITools
{
	/// <summary>A copy of prefab under parent, its local transform reset (zero position, unit scale,
	/// no rotation).</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		return Engine.Clone(prefab, parent.transform, true);
	}

	public static void Destroy(UnityEngine.Object obj) { if (obj) UnityEngine.Object.Destroy(obj); }
}

/// <summary>While enabled, moves localScale from "from" to "to" over duration seconds, then disables
/// itself.</summary>
public class TweenScale : MonoBehaviour
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	public float duration = 1f;
	float factor;

	public void ResetToBeginning()
	{
		factor = 0f;
		transform.localScale = from;
	}

	void Update()
	{
		factor = duration > 0f ? factor + Time.deltaTime / duration : 1f;
		transform.localScale = Vector3.Lerp(from, to, factor);
		if (factor >= 1f) { factor = 0f; enabled = false; }
	}
}
