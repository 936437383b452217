// Stand-in for the Unity engine (a host program, not rebuilt): the legacy Animation component with its
// clip states, and the Animator with its triggers, as plain holders of state. Nothing is animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object { }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float speed = 1f;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }

        public void AddClip(AnimationClip clip, string newName) { m_States[newName] = new AnimationState { name = newName, clip = clip }; }
        public AnimationState this[string name] { get { AnimationState s; return m_States.TryGetValue(name, out s) ? s : null; } }
    }

    public class Animator : Behaviour
    {
        /// <summary>Triggers set and not yet consumed (nothing plays, so they stay set), for a test to read.</summary>
        public readonly HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
    }
}
