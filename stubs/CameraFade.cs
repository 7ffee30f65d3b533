// Stand-in for the CameraFade screen-fade plug-in: an overlay colour faded over time (not drawn).
using UnityEngine;

public class CameraFade : MonoBehaviour
{
	/// <summary>The overlay colour now (clear at first).</summary>
	public Color currentColor = Color.clear;
	Color from, to;
	float duration, elapsed;
	bool fading;

	/// <summary>Fades from the current overlay colour to newColor over duration seconds.</summary>
	public void StartFade(Color newColor, float duration)
	{
		from = currentColor; to = newColor;
		this.duration = duration; elapsed = 0f;
		fading = true;
		if (duration <= 0f) Update();
	}

	void Update()
	{
		if (!fading) return;
		elapsed += Time.deltaTime;
		float t = duration > 0f ? elapsed / duration : 1f;
		currentColor = Color.Lerp(from, to, t);
		if (t >= 1f) fading = false;
	}
}
