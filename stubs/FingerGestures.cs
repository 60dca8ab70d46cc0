// Stand-in for the FingerGestures input plug-in: the gesture and event data that it delivers with
// SendMessage ("OnDrag", "OnSwipe", "OnFingerDown", "OnFingerUp"); the host fills them.
using UnityEngine;

public class FingerGestures
{
	public class Finger
	{
		public int Index;
		public Vector2 PreviousPosition;
	}

	public enum SwipeDirection
	{
		Right = 1, Left = 2, Up = 4, Down = 8
	}
}

public enum ContinuousGesturePhase
{
	None, Started, Updated, Ended
}

public class DragGesture
{
	public FingerGestures.Finger[] Fingers;
	public ContinuousGesturePhase Phase;
	public Vector2 DeltaMove;
}

public class SwipeGesture
{
	public Vector2 Move;
	public float Velocity;
	public FingerGestures.SwipeDirection Direction;
}

public class FingerDownEvent
{
	public Vector2 Position;
}

public class FingerUpEvent
{
	public Vector2 Position;
	public FingerGestures.Finger Finger;
}
