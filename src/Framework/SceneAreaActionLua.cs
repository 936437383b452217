/*
 * Routes area transitions to Lua global functions named by onEnter and onLeave, calling each with
 * the transform and its argument string.
 */
using System;
using UnityEngine;

namespace Framework
{
public class SceneAreaActionLua : SceneAreaActionBase
{
    private Action<Transform, string> m_OnEnterFunc;

    private Action<Transform, string> onEnterFunc
    {
        get
        {
            // The global is looked up on first use and cached. While the name is empty or the
            // lookup leaves it null, the lookup is retried on every call.
            if (m_OnEnterFunc == null && !string.IsNullOrEmpty(onEnter))
            {
                LuaManager.GetGlobal(onEnter, out m_OnEnterFunc);
            }

            return m_OnEnterFunc;
        }
    }

    private Action<Transform, string> m_OnLeaveFunc;

    private Action<Transform, string> onLeaveFunc
    {
        get
        {
            if (m_OnLeaveFunc == null && !string.IsNullOrEmpty(onLeave))
            {
                LuaManager.GetGlobal(onLeave, out m_OnLeaveFunc);
            }

            return m_OnLeaveFunc;
        }
    }

    /// <summary>
    /// Names of Lua globals; an empty name means no call is made.
    /// </summary>
    public string onEnter;
    public string onEnterArgs;

    public string onLeave;
    public string onLeaveArgs;

    public override void OnObjectEnter(Transform t)
    {
        onEnterFunc?.Invoke(t, onEnterArgs);
    }

    public override void OnObjectLeave(Transform t)
    {
        onLeaveFunc?.Invoke(t, onLeaveArgs);
    }
}
}
