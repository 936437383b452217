// Stand-in for the Unity engine (a host program, not rebuilt): the Animator as a holder of its
// parameters. No state machine runs, so a trigger once set stays set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();
        public void SetTrigger(string name) { m_Bools[name] = true; }
        public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
    }
}
