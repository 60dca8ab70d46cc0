using UnityEngine;
using LuaInterface;

/// <summary>
/// Owns the game's Lua state, with the Lua folder on its search path and the C# bindings
/// registered.
/// </summary>
public class LuaManager
{
	private LuaState lua;

	public LuaManager()
	{
		lua = new LuaState();
		lua.AddSearchPath(Application.dataPath + "/Lua");
		MtaServiceWrap.Register(lua);
	}

	public void DoFile(string filename)
	{
		lua.DoFile(filename);
	}

	// "Table.func"; null when there is no such function.
	public LuaFunction GetFunction(string funcName)
	{
		return lua.GetFunction(funcName);
	}
}
