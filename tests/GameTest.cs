using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine, empty PlayerPrefs and the example's scenes, and acts
/// through the example's commands as the player does.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter ();

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), "game-tests-prefs.txt"));
		Host.Reset ();
		KickRay.IsKick = false;
		Scenes.Boot ();
		Console.SetOut (log);
	}

	protected static void Run (params string[] lines)
	{
		foreach (string line in lines) {
			Program.Run (line);
		}
	}

	protected static T Get<T> (string name)
	{
		return Host.Find (name).GetComponent<T> ();
	}

	protected static string Text (string name)
	{
		return Get<Text> (name).text;
	}

	protected static bool Active (string name)
	{
		return Host.Find (name)?.activeInHierarchy == true;
	}

	protected static bool Interactable (string name)
	{
		return Get<Button> (name).interactable;
	}

	protected int Count (string text)
	{
		return log.ToString ().Split ('\n').Count (l => l.Contains (text));
	}
}
