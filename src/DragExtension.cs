/*
 * Lets the player drag one of two roles within its own half of the field and forwards finger
 * gestures to Lua. Awake registers this instance with the Lua object manager, keyed by
 * GetInstanceID(). Start caches the Lua handlers and finds both roles, and the gesture handlers
 * need both. A finger down selects a role by the touched world height, and drag, swipe and finger
 * up then act on that role.
 */
using UnityEngine;


using LuaInterface;


public class DragExtension : MonoBehaviour
{
	private LuaFunction m_OnDrag = null;
	private LuaFunction m_OnSwipe = null;
	private LuaFunction m_OnFingerDown = null;
	private LuaFunction m_OnFingerUp = null;


	[SerializeField]
	string m_LuaFile = string.Empty;

	/// <summary>
	/// Finger that started the current drag, or -1; updates from other fingers are ignored.
	/// </summary>
	int dragFingerIndex = -1;



	GameObject m_role1 = null;
	GameObject m_role2 = null;
	GameObject m_selectRole = null;


	void Awake()
	{
		// Without a Lua file name nothing is registered with Lua.
		if (string.IsNullOrEmpty(m_LuaFile))
		{
			return;
		}
		Debug.Log (AppFacade.Instance.LuaMgr);
		AppFacade.Instance.LuaMgr.DoFile("Logic/Common/LuaObjMgr");
		LuaFunction func = AppFacade.Instance.LuaMgr.GetFunction("LuaObjMgr.Awake");
		if (null != func)
		{
			func.Call(GetInstanceID(), m_LuaFile,gameObject);
			func.Dispose();
			func = null;
		}
	}

	// Use this for initialization
	void Start()
	{
		LuaFunction func = AppFacade.Instance.LuaMgr.GetFunction("LuaObjMgr.Start");
		if (null != func)
		{
			func.Call(GetInstanceID());
			func.Dispose();
			func = null;
		}

		m_OnDrag = AppFacade.Instance.LuaMgr.GetFunction("LuaObjMgr.OnDrag");
		m_OnSwipe = AppFacade.Instance.LuaMgr.GetFunction("LuaObjMgr.OnSwipe");
		m_OnFingerDown = AppFacade.Instance.LuaMgr.GetFunction("LuaObjMgr.OnFingerDown");
		m_OnFingerUp = AppFacade.Instance.LuaMgr.GetFunction("LuaObjMgr.OnFingerUp");

		m_role1 = GetComponent<Transform> ().Find ("controller/roleTop").gameObject;
		m_role2 = GetComponent<Transform> ().Find ("controller/roleBottom").gameObject;
	}

	// Update is called once per frame
	void Update()
	{

	}

	void LateUpdate()
	{

	}

	void FixedUpdate()
	{
	}

	void OnDestroy()
	{
		LuaFunction func = AppFacade.Instance.LuaMgr.GetFunction("LuaObjMgr.OnDestroy");
		if (null != func)
		{
			func.Call(GetInstanceID());
			func.Dispose();
			func = null;
		}
		// The handles cached on Start go with the component.
		foreach (LuaFunction cached in new[] { m_OnDrag, m_OnSwipe, m_OnFingerDown, m_OnFingerUp })
			if (null != cached)
				cached.Dispose();
	}

