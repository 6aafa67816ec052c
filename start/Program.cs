using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Game.Start();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			try { Game.Send(line); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
		}
		Host.Quit();
	}
}
