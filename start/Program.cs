using System;
using System.IO;
using UnityEngine;

static class Program
{
	// the arguments: components to put on an object of their own, as the editor runs a tool; the
	// PlayerPrefs are kept between runs in a file beside the program
	static void Main(string[] args)
	{
		string prefs = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		PlayerPrefs.Read(prefs);
		Game.Start(args);
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			try { Game.Send(line); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
		}
		Host.Quit();
		PlayerPrefs.Write(prefs);
	}
}
