// Stand-in of the Unity engine: input, screen, time, application, saved preferences, WWW, the debug log
// and the device helpers, with the members that the game's scripts and its start call. The device is a
// landscape phone of 960 x 640 that is offline; its touches come from the host's device events.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27, Home = 278 }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum ThreadPriority { Low, BelowNormal, Normal, High }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly bool[] down = new bool[2];
		static readonly TouchPhase[] phase = new TouchPhase[2];
		static readonly Vector2[] at = new Vector2[2];
		static readonly List<Action> queued = new List<Action>();
		static readonly List<KeyCode> keys = new List<KeyCode>();

		public static DeviceOrientation deviceOrientation { get; internal set; }

		// a device event of the host, applied with the next frame
		internal static void Queue(Action e) { queued.Add(e); }
		internal static void Finger(int i, TouchPhase p, Vector2 position) { down[i] = true; phase[i] = p; at[i] = position; }
		internal static void Lift(int i) { if (down[i]) phase[i] = TouchPhase.Ended; }
		internal static void Press(KeyCode key) { keys.Add(key); }

		internal static void BeginFrame()
		{
			keys.Clear();
			for (int i = 0; i < 2; i++)
				if (down[i] && phase[i] == TouchPhase.Ended) down[i] = false;
				else if (down[i]) phase[i] = TouchPhase.Stationary;
			foreach (Action e in queued) e();
			queued.Clear();
		}

		internal static void Reset()
		{
			down[0] = down[1] = false;
			queued.Clear(); keys.Clear();
			deviceOrientation = DeviceOrientation.Unknown;
		}

		public static Touch[] touches
		{
			get
			{
				var list = new List<Touch>();
				for (int i = 0; i < 2; i++)
					if (down[i]) list.Add(new Touch { fingerId = i, position = at[i], phase = phase[i] });
				return list.ToArray();
			}
		}

		// as on a phone, the first finger is the mouse
		public static Vector3 mousePosition { get { return at[0]; } }
		/// <summary>
		/// The button name is ignored and the first finger answers for every button, whereas Unity
		/// looks the name up in its input settings.
		/// </summary>
		public static bool GetButtonDown(string button) { return down[0] && phase[0] == TouchPhase.Began; }
		public static bool GetButton(string button) { return down[0] && phase[0] != TouchPhase.Ended; }
		public static bool GetButtonUp(string button) { return down[0] && phase[0] == TouchPhase.Ended; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// True only in the frame a press arrives, like GetKeyDown, while Unity's GetKey stays true
		/// as long as the key is held.
		/// </summary>
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float realtimeSinceStartup { get; private set; }
		/// <summary>
		/// A fixed 1/30 second scaled by timeScale, not the measured frame time that Unity reports.
		/// </summary>
		public static float deltaTime { get { return Host.Step * timeScale; } }
		internal static void Advance() { realtimeSinceStartup += Host.Step; }
		internal static void Reset() { realtimeSinceStartup = 0; timeScale = 1; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static ThreadPriority backgroundLoadingPriority;
		public static bool isEditor { get { return false; } } // the phone: the package's assets are read through WWW
		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets"); } }
		public static NetworkReachability internetReachability { get { return NetworkReachability.NotReachable; } }
		public static void LoadLevelAdditive(string name) { Host.LoadAdditive(name); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Host.QuitRequested = true; }
	}

	// kept for the run; the program keeps them between runs in a file, a line a key ("i" or "s", key, value)
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static void DeleteAll() { prefs.Clear(); }

		internal static void Read(string file)
		{
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t', 3);
				prefs[p[1]] = p[0] == "i" ? (object)int.Parse(p[2]) : p[2];
			}
		}

		internal static void Write(string file)
		{
			var lines = new List<string>();
			foreach (var p in prefs) lines.Add((p.Value is int ? "i\t" : "s\t") + p.Key + "\t" + p.Value);
			File.WriteAllLines(file, lines);
		}
	}

	// a "jar:file://<dataPath>!/assets/<path>" address reads <dataPath>/StreamingAssets/<path>
	public class WWW
	{
		public readonly string text;
		public WWW(string url)
		{
			string jar = "jar:file://" + Application.dataPath + "!/assets/";
			// The file is read at once, and any other address gives empty text, whereas Unity's
			// WWW fetches it asynchronously.
			text = url.StartsWith(jar) ? File.ReadAllText(Path.Combine(Application.dataPath, "StreamingAssets", url.Substring(jar.Length))) : "";
		}
		public bool isDone { get { return true; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class SystemInfo
	{
		public static bool supportsVibration { get { return true; } }
		public static string deviceUniqueIdentifier { get { return "stand-in-device"; } }
	}

	public static class iPhoneUtils
	{
		public static void Vibrate() { Console.WriteLine("(vibrate)"); }
	}

	public static class iPhoneKeyboard
	{
		public static bool hideInput;
	}

	public class AndroidJavaObject { }
}
