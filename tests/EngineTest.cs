using System;
using System.IO;
using LuaInterface;
using UnityEngine;

// Each test starts on an empty scene: what the last one made is destroyed.
public abstract class EngineTest : IDisposable
{
	public void Dispose()
	{
		foreach (GameObject go in GameObject.all.ToArray())
			UnityEngine.Object.DestroyImmediate(go);
	}

	protected static void Frames(int count, float deltaTime = 0.02f)
	{
		for (int i = 0; i < count; i++)
			PlayerLoop.Step(deltaTime);
	}

	// Runs a Lua script through the game's Lua manager and gives back one of its functions.
	protected static LuaFunction Run(string script, string function)
	{
		string file = Path.GetTempFileName() + ".lua";
		File.WriteAllText(file, script);
		AppFacade.Instance.LuaMgr.DoFile(file);
		return AppFacade.Instance.LuaMgr.GetFunction(function);
	}
}
