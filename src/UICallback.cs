/*
 * Stores a Lua drop callback for other code to set and read.
 */
using UnityEngine;
using LuaInterface;

public class UICallback : MonoBehaviour
{
    private LuaFunction m_DropCb = null;

    public LuaFunction DropCallback
    {
        get { return m_DropCb; }
        set { m_DropCb = value; }
    }
}
