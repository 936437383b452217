// Stand-in for the Unity engine (a host program, not rebuilt): UnityAction and UnityEvent. As in Unity,
// an event invokes the call list that PrepareInvoke last built from its listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> m_Calls = new List<Delegate>();
        [NonSerialized] List<Delegate> m_ExecutingCalls = new List<Delegate>();
        [NonSerialized] bool m_NeedsUpdate;

        protected void AddCall(Delegate call) { m_Calls.Add(call); m_NeedsUpdate = true; }
        protected void RemoveCall(Delegate call) { m_Calls.RemoveAll(c => c.Equals(call)); m_NeedsUpdate = true; }
        public void RemoveAllListeners() { m_Calls.Clear(); m_NeedsUpdate = true; }

        /// <summary>The call list the next Invoke runs, rebuilt after the listeners changed.</summary>
        internal List<Delegate> PrepareInvoke()
        {
            if (m_NeedsUpdate)
            {
                m_ExecutingCalls = new List<Delegate>(m_Calls);
                m_NeedsUpdate = false;
            }
            return m_ExecutingCalls;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { AddCall(call); }
        public void RemoveListener(UnityAction call) { RemoveCall(call); }
        public void Invoke() { foreach (Delegate d in PrepareInvoke()) ((UnityAction)d)(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { AddCall(call); }
        public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
        public void Invoke(T0 arg0) { foreach (Delegate d in PrepareInvoke()) ((UnityAction<T0>)d)(arg0); }
    }

    /// <summary>
    /// Unlike Unity, this event does not derive from UnityEventBase and has no RemoveListener or
    /// RemoveAllListeners.
    /// </summary>
    [Serializable]
    public class UnityEvent<T0, T1>
    {
        UnityAction<T0, T1> m_Calls;
        public void AddListener(UnityAction<T0, T1> call) { m_Calls += call; }
        public void Invoke(T0 arg0, T1 arg1) { if (m_Calls != null) m_Calls(arg0, arg1); }
    }
}