	void OnDrag(DragGesture gesture)
	{
		if (m_selectRole == null)
			return;

		FingerGestures.Finger finger = gesture.Fingers[0];

		// Started claims the finger; Updated from that finger moves the role, and any other phase
		// from it releases the claim.
		if (gesture.Phase == ContinuousGesturePhase.Started)
			dragFingerIndex = finger.Index;
		else if (finger.Index == dragFingerIndex) {
			if (m_selectRole == null)
				return;
			if (gesture.Phase == ContinuousGesturePhase.Updated)
			{
				// The pixel delta becomes a fraction of the screen, scaled by 9: with a
				// full-screen camera 1080 pixels wide, a 108-pixel move gives 0.1 and moves the
				// role 0.9.
				Vector2 offset = Camera.main.ScreenToViewportPoint (gesture.DeltaMove);
				Vector3 pos = new Vector3 (m_selectRole.transform.position.x + offset.x * 9.0f, m_selectRole.transform.position.y + offset.y * 9.0f, m_selectRole.transform.position.z);

				// The top role stays within x -2.3 to 2.3 and y 1.8 to 4.5, so a target y of 5.1
				// becomes 4.5.
				if (m_selectRole.tag == "role1") {
					if (pos.y <= 1.8f)
					{
						pos.y = 1.8f;
					}if (pos.y >= 4.5f)
					{
						pos.y = 4.5f;
					}if (pos.x <= -2.3f)
					{
						pos.x = -2.3f;
					}if (pos.x >= 2.3f)
					{
						pos.x = 2.3f;
					}
				} else if (m_selectRole.tag == "role2") {
					// The bottom role keeps the same x range with y from -4.75 to -1.8; roles with
					// other tags are not clamped.
					if (pos.y <= -4.75f) {
						pos.y = -4.75f;
					}
					if (pos.y >= -1.8f) {
						pos.y = -1.8f;
					}
					if (pos.x <= -2.3f) {
						pos.x = -2.3f;
					}
					if (pos.x >= 2.3f) {
						pos.x = 2.3f;
					}

				} 


				m_selectRole.transform.position = pos;

				if (null != m_OnDrag)
				{
					// Lua gets the unclamped offset, which can differ from the actual move at an
					// edge.
					m_OnDrag.Call(GetInstanceID(),offset,m_selectRole.tag);
				}
			}
			else
                dragFingerIndex = -1;
		}
	}

	void OnSwipe(SwipeGesture gesture)
    {
		if (m_selectRole) {
			float velocity = gesture.Velocity;
			int direction = (int)gesture.Direction;

			if (null != m_OnSwipe) {
				m_OnSwipe.Call (GetInstanceID (), velocity, direction, m_selectRole.tag);
			}
		}
    }

	void OnFingerDown(FingerDownEvent e)
	{
		// World y from 0 to 5 selects the top role and above -5 to below 0 the bottom one;
		// anything else clears the selection.
		if (GetWorldPos (e.Position).y >= 0 && GetWorldPos (e.Position).y <= 5) {
			m_selectRole = m_role1;
		} else if(GetWorldPos (e.Position).y > -5 && GetWorldPos (e.Position).y < 0){
			m_selectRole = m_role2;
		}else m_selectRole = null;

		if (m_selectRole) {
			// A selected role tagged robot is replaced by the bottom role, and this touch is not
			// sent to Lua.
			if (m_selectRole.tag == "robot")
			{
				m_selectRole = m_role2;
				return;
			}
		}


		if (m_selectRole) {
			Vector2 pos = e.Position;

			if(null != m_OnFingerDown)
			{
				m_OnFingerDown.Call(GetInstanceID(),pos,m_selectRole.tag);
			}
		}
	}

	void OnFingerUp(FingerUpEvent e)
	{

		if (m_selectRole)
		{
			Vector2 oldPos = e.Finger.PreviousPosition;
			Vector2 newPos = e.Position;
			if(null != m_OnFingerUp)
			{
				m_OnFingerUp.Call(GetInstanceID(),oldPos,newPos,m_selectRole.tag);
			}
		}
	}

	// Get the world position where the ray through the given screen position
	// meets the plane z = 0.
	public static Vector3 GetWorldPos(Vector2 screenPos)
	{
		// Camera.main is the game camera.
		Ray ray = Camera.main.ScreenPointToRay(screenPos);

		// Find the point on the ray that lies on the plane z = 0.
		// Refer to http://en.wikipedia.org/wiki/Line-plane_intersection#Algebraic_form
		float t = -ray.origin.z / ray.direction.z;

		// With the camera at z -10 looking along +z, t is 10 and the returned point has z 0.
		return ray.GetPoint(t);
	}

	

}
