// Stand-in for DOTween (outside code that no registry serves): the tweens the project starts, run
// for real by the engine stand-in's player loop each frame, with DOTween's default ease (OutQuad).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float m_Duration, m_Elapsed;
        internal bool m_Active = true;
        public void Kill(bool complete = false)
        {
            if (complete && m_Active) Apply(1f);
            m_Active = false;
        }
        internal abstract void Apply(float t);
        /// <summary>Advances the tween; false once it has finished.</summary>
        internal bool Step(float deltaTime)
        {
            if (!m_Active) return false;
            m_Elapsed += deltaTime;
            float t = m_Duration <= 0f ? 1f : Mathf.Clamp01(m_Elapsed / m_Duration);
            Apply(1f - (1f - t) * (1f - t));
            if (t >= 1f) m_Active = false;
            return m_Active;
        }
    }

    public class Tweener : Tween
    {
        internal Core.DOSetter<float> m_Setter;
        internal float m_From, m_To;
        internal override void Apply(float t) { m_Setter(Mathf.LerpUnclamped(m_From, m_To, t)); }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static bool s_Pumping;

        static void Add(Tween tween)
        {
            s_Tweens.Add(tween);
            if (s_Pumping) return;
            s_Pumping = true;
            PlayerLoop.AddPump(() =>
            {
                foreach (Tween t in s_Tweens.ToArray())
                    if (!t.Step(Time.deltaTime)) s_Tweens.Remove(t);
                s_Pumping = s_Tweens.Count > 0;
                return s_Pumping;
            });
        }

        public static Sequence Sequence() { return new Sequence(); }

        public static Tweener To(Core.DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            Tweener t = new Tweener { m_Setter = setter, m_From = startValue, m_To = endValue, m_Duration = duration };
            setter(startValue);
            Add(t);
            return t;
        }
    }
}
