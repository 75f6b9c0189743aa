// Stand-in for the Unity engine (UnityEngine): settings kept in a file, scene loading, resources,
// input, the screen, the log and web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	/// <summary>
	/// Kept in the file that PLAYERPREFS_FILE names (PlayerPrefs.txt in the working folder), one
	/// "key, i or s, value" line a setting, so a later run sees them.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath {
			get { return Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object> ();
					foreach (string[] p in (File.Exists (FilePath) ? File.ReadAllLines (FilePath) : new string[0]).Select (l => l.Split ('\t', 3))) {
						prefs [p [0]] = p [1] == "i" ? int.Parse (p [2]) : p [2];
					}
				}
				return prefs;
			}
		}

		static void Set (string key, object value)
		{
			Prefs [key] = value;
			File.WriteAllLines (FilePath, prefs.Select (p => p.Key + "\t" + (p.Value is int ? "i" : "s") + "\t" + p.Value));
		}

		public static bool HasKey (string key)
		{
			return Prefs.ContainsKey (key);
		}

		public static int GetInt (string key, int defaultValue = 0)
		{
			return Prefs.TryGetValue (key, out object v) && v is int i ? i : defaultValue;
		}

		public static string GetString (string key)
		{
			return Prefs.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetInt (string key, int value)
		{
			Set (key, value);
		}

		public static void SetString (string key, string value)
		{
			Set (key, value);
		}

		public static void DeleteAll ()
		{
			prefs = new Dictionary<string, object> ();
			File.Delete (FilePath);
		}
	}

	public static class Application
	{
		public static string bundleIdentifier = "com.example.game";

		public static int loadedLevel {
			get { return Host.loadedLevel; }
		}

		/// <summary>
		/// Destroys what DontDestroyOnLoad does not keep and builds the named scene, an empty one
		/// for a name the host did not register.
		/// </summary>
		public static void LoadLevel (string name)
		{
			Host.Load (Host.scenes.FindIndex (s => s.name == name), name);
		}

		public static void LoadLevel (int index)
		{
			Host.Load (index, Host.scenes [index].name);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("[url] " + url);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Every asset is a blank placeholder prefab named after its path.
		/// </summary>
		public static Object Load (string path)
		{
			return Host.Prefab (new GameObject (path));
		}

		public static void UnloadUnusedAssets ()
		{
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum LocationServiceStatus
	{
		Stopped,
		Initializing,
		Running,
		Failed
	}

	public struct LocationInfo
	{
		public float latitude, longitude;
	}

	/// <summary>
	/// The device's location: on once the host gives it a fix.
	/// </summary>
	public class LocationService
	{
		internal LocationInfo? fix;
		public LocationServiceStatus status;
		public LocationInfo lastData;

		public bool isEnabledByUser {
			get { return fix != null; }
		}

		public void Start ()
		{
			status = fix == null ? LocationServiceStatus.Failed : LocationServiceStatus.Running;
			lastData = fix ?? lastData;
		}

		public void Stop ()
		{
			status = LocationServiceStatus.Stopped;
		}
	}

	public static class Input
	{
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> (), nextKeys = new HashSet<KeyCode> ();
		internal static Queue<Touch> nextTouches = new Queue<Touch> ();
		public static Touch[] touches = new Touch[0];
		public static LocationService location = new LocationService ();

		public static int touchCount {
			get { return touches.Length; }
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keys.Contains (key);
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// A GET made when it is created, through the http_proxy setting where one is given.
	/// </summary>
	public class WWW
	{
		public string text = "", error;

		public WWW (string url)
		{
			string proxy = Environment.GetEnvironmentVariable ("http_proxy");
			var handler = new HttpClientHandler { UseProxy = proxy != null, Proxy = proxy == null ? null : new WebProxy (proxy) };
			try {
				using var client = new HttpClient (handler) { Timeout = TimeSpan.FromSeconds (10) };
				HttpResponseMessage response = client.GetAsync (url).Result;
				text = response.Content.ReadAsStringAsync ().Result;
				if (!response.IsSuccessStatusCode) {
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException ().Message;
			}
		}

		public static string EscapeURL (string s)
		{
			return Uri.EscapeDataString (s);
		}
	}

	public class WWWForm
	{
	}
}
