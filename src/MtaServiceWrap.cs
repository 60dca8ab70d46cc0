/// <summary>
/// Exposes the static members and constants of MtaService to Lua scripts through the tolua binding
/// layer. Register must run against a LuaState before scripts use the class: it opens a class table
/// for the MtaService type, binds each Lua-visible name to a static callback, adds read-only
/// variables, and closes the table with EndClass. Each callback reads its arguments from the Lua
/// stack behind the pointer L, checks their count and types, calls the matching MtaService member,
/// pushes zero or one result and returns how many it pushed. Any .NET exception raised in a
/// callback is caught and passed to toluaL_exception, which reports it as a Lua error instead of
/// letting it leave the callback.
/// </summary>
public class MtaServiceWrap
{
	/// <summary>
	/// Binds every Lua-visible name under the MtaService class; BeginClass and EndClass must
	/// bracket all RegFunction and RegVar calls, and the registered string is the name Lua code
	/// calls, independent of the C# callback name.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Declares System.Object as the base type, so the Lua class inherits nothing beyond what
		// the base object binding provides.
		L.BeginClass(typeof(MtaService), typeof(System.Object));
		L.RegFunction("StartStatServiceWithAppKey", StartStatServiceWithAppKey);
		L.RegFunction("TrackBeginPage", TrackBeginPage);
		L.RegFunction("TrackEndPage", TrackEndPage);
		L.RegFunction("TrackCustomKVEvent", TrackCustomKVEvent);
		L.RegFunction("TrackCustomBeginKVEvent", TrackCustomBeginKVEvent);
		L.RegFunction("TrackCustomEndKVEvent", TrackCustomEndKVEvent);
		L.RegFunction("SetAccount", SetAccount);
		L.RegFunction("SetDebugEnable", SetDebugEnable);
		L.RegFunction("SetAppKey", SetAppKey);
		L.RegFunction("SetInstallChannel", SetInstallChannel);
		L.RegFunction("SetStatSendStrategy", SetStatSendStrategy);
		L.RegFunction("SetAutoExceptionCaught", SetAutoExceptionCaught);
		L.RegFunction("SetCustomUserId", SetCustomUserId);
		L.RegFunction("SetEnableSmartReporting", SetEnableSmartReporting);
		L.RegFunction("SetMaxSendRetryCount", SetMaxSendRetryCount);
		L.RegFunction("SetMaxStoreEventCount", SetMaxStoreEventCount);
		L.RegFunction("SetSendPeriodMinutes", SetSendPeriodMinutes);
		// The Lua name is registered with exactly this spelling, so Lua callers must use
		// SetSessionTimoutMillis as written here.
		L.RegFunction("SetSessionTimoutMillis", SetSessionTimoutMillis);
		L.RegFunction("SetMaxSessionStatReportCount", SetMaxSessionStatReportCount);
		L.RegFunction("SetEnableStatService", SetEnableStatService);
		L.RegFunction("SetMaxBatchReportCount", SetMaxBatchReportCount);
		L.RegFunction("SetMaxParallelTimmingEvents", SetMaxParallelTimmingEvents);
		L.RegFunction("SetMaxReportEventLength", SetMaxReportEventLength);
		L.RegFunction("GetCustomProperty", GetCustomProperty);
		L.RegFunction("ReportUserException", ReportUserException);
		L.RegFunction("ReportCrash", ReportCrash);
		// These three names start in lower case because they mirror the MtaService members; Lua
		// name lookup is case-sensitive, so callers must match this casing.
		L.RegFunction("setCrashKeyValue", setCrashKeyValue);
		L.RegFunction("addCrashTrackLog", addCrashTrackLog);
		L.RegFunction("printLog", printLog);
		L.RegFunction("ReportAppMonitorStat", ReportAppMonitorStat);
		L.RegFunction("ReportGameUser", ReportGameUser);
		L.RegFunction("TestSpeed", TestSpeed);
		L.RegFunction("InitNativeCrashReport", InitNativeCrashReport);
		L.RegFunction("SetEnableConcurrentProcess", SetEnableConcurrentProcess);
		L.RegFunction("SetMaxDaySessionNumbers", SetMaxDaySessionNumbers);
		L.RegFunction("GetMid", GetMid);
		L.RegFunction("GetAppKey", GetAppKey);
		L.RegFunction("GetCustomUserId", GetCustomUserId);
		L.RegFunction("GetInstallChannel", GetInstallChannel);
		// Lua creates instances with MtaService.New(), which reaches _CreateMtaService; the C#
		// constructor is not reachable under any other name.
		L.RegFunction("New", _CreateMtaService);
		// The __tostring metamethod lets Lua's tostring() on an MtaService object use the shared
		// tolua conversion.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// The null setter means these three variables only get a getter, so Lua can read VERSION
		// and the two crash codes but no setter is bound for them.
		L.RegVar("VERSION", get_VERSION, null);
		L.RegVar("C_SHARP_CRASH", get_C_SHARP_CRASH, null);
		L.RegVar("C_SHARP_USER_CRASH", get_C_SHARP_USER_CRASH, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callback so it can be handed to the native
	/// Lua runtime as a function pointer, which ahead-of-time compiled Mono builds need for static
	/// callbacks.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateMtaService(System.IntPtr L)
	{
		try
		{
			// Inside a C function called from Lua the stack holds only the call's arguments, so
			// the stack top equals the argument count.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless constructor is bound; New(x) with any argument falls to the
			// error branch.
			if (count == 0)
			{
				MtaService obj = new MtaService();
				// PushObject places the new instance on the stack as Lua userdata, and returning 1
				// tells Lua that one value was produced.
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message; its return value is handed back
				// only to satisfy the callback's int signature.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MtaService.New");
			}
		}
		catch (System.Exception e)
		{
			// Turns any .NET exception, including failed argument checks, into a Lua error so it
			// does not unwind through native Lua frames.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StartStatServiceWithAppKey(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount raises an error unless exactly one argument was passed, so
			// StartStatServiceWithAppKey() or a call with two arguments fails before reaching
			// MtaService.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckString requires argument 1 to be usable as a string and raises an error
			// otherwise.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			bool o = MtaService.StartStatServiceWithAppKey(arg0);
			// The boolean from MtaService is pushed as a Lua boolean and is the single value the
			// Lua caller receives.
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrackBeginPage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			MtaService.TrackBeginPage(arg0);
			// Returning 0 means no values are pushed, so a Lua assignment from this call yields
			// nil.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrackEndPage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			MtaService.TrackEndPage(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrackCustomKVEvent(System.IntPtr L)
	{
		try
		{
			// Both the event name and the key-value map are required; passing only the name fails
			// the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// CheckObject raises an error unless argument 2 can be taken as a
			// Dictionary<string,string>; the returned object is then cast to that type for the
			// call.
			System.Collections.Generic.Dictionary<string,string> arg1 = (System.Collections.Generic.Dictionary<string,string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, string>));
			MtaService.TrackCustomKVEvent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrackCustomBeginKVEvent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// Same argument checks as TrackCustomKVEvent; the begin and end calls of an event take
			// identical argument shapes.
			System.Collections.Generic.Dictionary<string,string> arg1 = (System.Collections.Generic.Dictionary<string,string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, string>));
			MtaService.TrackCustomBeginKVEvent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TrackCustomEndKVEvent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The dictionary for the end call is checked the same way as for the begin call.
			System.Collections.Generic.Dictionary<string,string> arg1 = (System.Collections.Generic.Dictionary<string,string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, string>));
			MtaService.TrackCustomEndKVEvent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAccount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// luaL_checknumber returns a double, and the cast to uint drops any fractional part,
			// so 12.9 becomes 12.
			uint arg1 = (uint)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			MtaService.SetAccount(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetDebugEnable(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// luaL_checkboolean requires a real Lua boolean at argument 1 and raises an error for
			// other types.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			MtaService.SetDebugEnable(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAppKey(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			MtaService.SetAppKey(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetInstallChannel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			MtaService.SetInstallChannel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetStatSendStrategy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The strategy enum is taken from the Lua value by CheckObject and unboxed to
			// MTAStatReportStrategy, so argument 1 must convert to that enum type.
			MtaService.MTAStatReportStrategy arg0 = (MtaService.MTAStatReportStrategy)LuaInterface.ToLua.CheckObject(L, 1, typeof(MtaService.MTAStatReportStrategy));
			MtaService.SetStatSendStrategy(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetAutoExceptionCaught(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The flag goes straight through to MtaService with no further checks in this
			// callback.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			MtaService.SetAutoExceptionCaught(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetCustomUserId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The user id is passed as given; this callback adds no further checks beyond
			// CheckString.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			MtaService.SetCustomUserId(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnableSmartReporting(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// As with the other boolean setters, a number or string at argument 1 fails
			// luaL_checkboolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			MtaService.SetEnableSmartReporting(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMaxSendRetryCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The double from Lua is truncated toward zero by the int cast, so 2.7 gives 2 and
			// -2.7 gives -2; the resulting number goes to MtaService unchanged.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetMaxSendRetryCount(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMaxStoreEventCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Same number handling as SetMaxSendRetryCount: truncate, then forward.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetMaxStoreEventCount(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetSendPeriodMinutes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The period is whatever integer the truncation yields; this callback applies no range
			// check.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetSendPeriodMinutes(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetSessionTimoutMillis(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Millisecond values pass through the int cast, so a value such as 30000.5 arrives as
			// 30000.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetSessionTimoutMillis(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMaxSessionStatReportCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Truncated int, forwarded without bounds checks.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetMaxSessionStatReportCount(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnableStatService(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// A single boolean is required; the value is forwarded as is.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			MtaService.SetEnableStatService(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMaxBatchReportCount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Truncated int, forwarded without bounds checks.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetMaxBatchReportCount(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMaxParallelTimmingEvents(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The Lua name keeps the member's spelling, Timming, and the count is truncated like
			// the other integer setters.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetMaxParallelTimmingEvents(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMaxReportEventLength(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Truncated int, forwarded without bounds checks.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetMaxReportEventLength(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCustomProperty(System.IntPtr L)
	{
		try
		{
			// GetCustomProperty has two C# overloads, so the callback picks one by argument count
			// and types instead of using CheckArgsCount.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// CheckTypes tests the arguments starting at stack index 1 against the listed types
			// without raising, so a failed match falls through to the next branch.
			if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.String)))
			{
				// ToString is used instead of CheckString because CheckTypes has already confirmed
				// the argument type.
				System.String arg0 = LuaInterface.ToLua.ToString(L, 1);
				System.String o = MtaService.GetCustomProperty(arg0);
				// The property value is pushed as a string and is the one result the caller
				// receives.
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.String), typeof(System.String)))
			{
				System.String arg0 = LuaInterface.ToLua.ToString(L, 1);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 2);
				System.String o = MtaService.GetCustomProperty(arg0, arg1);
				LuaInterface.LuaDLL.lua_pushstring(L, o);
				return 1;
			}
			else
			{
				// Any other count, such as zero or three arguments, or a non-string argument
				// raises this Lua error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: MtaService.GetCustomProperty");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReportUserException(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The int result of ReportUserException is pushed with lua_pushinteger and returned to
			// Lua as one value.
			int o = MtaService.ReportUserException(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReportCrash(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// ReportCrash takes the same two string arguments as ReportUserException and likewise
			// returns its int result to Lua.
			int o = MtaService.ReportCrash(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int setCrashKeyValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Both key and value must be strings; the pair is forwarded without returning anything
			// to Lua.
			MtaService.setCrashKeyValue(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int addCrashTrackLog(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// The log line is forwarded as one string argument; nothing is returned.
			MtaService.addCrashTrackLog(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int printLog(System.IntPtr L)
	{
		try
		{
			// printLog needs exactly three arguments: a log level, then two strings.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// The level must convert to MTAStatLogLevel through CheckObject; a value that does not
			// raises an error before any string is read.
			MtaService.MTAStatLogLevel arg0 = (MtaService.MTAStatLogLevel)LuaInterface.ToLua.CheckObject(L, 1, typeof(MtaService.MTAStatLogLevel));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			MtaService.printLog(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReportAppMonitorStat(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Argument 1 must be an MtaAppMonitor object, normally one created on the C# side and
			// pushed to Lua, or CheckObject raises.
			MtaAppMonitor arg0 = (MtaAppMonitor)LuaInterface.ToLua.CheckObject(L, 1, typeof(MtaAppMonitor));
			MtaService.ReportAppMonitorStat(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ReportGameUser(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Argument 1 must convert to MtaGameUser through CheckObject; the object is then
			// passed to MtaService.
			MtaGameUser arg0 = (MtaGameUser)LuaInterface.ToLua.CheckObject(L, 1, typeof(MtaGameUser));
			MtaService.ReportGameUser(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int TestSpeed(System.IntPtr L)
	{
		try
		{
			// TestSpeed is dispatched on argument count because MtaService exposes both a
			// parameterless form and a dictionary form.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				// TestSpeed() with no arguments calls the parameterless overload.
				MtaService.TestSpeed();
				return 0;
			}
			else if (count == 1 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(System.Collections.Generic.Dictionary<string, int>)))
			{
				// ToObject reads the already type-checked value, and the cast gives the dictionary
				// passed to the overload.
				System.Collections.Generic.Dictionary<string, int> arg0 = (System.Collections.Generic.Dictionary<string, int>)LuaInterface.ToLua.ToObject(L, 1);
				MtaService.TestSpeed(arg0);
				return 0;
			}
			else
			{
				// Two or more arguments, or a single argument of the wrong type, raises this Lua
				// error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: MtaService.TestSpeed");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int InitNativeCrashReport(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The string argument is forwarded to MtaService.InitNativeCrashReport without further
			// checks.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			MtaService.InitNativeCrashReport(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetEnableConcurrentProcess(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// A single boolean argument is required and forwarded as is.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 1);
			MtaService.SetEnableConcurrentProcess(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetMaxDaySessionNumbers(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Truncated int, forwarded without bounds checks.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			MtaService.SetMaxDaySessionNumbers(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetMid(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount with 0 makes GetMid reject any argument, so GetMid(x) raises an
			// error.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.String o = MtaService.GetMid();
			// The returned id string is the single value pushed back to Lua.
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetAppKey(System.IntPtr L)
	{
		try
		{
			// Same zero-argument check as GetMid before reading the key.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			System.String o = MtaService.GetAppKey();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetCustomUserId(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Same zero-argument check, then the id is pushed as one string result.
			System.String o = MtaService.GetCustomUserId();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetInstallChannel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			// Same zero-argument check, then the channel string is pushed as one result.
			System.String o = MtaService.GetInstallChannel();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_VERSION(System.IntPtr L)
	{
		try
		{
			// The getter reads MtaService.VERSION on every access from Lua and pushes it as a
			// string.
			LuaInterface.LuaDLL.lua_pushstring(L, MtaService.VERSION);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_C_SHARP_CRASH(System.IntPtr L)
	{
		try
		{
			// The crash constant is pushed as a Lua integer each time Lua reads C_SHARP_CRASH.
			LuaInterface.LuaDLL.lua_pushinteger(L, MtaService.C_SHARP_CRASH);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_C_SHARP_USER_CRASH(System.IntPtr L)
	{
		try
		{
			// Same as the C_SHARP_CRASH getter, reading the C_SHARP_USER_CRASH constant instead.
			LuaInterface.LuaDLL.lua_pushinteger(L, MtaService.C_SHARP_USER_CRASH);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
