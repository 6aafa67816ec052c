using System;
using System.Globalization;
using System.IO;
using UnityEngine;

// The game's start: builds the Menu and the Level scene, loads the Menu, brings the Level in, and turns
// each device event into the next frame (see README.md for the events).
public static class Game
{
	public static void Start()
	{
		string folder = AppContext.BaseDirectory;
		while (!Directory.Exists(Path.Combine(folder, "002_Assets", "src", "Assets"))) folder = Path.GetDirectoryName(folder);
		Directory.SetCurrentDirectory(Path.Combine(folder, "002_Assets", "src"));
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Build.Shared();
		Host.RegisterScene("Menu", MenuScene.Create);
		Host.RegisterScene("Level", LevelScene.Create);
		Host.LoadLevel("Menu");
		OptimizationLoading.LoadLevelScene();
		Host.Frame();
	}

	public static void Send(string line)
	{
		string[] w = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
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
			case "orientation": Host.Orientation((DeviceOrientation)Enum.Parse(typeof(DeviceOrientation), w[1])); break;
			case "wait":
				for (int i = int.Parse(w[1]); i > 1 && !Host.QuitRequested; i--) Host.Frame();
				break;
			default: Console.WriteLine("unknown event: " + line); return;
		}
		Host.Frame();
	}

	// a screen point, or "@Name": the centre of the active object of that name, as the menu's camera
	// or, in a level, the buttons' camera sees it
	static Vector2 At(string[] w)
	{
		if (!w[1].StartsWith("@")) return new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture));
		GameObject go = GameObject.Find(w[1].Substring(1));
		if (go == null) throw new ArgumentException("no active object named " + w[1].Substring(1));
		return (MenuManager.IsMenuScene ? Camera.main : Prefabs.MainCamera).WorldToScreenPoint(go.transform.position);
	}
}
