/*
 * Runs Lua scripts through the game's Lua manager to check the MtaService binding: calls that
 * reach it, an app key kept between calls, a Lua function set as a drop callback and called from
 * C#, and the error text for bad arguments.
 */
using LuaInterface;
using Xunit;

public class LuaTest : EngineTest
{
	[Fact]
	public void ScriptsUseMtaServiceAndDropCallbacksReachLua()
	{
		LuaFunction onDrop = Run(@"
MtaService.SetAppKey('key-7')
appKey = MtaService.GetAppKey()
MtaService.TrackBeginPage('pitch')
function OnDrop(go) return appKey .. ' ' .. tostring(go) end", "OnDrop");
		var callback = new UnityEngine.GameObject("slot").AddComponent<UICallback>();
		callback.DropCallback = onDrop;

		// Lua's tostring of a GameObject gives its ToString, the name followed by the full type
		// name.
		Assert.Equal("key-7 slot (UnityEngine.GameObject)", callback.DropCallback.Call(callback.gameObject)[0]);
		Assert.Equal("key-7", MtaService.GetAppKey());
		Assert.Contains("TrackBeginPage(pitch)", MtaService.Records);
		// A dotted name whose table is missing gives null rather than an error.
		Assert.Null(AppFacade.Instance.LuaMgr.GetFunction("NoSuchTable.OnDrop"));
	}

	[Fact]
	public void WrongArgumentsRaiseLuaErrors()
	{
		// Each message call runs f under pcall and keeps only the error text, which is the second
		// value pcall returns.
		object[] errors = Run(@"
function Errors()
	local function message(f, ...) return select(2, pcall(f, ...)) end
	return message(MtaService.SetAppKey),
		message(MtaService.SetDebugEnable, 1),
		message(MtaService.TrackCustomKVEvent, 'goal', {}),
		message(function() MtaService.VERSION = '2' end),
		message(MtaService.GetCustomProperty, 'a', 'b', 'c'),
		message(MtaService.New, 1)
end", "Errors").Call();

		Assert.Contains("expected 1 arguments, got 0", (string)errors[0]);
		Assert.Contains("boolean expected, got number", (string)errors[1]);
		Assert.Contains("Dictionary`2 expected, got table", (string)errors[2]);
		Assert.Contains("VERSION is read-only", (string)errors[3]);
		Assert.Contains("invalid arguments to method: MtaService.GetCustomProperty", (string)errors[4]);
		Assert.Contains("invalid arguments to ctor method: MtaService.New", (string)errors[5]);
	}
}
