// The engine's part for the game's scripts: builds the objects a component expects, as a scene or
// prefab would, sets their serialized fields, runs frames, delivers input and prints what changed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using LuaInterface;

static class Example
{
	static readonly Dictionary<string, Action<string[]>> jobs = new Dictionary<string, Action<string[]>>
	{
		{ "quit", Quit },
		{ "lua", RunLua },
	};

	const string Usage = @"usage: mono Example.exe <job> <inputs>
  quit                      clicks the version pop-up's quit button
  lua <script.lua>          runs the script as the game does; its OnDrop goes through a UICallback";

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

	static void RunLua(string[] args)
	{
		LuaManager lua = AppFacade.Instance.LuaMgr;
		lua.DoFile(args[0]);
		LuaFunction onDrop = lua.GetFunction("OnDrop");
		if (onDrop != null)
		{
			var target = new GameObject("dropTarget");
			var callback = target.AddComponent<UICallback>();
			callback.DropCallback = onDrop;
			callback.DropCallback.Call(target);
		}
	}
}
