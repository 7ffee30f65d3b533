// Stand-in for Unity's UnityEngine static services: Time, Input, Screen, Application, Debug,
// PlayerPrefs, Resources, WWW and the immediate-mode GUI (which draws nothing here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	/// <summary>The simulated clock of Engine: fixed steps of Engine.FrameTime, never the wall clock.</summary>
	public static class Time
	{
		public static float deltaTime { get { return Engine.FrameTime * Engine.timeScale; } }
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value; } }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>Set by the host through Engine.SetMouse, SetScroll and SetTouches.</summary>
	public static class Input
	{
		public static Vector3 mousePosition { get { return Engine.mouse; } }
		public static bool GetMouseButton(int button) { return button == 0 && Engine.held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.held && !Engine.wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !Engine.held && Engine.wasHeld; }
		public static float GetAxis(string axisName) { return axisName == "Mouse ScrollWheel" ? Engine.scroll : 0f; }
		public static int touchCount { get { return Engine.touches.Length; } }
		public static Touch GetTouch(int index) { return new Touch { position = Engine.touches[index] }; }
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	public static class Application
	{
		/// <summary>Opens nothing: prints "open url: URL" to standard output.</summary>
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
		/// <summary>Loads that scene at the end of the current frame.</summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }
	}

	/// <summary>Writes to standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.Error.WriteLine("error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
	}

	/// <summary>In memory; after UseFile(path) also loaded from and written back to that file after
	/// every change. File format: one entry a line, "s" or "i", tab, key, tab, value, with backslash,
	/// tab, CR and LF escaped as \\ \t \r \n.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static void UseFile(string path)
		{
			file = path;
			prefs.Clear();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
			{
				var p = line.Split('\t');
				if (p.Length != 3) continue;
				var value = Unescape(p[2]);
				int n;
				if (p[0] == "i" && int.TryParse(value, out n)) prefs[Unescape(p[1])] = n;
				else if (p[0] == "s") prefs[Unescape(p[1])] = value;
			}
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value ?? ""; Save(); }
		public static void SetInt(string key, int value) { prefs[key] = value; Save(); }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); Save(); }

		public static void Save()
		{
			if (file == null) return;
			var sb = new StringBuilder();
			foreach (var kv in prefs)
				sb.Append(kv.Value is int ? "i" : "s").Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.ToString())).Append('\n');
			File.WriteAllText(file, sb.ToString(), new UTF8Encoding(false));
		}

		internal static void Clear() { prefs.Clear(); file = null; }

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					c = s[++i];
					c = c == 't' ? '\t' : c == 'r' ? '\r' : c == 'n' ? '\n' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}
	}

	public static class Resources
	{
		/// <summary>The prefab registered with Engine.Prefab(name), or null.</summary>
		public static Object Load(string path) { return Engine.FindPrefab(path); }
		public static void UnloadUnusedAssets() { }
	}

	/// <summary>Reads file:// URLs and plain paths into a Texture2D at once (isDone); any other URL
	/// or a missing file sets error.</summary>
	public sealed class WWW
	{
		public readonly string url;
		public string error { get; private set; }
		public Texture2D texture { get; private set; }
		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			this.url = url;
			string path = url.StartsWith("file://", StringComparison.Ordinal) ? url.Substring(7) : url.Contains("://") ? null : url;
			if (path == null) { error = "unsupported url: " + url; return; }
			if (!File.Exists(path)) { error = "file not found: " + path; return; }
			byte[] b = File.ReadAllBytes(path);
			// A PNG's size stands big-endian at bytes 16 to 23 of its header; other formats keep 0 x 0.
			bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
			texture = new Texture2D(png ? b[16] << 24 | b[17] << 16 | b[18] << 8 | b[19] : 0, png ? b[20] << 24 | b[21] << 16 | b[22] << 8 | b[23] : 0)
				{ name = Path.GetFileNameWithoutExtension(path), bytes = b };
		}
	}

	public sealed class GUIContent
	{
		public static readonly GUIContent none = new GUIContent();
		public string text = "";
	}

	/// <summary>Immediate-mode GUI calls are accepted and draw nothing.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static void Label(Rect position, string text) { }
		public static void Box(Rect position, GUIContent content) { }
	}
}
