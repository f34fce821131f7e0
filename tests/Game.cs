using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs the example with a script, as a player types it, and gives what it printed.</summary>
public static class Game
{
	public const string Title = "wait 4.2\nclick NewGameLink/Close\n";
	// Stage 0 of the chosen land, with its tutorial page closed: the first thorn comes 1.5 s later.
	public const string Stage0 = Title + "click Stage0/Play\nwait 1.5\nclick TouchGuard\n";
	public const string Clear0 = Stage0 + "wait 0.85\ntap\nwait 9\n";

	public static string NewPrefs(string lines = "")
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, lines.Replace(' ', '\n'));
		return path;
	}

	public static string Run(string script, string prefs = null)
	{
		Environment.SetEnvironmentVariable("PREFS_FILE", prefs ?? NewPrefs());
		return Output(() => Program.Run(new StringReader(script)));
	}

	/// <summary>What the example printed while it ran.</summary>
	public static string Output(Action run)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try { run(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	/// <summary>The text that the last show printed.</summary>
	public static string Last(string output)
	{
		return output.Substring(output.LastIndexOf("mode: ") + 6);
	}

	public static T Find<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType<T>()[0];
	}
}
