// Stand-in for the Unity engine (a host program, not rebuilt): the legacy Animation component, its
// states and clips, and the Animator with its triggers, as plain holders of state. Nothing is
// sampled; a state keeps its speed and whether it plays, a clip is as long as its last key.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; private set; }
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            if (curve.length > 0) length = Mathf.Max(length, curve[curve.length - 1].time);
        }
    }

    public class AnimationState
    {
        public string name { get; set; }
        public AnimationClip clip { get; internal set; }
        public float speed { get; set; } = 1f;
        public float length { get { return clip.length; } }
        public bool enabled { get; set; }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        readonly List<AnimationState> m_States = new List<AnimationState>();
        public AnimationClip clip { get; set; }

        public AnimationState this[string name] { get { return m_States.Find(s => s.name == name); } }
        public void AddClip(AnimationClip clip, string newName)
        {
            m_States.RemoveAll(s => s.name == newName);
            m_States.Add(new AnimationState { name = newName, clip = clip });
        }
        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
        /// <summary>The named state plays and the others stop (their fade-out is not sampled).</summary>
        public void CrossFade(string animation, float fadeLength)
        {
            AnimationState target = this[animation];
            if (target == null) { Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!"); return; }
            foreach (AnimationState s in m_States) s.enabled = s == target;
        }
        public IEnumerator GetEnumerator() { return m_States.GetEnumerator(); }
    }

    public class Animator : Behaviour
    {
        /// <summary>Triggers set and not yet consumed (nothing plays, so they stay set), for a test to read.</summary>
        public readonly HashSet<string> triggers = new HashSet<string>();
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
    }
}
