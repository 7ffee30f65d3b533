using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part for the console: loads scene 1 and turns one command a line into clicks,
/// presses, drags, waits and a printout of what the scene shows. Each command then runs one frame.
/// </summary>
public static class Host
{
	const string Usage = "usage: click PATH | press PATH | release PATH | drag X1 Y1 X2 Y2 | scroll D | wait SECONDS | show [PATH]";
	/// <summary>Frames a drag takes from press to release.</summary>
	const int DragFrames = 10;
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	/// <summary>
	/// Keeps PlayerPrefs in prefsFile (none: in memory), registers the scenes, loads scene 1 and runs
	/// one frame.
	/// </summary>
	public static void Start(string prefsFile)
	{
		if (prefsFile != null) PlayerPrefs.UseFile(prefsFile);
		Scenes.Register();
		Engine.LoadLevel(1);
		Engine.Frame();
	}

	/// <summary>
	/// Runs one command line, then one frame; an empty line does nothing, an unknown command prints
	/// the usage. Line breaks in printed texts show as \n, so each object stays on one line.
	/// </summary>
	public static void Execute(string line, TextWriter output)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// PATH is the rest of the line, since names such as "btn_All lights_ON" hold spaces.
		string path = line.Trim().Substring(words[0].Length).Trim();
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, inv, out float v) ? v : float.NaN).ToArray();
		switch (words[0])
		{
		case "click":
		case "press":
		case "release":
			if (path == "") goto default;
			GameObject go = GameObject.Find(path);
			UIEventListener l = go == null ? null : go.GetComponent<UIEventListener>();
			if (go == null) output.WriteLine("no active object " + path);
			else if (words[0] == "click") { if (l != null && l.onClick != null) l.onClick(go); else output.WriteLine(path + " does not react to a click"); }
			else if (l != null && l.onPress != null) l.onPress(go, words[0] == "press");
			else output.WriteLine(path + " does not react to a press");
			break;
		case "drag":
			if (n.Length != 4 || n.Any(float.IsNaN)) goto default;
			Vector3 from = new Vector3(n[0], n[1], 0), to = new Vector3(n[2], n[3], 0);
			Engine.SetMouse(from, true);
			Engine.Frame();
			for (int i = 1; i <= DragFrames; i++)
			{
				Engine.SetMouse(Vector3.Lerp(from, to, i / (float)DragFrames), true);
				Engine.Frame();
			}
			Engine.SetMouse(to, false);
			break;
		case "scroll":
			if (n.Length != 1 || float.IsNaN(n[0])) goto default;
			Engine.SetScroll(n[0]);
			break;
		case "wait":
			if (n.Length != 1 || float.IsNaN(n[0])) goto default;
			Engine.Wait(n[0]);
			break;
		case "show":
			GameObject top = path == "" ? null : GameObject.Find(path);
			if (path == "") foreach (GameObject root in Engine.Roots()) Show(root, 0, output);
			else if (top != null) Show(top, 0, output);
			else output.WriteLine("no active object " + path);
			break;
		default:
			output.WriteLine(Usage);
			return;
		}
		// A scene loaded in that frame gets its first frame too (its Starts), as after Start.
		int loads = Engine.Loads;
		Engine.Frame();
		if (Engine.Loads != loads) Engine.Frame();
	}

	/// <summary>One line an active object, indented by depth, with what its components show.</summary>
	static void Show(GameObject go, int depth, TextWriter output)
	{
		List<string> parts = new List<string>();
		foreach (Component c in go.GetComponents<Component>())
		{
			string d = Describe(c);
			if (d != null) parts.Add(d);
		}
		output.WriteLine(new string(' ', 2 * depth) + go.name + (parts.Count > 0 ? ": " + string.Join("; ", parts) : ""));
		for (int i = 0; i < go.transform.childCount; i++)
			if (go.transform.GetChild(i).gameObject.activeSelf) Show(go.transform.GetChild(i).gameObject, depth + 1, output);
	}

	static string Describe(Component c)
	{
		switch (c)
		{
		case UILabel l: return "label \"" + (l.text ?? "").Replace("\n", "\\n") + "\"" + (l.enabled ? "" : " (hidden)");
		case UISprite s: return "sprite " + s.spriteName + " alpha " + F(s.alpha);
		case UITexture t: return "texture " + (t.mainTexture == null ? "none" : Name(t.mainTexture) + " " + t.mainTexture.width + "x" + t.mainTexture.height);
		case UIScrollBar b: return "scroll bar " + F(b.value);
		case UISlider s: return "slider " + F(s.value);
		case Light l: return "light " + F(l.intensity) + (l.enabled ? "" : " (off)");
		case TextMesh t: return "text \"" + (t.text ?? "").Replace("\n", "\\n") + "\"";
		case Renderer r:
			string m = r.material.color.Equals(Color.white) ? "" : " color " + r.material.color;
			foreach (KeyValuePair<string, float> f in r.material.floats) m += " " + f.Key + " " + F(f.Value);
			return "renderer " + (r.enabled ? "on" : "off") + m;
		case Camera cam: return "camera " + cam.rect + " at " + cam.transform.position + (cam.enabled ? "" : " (off)");
		case CameraFade f: return "fade " + f.currentColor;
		case AudioSource a: return "audio " + (a.clip == null ? "" : a.clip.name + " ") + (a.isPlaying ? "playing" : "stopped");
		case Animation a: return "animation " + (a.isPlaying ? "playing " + a.playing : "stopped");
		case MoviePlayer p: return "movie frame " + p.videoFrame + "/" + p.movie.demux.videoStreamInfo.frameCount;
		default: return null;
		}
	}

	static string Name(UnityEngine.Object o) { return o.name == "" ? "(unnamed)" : o.name; }
	static string F(float v) { return v.ToString("0.###", inv); }
}
