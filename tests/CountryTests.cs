/*
 * Checks the main menu's country lookup and mailing-list sign-up against a node server started for
 * each test and reached through http_proxy, which WWW honours. Dispose kills the server and clears
 * the proxy so later tests make direct requests. Each test sets a location fix and loads the menu.
 * It then reads PlayerPrefs, the ScoreForm text, the log and the subscribers file the server
 * writes.
 */
using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Starts the replacement server on a free port and points the proxy at it.
/// </summary>
public class CountryTests : GameTest, IDisposable
{
	readonly Process server;
	readonly string subscribers = Path.GetTempFileName ();

	public CountryTests ()
	{
		string root = AppContext.BaseDirectory;
		// Walks up from the build output folder until the server script is found.
		while (!File.Exists (Path.Combine (root, "stubs/server/server.js"))) {
			root = Path.GetDirectoryName (root);
		}
		var start = new ProcessStartInfo ("node", Path.Combine (root, "stubs/server/server.js")) { RedirectStandardOutput = true };
		// Port 0 lets the server take any free port, and its first output line then carries the
		// address.
		start.Environment ["PORT"] = "0";
		start.Environment ["SUBSCRIBERS_FILE"] = subscribers;
		server = Process.Start (start);
		string listening = server.StandardOutput.ReadLine ();
		Environment.SetEnvironmentVariable ("http_proxy", listening.Substring (listening.IndexOf ("http://")));
	}

	public void Dispose ()
	{
		server.Kill ();
		Environment.SetEnvironmentVariable ("http_proxy", null);
	}

	[Fact]
	public void GpsFixStoresTheCountryAndPushDataSubscribes ()
	{
		Run ("location 48.85 2.35", "load MainMenu_KS", "wait 0.1");
		Assert.Equal ("FR", PlayerPrefs.GetString ("Country"));
		Assert.Equal ("Coutry FR", Text ("ScoreForm"));

		PlayerPrefs.SetString ("PlayerGPS", "player@mail.example");
		Run ("click WWWFormScore PushData", "wait 0.02");
		Assert.Equal ("Melvovel\tplayer@mail.example\tFR\n", File.ReadAllText (subscribers));
		Assert.Equal (1, Count ("Successplayer@mail.example"));
	}

	[Fact]
	public void NoCountryAtSeaAndNoSubscriptionWithoutEmail ()
	{
		Run ("location 30 -40", "load MainMenu_KS", "wait 0.1");
		Assert.False (PlayerPrefs.HasKey ("Country"));
		Assert.Contains ("ZERO_RESULTS", Text ("ScoreForm"));

		PlayerPrefs.SetString ("PlayerGPS", "");
		Run ("click WWWFormScore PushData", "wait 0.02");
		Assert.Equal (1, Count ("Loading Error400 Bad Request"));
		Assert.Equal ("", File.ReadAllText (subscribers));
	}

	[Fact]
	public void LocationOffAsksNothing ()
	{
		Run ("load MainMenu_KS", "wait 0.1");
		Assert.Equal ("", Text ("ScoreForm"));
		Assert.False (PlayerPrefs.HasKey ("Country"));
	}
}
