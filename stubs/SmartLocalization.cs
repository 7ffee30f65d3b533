// Stand-in for the SmartLocalization plug-in: LanguageManager with text files per language.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

namespace SmartLocalization
{
	public delegate void ChangeLanguageEventHandler(LanguageManager thisLanguageManager);

	/// <summary>One instance for the whole run (kept across scene loads, dropped by Engine.Reset).
	/// Language files: Resources/Localization/CODE.txt beside the program, UTF-8, one key=value a line,
	/// the two characters \n in a value meaning a line break.</summary>
	public class LanguageManager
	{
		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance { get { return instance ?? (instance = new LanguageManager()); } }
		public static bool HasInstance { get { return instance != null; } }
		internal static void Drop() { instance = null; }

		public event ChangeLanguageEventHandler OnChangeLanguage;

		/// <summary>The code of the language loaded last, or null.</summary>
		public string LoadedLanguage { get; private set; }

		/// <summary>Loads that language and raises OnChangeLanguage; an unknown code logs an error and
		/// changes nothing.</summary>
		public void ChangeLanguage(string languageCode)
		{
			var path = Path.Combine(AppContext.BaseDirectory, "Resources", "Localization", languageCode + ".txt");
			if (!File.Exists(path)) { Debug.LogError("no language data for '" + languageCode + "': " + path); return; }
			var loaded = new Dictionary<string, string>();
			foreach (var line in File.ReadAllLines(path, Encoding.UTF8))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) loaded[line.Substring(0, eq)] = line.Substring(eq + 1).Replace("\\n", "\n");
			}
			texts = loaded;
			LoadedLanguage = languageCode;
			if (OnChangeLanguage != null) OnChangeLanguage(this);
		}

		/// <summary>The current language's text for key, or null.</summary>
		public string GetTextValue(string key)
		{
			string v;
			return texts.TryGetValue(key, out v) ? v : null;
		}
	}
}
