using System;

/// <summary>
/// dotnet run --project example [-- --prefs FILE]: loads scene 1, then runs one command a line from
/// standard input (see Host).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "PlayerPrefs.txt";
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--prefs") prefs = args[i + 1];
		Host.Start(prefs);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Like Unity, an exception in a script is reported and the app goes on.
			try { Host.Execute(line, Console.Out); }
			catch (Exception e) { Console.Error.WriteLine(e); }
		}
	}
}
