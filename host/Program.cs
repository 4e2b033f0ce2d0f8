using System;
using System.Globalization;
using UnityEngine;

// The host example: starts the engine stand-in, keeps PlayerPrefs in PlayerPrefs.json (the working folder),
// loads LoginScene and reads the player's commands from standard input, one a line.
public static class Program
{
	public static int Main(string[] args)
	{
		EngineDriver.Reset();
		EngineDriver.UsePlayerPrefsFile("PlayerPrefs.json");
		Scenes.Register();
		Application.LoadLevel("LoginScene");
		EngineDriver.Step();
		Console.WriteLine("[" + Application.loadedLevelName + "]");

		string line;
		while (!EngineDriver.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			if (!Run(words))
				break;
		}
		return 0;
	}

	// one command; false to stop
	static bool Run(string[] words)
	{
		switch (words[0])
		{
		case "quit":
			return false;
		case "wait":
			if (words.Length < 2)
			{
				Console.WriteLine("usage: wait SECONDS");
				return true;
			}
			EngineDriver.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			return true;
		}
		Console.WriteLine("[" + Application.loadedLevelName + "]");
		return true;
	}
}
