// The engine's part for the game's scripts: builds the objects a component expects, as a scene or
// prefab would, sets their serialized fields, runs frames, delivers input and prints what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

static class Example
{
	static readonly Dictionary<string, Action<string[]>> jobs = new Dictionary<string, Action<string[]>>
	{
		{ "quit", Quit },
	};

	const string Usage = @"usage: mono Example.exe <job> <inputs>
  quit                      clicks the version pop-up's quit button";

	static int Main(string[] args)
	{
		Action<string[]> job;
		if (args.Length == 0 || !jobs.TryGetValue(args[0], out job))
		{
			Console.Error.WriteLine(Usage);
			return 1;
		}
		job(args.Skip(1).ToArray());
		return 0;
	}

	static void Quit(string[] args)
	{
		new GameObject("quit").AddComponent<VersionPop>().click();
		Console.WriteLine("application quitting: " + Application.isQuitting);
	}
}
