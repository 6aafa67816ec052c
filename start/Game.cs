using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

// The game's start: builds the Menu and the Level scene, loads the Menu, brings the Level in, and turns
// each device event into the next frame (see README.md for the events).
public static class Game
{
	// components named here go on an object of their own before the first frame, as the editor runs a tool
	public static void Start(params string[] components)
	{
		// Walks up from the program's folder until one holds src/Assets. If none does, the root's
		// parent is null and Path.Combine throws.
		string folder = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(folder, "src", "Assets"))) folder = Path.GetDirectoryName(folder);
		// Asset paths such as Build's atlas3.txt are read relative to src.
		Directory.SetCurrentDirectory(Path.Combine(folder, "src"));
		// Invariant culture, so numbers parse and print with '.' on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Build.Shared();
		Host.RegisterScene("Menu", MenuScene.Create);
		Host.RegisterScene("Level", LevelScene.Create);
		Host.LoadLevel("Menu");
		OptimizationLoading.LoadLevelScene();
		if (components.Length > 0)
		{
			GameObject tools = new GameObject("Tools");
			// Components are added by type name.
			foreach (string name in components) tools.AddComponent(name);
		}
		Host.Frame();
	}

	public static void Send(string line)
	{
		// One event per line, split on spaces or tabs. A blank line or a # line does nothing and
		// runs no frame.
		string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		// A trailing 2 picks the second finger: "down2 600 300" is finger 1 at (600, 300).
		int finger = w[0].EndsWith("2") ? 1 : 0;
		switch (w[0].TrimEnd('2'))
		{
			case "down": Host.FingerDown(finger, At(w)); break;
			case "move": Host.FingerMove(finger, At(w)); break;
			case "up": Host.FingerUp(finger); break;
			case "back": Host.Key(KeyCode.Escape); break;
			case "home": Host.Key(KeyCode.Home); break;
			case "pause": Host.Pause(true); break;
			case "resume": Host.Pause(false); break;
			// look prints and runs no frame.
			case "look": Look(); return;
			case "orientation": Host.Orientation((DeviceOrientation)Enum.Parse(typeof(DeviceOrientation), w[1])); break;
			case "wait":
				// With the frame below, "wait n" runs n frames (n - 1 here), and fewer if quitting
				// is asked. "wait 0" and "wait 1" both run one frame.
				for (int i = int.Parse(w[1]); i > 1 && !Host.QuitRequested; i--) Host.Frame();
				break;
			// An unknown word is printed and runs no frame.
			default: Console.WriteLine("unknown event: " + line); return;
		}
		Host.Frame();
	}

	// what the screen shows: the active objects drawn with their centre in an enabled camera's view (a
	// TextMesh with its text), then the counters, and in a level its dynamite and, once judged, its result
	static void Look()
	{
		List<Camera> cameras = new List<Camera>();
		foreach (Component c in Host.components)
			if (c is Camera && ((Camera)c).enabled && c.gameObject.activeInHierarchy) cameras.Add((Camera)c);
		List<string> seen = new List<string>();
		foreach (Component c in Host.components)
		{
			Renderer r = c as Renderer;
			if (r == null || !r.enabled || !r.gameObject.activeInHierarchy || !InView(cameras, r.transform.position)) continue;
			TextMesh text = r.GetComponent<TextMesh>();
			seen.Add(text == null ? r.name : r.name + " \"" + text.text + "\"");
		}
		Console.WriteLine("screen: " + string.Join(", ", seen));
		string counters = "coins " + MenuManager.Money + ", super dynamite " + MenuManager.Superbomb;
		if (!MenuManager.IsMenuScene)
		{
			counters += ", location " + GameManager._currentLocation + " level " + GameManager._currentLevel + ", dynamite left " + BombManager.TotalStandartBombs + " standard " + BombManager.TotalSuperBombs + " super";
			if (GameManager._currentProcess == ProcessBomb.Finish) counters += (GameManager.WinBool ? ", won" : ", lost") + ", score " + GameManager._currentscore + ", coins " + GameManager._currentcoins;
		}
		Console.WriteLine(counters);
	}

	static bool InView(List<Camera> cameras, Vector3 p)
	{
		foreach (Camera cam in cameras)
		{
			Vector3 s = cam.WorldToScreenPoint(p);
			// Inside the pixel rectangle, edges included, and not behind the camera.
			if (s.x >= 0 && s.x <= Screen.width && s.y >= 0 && s.y <= Screen.height && s.z >= 0) return true;
		}
		return false;
	}

	// a screen point, or "@Name": the centre of the active object of that name, as the menu's camera
	// or, in a level, the buttons' camera sees it
	static Vector2 At(string[] w)
	{
		if (!w[1].StartsWith("@")) return new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
		GameObject go = GameObject.Find(w[1].Substring(1));
		if (go == null) throw new ArgumentException("no active object named " + w[1].Substring(1));
		// An object is targeted through the same camera ButtonClass tests with, so the tap lands
		// where the button looks.
		return (MenuManager.IsMenuScene ? Camera.main : Prefabs.MainCamera).WorldToScreenPoint(go.transform.position);
	}
}
