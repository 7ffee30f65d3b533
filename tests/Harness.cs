using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in engine is one static world, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the app the way the host does (fresh in-memory PlayerPrefs, scene 1, one frame) and drives
/// it with the host's commands.
/// </summary>
public abstract class SceneTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly StringWriter errors = new StringWriter();
	readonly TextWriter stderr = Console.Error;

	protected SceneTest()
	{
		Console.SetError(errors);
		Engine.Reset();
		Host.Start(null);
	}

	/// <summary>Every command found its object and it reacted; no script error was logged.</summary>
	public void Dispose()
	{
		Console.SetError(stderr);
		Assert.DoesNotContain("no active object", output.ToString());
		Assert.DoesNotContain("does not react", output.ToString());
		Assert.DoesNotContain("error:", errors.ToString());
	}

	/// <summary>Splash tap, one digit, OK: the administrator's log-in.</summary>
	protected void LogIn() { Do("click SplashScreen_Texture", "click Key_1", "click Btn_OK"); }

	/// <summary>Runs host commands; what they print (and what the app prints) goes to output.</summary>
	protected void Do(params string[] lines)
	{
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { foreach (string line in lines) Host.Execute(line, output); }
		finally { Console.SetOut(console); }
	}

	protected static GameObject Find(string path)
	{
		GameObject go = GameObject.Find(path);
		Assert.True(go != null, "no active object " + path);
		return go;
	}

	protected static string Text(string path) { return Find(path).GetComponentInChildren<UILabel>().text; }

	protected static string Sprite(string path) { return Find(path).GetComponentInChildren<UISprite>().spriteName; }

	protected static bool Active(string path) { return GameObject.Find(path) != null; }

	protected static T Code<T>() where T : Component { return Find("code").GetComponent<T>(); }
}
