/*
 * Sends finger-down and drag messages to a pitch whose Lua role is the Recorder module, then
 * checks where the two roles under controller end up and which callbacks reached Lua. The
 * constructor loads the recording script before building the pitch. Each Touch sends a finger
 * down, a started drag and an updated drag, then steps one frame.
 */
using LuaInterface;
using UnityEngine;
using Xunit;

public class DragExtensionTest : EngineTest
{
	GameObject pitch, top, bottom;
	LuaFunction calls;
	readonly FingerGestures.Finger finger = new FingerGestures.Finger();

	// The pitch as its scene builds it, its Lua object recording each call it gets.
	public DragExtensionTest()
	{
		// Each Recorder callback logs its name and arguments, with vectors written as x,y to three
		// places; Calls returns the log joined by "; " and empties it.
		calls = Run(@"
record = {}
package.preload.Recorder = function()
	local role = {}
	for _, name in ipairs({ 'Start', 'OnDrag', 'OnFingerDown', 'OnDestroy' }) do
		role[name] = function(self, ...)
			local args = { name }
			for _, v in ipairs({ ... }) do
				args[#args + 1] = type(v) == 'table' and string.format('%.3f,%.3f', v.x, v.y) or tostring(v)
			end
			record[#record + 1] = table.concat(args, ' ')
		end
	end
	return role
end
function Calls() local all = table.concat(record, '; ') record = {} return all end", "Calls");
		pitch = Example.BuildPitch("Recorder");
		top = pitch.transform.Find("controller/roleTop").gameObject;
		bottom = pitch.transform.Find("controller/roleBottom").gameObject;
	}

	void Touch(float x, float y, float dx, float dy)
	{
		pitch.SendMessage("OnFingerDown", new FingerDownEvent { Position = new Vector2(x, y) });
		pitch.SendMessage("OnDrag", new DragGesture { Fingers = new[] { finger }, Phase = ContinuousGesturePhase.Started });
		pitch.SendMessage("OnDrag", new DragGesture { Fingers = new[] { finger }, Phase = ContinuousGesturePhase.Updated, DeltaMove = new Vector2(dx, dy) });
		Frames(1);
	}

	[Fact]
	public void DragMovesTheTouchedRoleAndTellsLua()
	{
		// A delta of (-72, 128) on the 720 by 1280 screen reaches Lua as (-0.1, 0.1), and the top
		// role moves from (0, 3) to (-0.9, 3.9).
		Touch(360, 960, -72, 128);
		UnityEngine.Object.DestroyImmediate(pitch);

		Assert.Equal(-0.9f, top.transform.position.x, 3);
		Assert.Equal(3.9f, top.transform.position.y, 3);
		Assert.Equal(-3f, bottom.transform.position.y);
		Assert.Equal("Start; OnFingerDown 360.000,960.000 role1; OnDrag -0.100,0.100 role1; OnDestroy", calls.Call()[0]);
	}

	[Fact]
	public void RolesStayInTheirHalves()
	{
		// Very long drags pin the roles to their limits: the top role's x stays within -2.3..2.3
		// and its y within 1.8..4.5, and the bottom role's y within -4.75..-1.8. A touch at y 960
		// picks the top half, one at 320 the bottom.
		Touch(360, 960, -1000, 1000);
		Assert.Equal("(-2.3, 4.5, 0)", top.transform.position.ToString());
		Touch(360, 960, 2000, -2000);
		Assert.Equal("(2.3, 1.8, 0)", top.transform.position.ToString());
		Touch(360, 320, -1000, 1000);
		Assert.Equal("(-2.3, -1.8, 0)", bottom.transform.position.ToString());
		Touch(360, 320, 2000, -2000);
		Assert.Equal("(2.3, -4.75, 0)", bottom.transform.position.ToString());
	}

	[Fact]
	public void RobotTopRoleGivesTheBottomOneAndOutsideTouchesNothing()
	{
		calls.Call();
		Touch(360, 0, 0, 100);
		Assert.Equal("(0, 3, 0)", top.transform.position.ToString());
		Assert.Equal("(0, -3, 0)", bottom.transform.position.ToString());
		Assert.Equal("", calls.Call()[0]);

		// Once tagged robot, the top role hands an upper-half touch to the bottom role, and Lua
		// hears role2.
		top.tag = "robot";
		Touch(360, 960, 0, -128);
		Assert.Equal("(0, -3.9, 0)", bottom.transform.position.ToString());
		Assert.Equal("OnDrag 0.000,-0.100 role2", calls.Call()[0]);
	}
}
