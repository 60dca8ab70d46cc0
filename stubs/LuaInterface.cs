// Stand-in for ToLua (LuaInterface), the C#-to-Lua bridge: the members the game's code and its
// generated wrappers call, over real Lua 5.4 through KeraLua.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using KeraLua;

namespace LuaInterface
{
	public delegate int LuaCSFunction(IntPtr L);

	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}

	public class LuaException : Exception
	{
		public LuaException(string message) : base(message) { }
	}

	public class LuaState
	{
		readonly Lua lua = new Lua();
		readonly List<string> searchPaths = new List<string>();
		readonly List<KeraLua.LuaFunction> delegates = new List<KeraLua.LuaFunction>();
		string className;

		// Gives the class table its vars: read through the getter, assignment refused without a setter.
		const string ClassChunk = @"return function(class, get, set)
	setmetatable(class, {
		__index = function(t, k) local g = get[k] if g then return g() end end,
		__newindex = function(t, k, v)
			local s = set[k]
			if s then s(v) elseif s == false then error('field ' .. k .. ' is read-only', 2) else rawset(t, k, v) end
		end,
	})
end";

		public void AddSearchPath(string path)
		{
			searchPaths.Add(path);
			lua.GetGlobal("package");
			lua.PushString(path + "/?.lua;");
			lua.GetField(-2, "path");
			lua.Concat(2);
			lua.SetField(-2, "path");
			lua.Pop(1);
		}

		// Runs a file named as it is or under a search path, with or without ".lua".
		public void DoFile(string fileName)
		{
			if (!fileName.EndsWith(".lua"))
				fileName += ".lua";
			var paths = new List<string> { fileName };
			searchPaths.ForEach(p => paths.Add(Path.Combine(p, fileName)));
			string file = paths.Find(File.Exists);
			if (file == null)
				throw new LuaException("cannot find " + fileName);
			if (lua.LoadFile(file) != LuaStatus.OK || lua.PCall(0, 0, 0) != LuaStatus.OK)
				throw new LuaException(LuaFunction.PopError(lua));
		}

		// "Table.func" walks the globals; null when it is no function.
		public LuaFunction GetFunction(string name)
		{
			lua.PushGlobalTable();
			foreach (string part in name.Split('.'))
			{
				if (lua.Type(-1) == LuaType.Table)
					lua.GetField(-1, part);
				else
					lua.PushNil();
				lua.Remove(-2);
			}
			// A name that is missing gives null here without a word, whereas ToLua's GetFunction
			// also logs that the function does not exist.
			if (!lua.IsFunction(-1))
			{
				lua.Pop(1);
				return null;
			}
			return new LuaFunction(lua, lua.Ref(LuaRegistry.Index));
		}

		// Leaves the class table, its instances' metatable and the getter and setter tables on the stack.
		public void BeginClass(Type type, Type baseType)
		{
			className = type.Name;
			lua.NewTable();
			lua.NewMetaTable(type.FullName);
			lua.PushCopy(-2);
			lua.SetField(-2, "__index");
			lua.NewTable();
			lua.NewTable();
		}

		// "__" names go on the instances' metatable.
		public void RegFunction(string name, LuaCSFunction func)
		{
			Push(func);
			lua.SetField(name.StartsWith("__") ? -4 : -5, name);
		}

		public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
		{
			Push(get);
			lua.SetField(-3, name);
			if (set != null)
				Push(set);
			else
				lua.PushBoolean(false);
			lua.SetField(-2, name);
		}

		public void EndClass()
		{
			lua.DoString(ClassChunk);
			lua.PushCopy(-5);
			lua.PushCopy(-4);
			lua.PushCopy(-4);
			lua.Call(3, 0);
			lua.Pop(3);
			// Known to package.loaded too, so errors name the function.
			lua.GetGlobal("package");
			lua.GetField(-1, "loaded");
			lua.PushCopy(-3);
			lua.SetField(-2, className);
			lua.Pop(2);
			lua.SetGlobal(className);
		}

		void Push(LuaCSFunction func)
		{
			var f = new KeraLua.LuaFunction(func);
			delegates.Add(f);
			lua.PushCFunction(f);
		}
	}

	public class LuaFunction : IDisposable
	{
		readonly Lua lua;
		int reference;

		internal LuaFunction(Lua lua, int reference)
		{
			this.lua = lua;
			this.reference = reference;
		}

		internal static string PopError(Lua lua)
		{
			string message = lua.ToString(-1, false);
			lua.Pop(1);
			return message;
		}

		// Calls through pcall; a Lua error comes back as a LuaException.
		public object[] Call(params object[] args)
		{
			int top = lua.GetTop();
			lua.RawGetInteger(LuaRegistry.Index, reference);
			foreach (object arg in args)
				Push(arg);
			if (lua.PCall(args.Length, -1, 0) != LuaStatus.OK)
				throw new LuaException(PopError(lua));
			var results = new object[lua.GetTop() - top];
			for (int i = 0; i < results.Length; i++)
				results[i] = ToLua.ToObject(lua.Handle, top + 1 + i);
			lua.SetTop(top);
			return results;
		}

		// Vectors go as tables {x=, y=, z=}; objects of other types as userdata.
		void Push(object arg)
		{
			if (arg == null)
				lua.PushNil();
			else if (arg is string)
				lua.PushString((string)arg);
			else if (arg is bool)
				lua.PushBoolean((bool)arg);
			else if (arg is int || arg is long)
				lua.PushInteger(Convert.ToInt64(arg));
			else if (arg is float || arg is double)
				lua.PushNumber(Convert.ToDouble(arg));
			else if (arg is UnityEngine.Vector2 || arg is UnityEngine.Vector3)
			{
				// Vectors become plain tables without a metatable, so Lua code gets no vector
				// methods. ToLua instead pushes them as tables carrying its Lua Vector2 or Vector3
				// class.
				var v = arg is UnityEngine.Vector3 ? (UnityEngine.Vector3)arg : (UnityEngine.Vector3)(UnityEngine.Vector2)arg;
				lua.NewTable();
				lua.PushNumber(v.x);
				lua.SetField(-2, "x");
				lua.PushNumber(v.y);
				lua.SetField(-2, "y");
				if (arg is UnityEngine.Vector3)
				{
					lua.PushNumber(v.z);
					lua.SetField(-2, "z");
				}
			}
			else
				ToLua.PushObject(lua.Handle, arg);
		}

		public void Dispose()
		{
			lua.Unref(LuaRegistry.Index, reference);
			reference = 0;
		}
	}

	public static class ToLua
	{
		// Objects handed to Lua, each userdata holding its index here.
		static readonly List<object> objects = new List<object>();
		static readonly KeraLua.LuaFunction toString = op_ToString;

		public static void CheckArgsCount(IntPtr L, int count)
		{
			int n = LuaDLL.lua_gettop(L);
			if (n != count)
				LuaDLL.luaL_throw(L, string.Format("expected {0} arguments, got {1}", count, n));
		}

		public static string CheckString(IntPtr L, int stackPos)
		{
			return Lua.FromIntPtr(L).CheckString(stackPos);
		}

		public static object CheckObject(IntPtr L, int stackPos, Type type)
		{
			object o = ToObject(L, stackPos);
			if (!type.IsInstanceOfType(o))
				Lua.FromIntPtr(L).ArgumentError(stackPos, type.Name + " expected, got " + Lua.FromIntPtr(L).TypeName(stackPos));
			return o;
		}

		public static void PushObject(IntPtr L, object obj)
		{
			Lua lua = Lua.FromIntPtr(L);
			if (obj == null)
			{
				lua.PushNil();
				return;
			}
			// Every push appends the object again and makes a new userdata, and entries are never
			// removed. ToLua instead reuses the userdata already made for an object that is pushed
			// again.
			objects.Add(obj);
			Marshal.WriteInt32(lua.NewUserData(4), objects.Count - 1);
			if (lua.NewMetaTable(obj.GetType().FullName))
			{
				lua.PushCFunction(toString);
				lua.SetField(-2, "__tostring");
			}
			lua.SetMetaTable(-2);
		}

		public static string ToString(IntPtr L, int stackPos)
		{
			return Lua.FromIntPtr(L).ToString(stackPos, false);
		}

		public static object ToObject(IntPtr L, int stackPos)
		{
			Lua lua = Lua.FromIntPtr(L);
			switch (lua.Type(stackPos))
			{
				case LuaType.String: return lua.ToString(stackPos, false);
				case LuaType.Number: return lua.ToNumber(stackPos);
				case LuaType.Boolean: return lua.ToBoolean(stackPos);
				case LuaType.UserData: return objects[Marshal.ReadInt32(lua.ToUserData(stackPos))];
				default: return null;
			}
		}

		[MonoPInvokeCallback(typeof(LuaCSFunction))]
		public static int op_ToString(IntPtr L)
		{
			LuaDLL.lua_pushstring(L, ToObject(L, 1).ToString());
			return 1;
		}
	}

	public static class TypeChecker
	{
		public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
		{
			for (int i = 0; i < types.Length; i++)
				if (!types[i].IsInstanceOfType(ToLua.ToObject(L, begin + i)))
					return false;
			return true;
		}
	}

	public static class LuaDLL
	{
		public static int lua_gettop(IntPtr L) { return Lua.FromIntPtr(L).GetTop(); }
		public static void lua_pushboolean(IntPtr L, bool value) { Lua.FromIntPtr(L).PushBoolean(value); }
		public static void lua_pushstring(IntPtr L, string str) { Lua.FromIntPtr(L).PushString(str); }
		public static void lua_pushinteger(IntPtr L, long n) { Lua.FromIntPtr(L).PushInteger(n); }
		public static double luaL_checknumber(IntPtr L, int stackPos) { return Lua.FromIntPtr(L).CheckNumber(stackPos); }

		// A real boolean only: nil or a number is an error.
		public static bool luaL_checkboolean(IntPtr L, int stackPos)
		{
			Lua.FromIntPtr(L).CheckType(stackPos, LuaType.Boolean);
			return Lua.FromIntPtr(L).ToBoolean(stackPos);
		}

		public static int luaL_throw(IntPtr L, string message)
		{
			Lua.FromIntPtr(L).PushString(message);
			return Lua.FromIntPtr(L).Error();
		}

		public static int toluaL_exception(IntPtr L, Exception e)
		{
			return luaL_throw(L, e.Message);
		}
	}
}
