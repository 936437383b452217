// Stand-in for the Unity engine (a host program, not rebuilt): UnityAction and UnityEvent.
using System;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

    [Serializable]
    public class UnityEvent
    {
        UnityAction m_Calls;
        public void AddListener(UnityAction call) { m_Calls += call; }
        public void RemoveListener(UnityAction call) { m_Calls -= call; }
        public void RemoveAllListeners() { m_Calls = null; }
        public void Invoke() { if (m_Calls != null) m_Calls(); }
    }

    [Serializable]
    public class UnityEvent<T0>
    {
        UnityAction<T0> m_Calls;
        public void AddListener(UnityAction<T0> call) { m_Calls += call; }
        public void RemoveListener(UnityAction<T0> call) { m_Calls -= call; }
        public void RemoveAllListeners() { m_Calls = null; }
        public void Invoke(T0 arg0) { if (m_Calls != null) m_Calls(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1>
    {
        UnityAction<T0, T1> m_Calls;
        public void AddListener(UnityAction<T0, T1> call) { m_Calls += call; }
        public void Invoke(T0 arg0, T1 arg1) { if (m_Calls != null) m_Calls(arg0, arg1); }
    }
}
