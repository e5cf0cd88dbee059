/*
 * The start: plays the engine's host for the first scene, the pre-loader. It creates the loader
 * object with loading_scene, runs frames until the game asks for a level, prints that level and
 * stops (the levels' scenes are not shipped). "--tutorial-done" finds PlayerPrefs "tutorial" saved
 * as 1, as the engine would after the tutorial.
 */
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Host.Reset();
		Host.Echo = true;
		if (args.Contains("--tutorial-done")) PlayerPrefs.SetInt("tutorial", 1);
		new GameObject("loader").AddComponent<loading_scene>();
		for (int frame = 0; frame < 100 && Host.Levels.Count == 0; frame++) Host.Frame();
		if (Host.Levels.Count == 0) { Console.WriteLine("no level was asked for"); return 1; }
		Console.WriteLine("level: " + Host.Levels[0]);
		return Host.Exceptions.Count == 0 ? 0 : 1;
	}
}
