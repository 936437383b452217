// Stand-in for DOTween (outside code that no registry serves): sequences, which play their tweens one
// after another (each with the default ease), loop (restart or yoyo), pause and restart, run each
// frame by the engine stand-in's player loop; and the UI module's fade of a Text.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public class Sequence : Tween
    {
        readonly List<Tween> m_Items = new List<Tween>();
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal bool m_AutoKill = true;
        bool m_Playing = true, m_Pumped;
        float m_Time;

        internal Sequence() { Pump(); }

        /// <summary>The sequence plays the tween from now on, after the ones before it.</summary>
        public Sequence Append(Tween t)
        {
            t.m_Active = false;
            m_Items.Add(t);
            m_Duration += t.m_Duration;
            return this;
        }

        /// <summary>Places the sequence at t (0 to 1) of one loop: each tween begun so far at its own point.</summary>
        internal override void Apply(float t)
        {
            float at = t * m_Duration, start = 0f;
            foreach (Tween item in m_Items)
            {
                if (at < start) break;
                float local = item.m_Duration <= 0f ? 1f : Mathf.Clamp01((at - start) / item.m_Duration);
                item.Apply(1f - (1f - local) * (1f - local));
                start += item.m_Duration;
            }
        }

        void Pump()
        {
            if (m_Pumped) return;
            m_Pumped = true;
            PlayerLoop.AddPump(() =>
            {
                if (m_Active && m_Playing) Advance(Time.deltaTime);
                m_Pumped = m_Active && m_Playing;
                return m_Pumped;
            });
        }

        void Advance(float deltaTime)
        {
            m_Time += deltaTime;
            float duration = Mathf.Max(m_Duration, 1e-6f);
            int loop = (int)(m_Time / duration);
            bool back = m_LoopType == LoopType.Yoyo && loop % 2 == 1;
            if (m_Loops >= 0 && loop >= m_Loops)
            {
                Apply(back ? 0f : 1f);
                m_Playing = false;
                if (m_AutoKill) m_Active = false;
                return;
            }
            float t = m_Time / duration - loop;
            Apply(back ? 1f - t : t);
        }

        internal void Restart()
        {
            if (!m_Active) return;
            m_Time = 0f;
            Apply(0f);
            m_Playing = true;
            Pump();
        }

        internal void Pause() { m_Playing = false; }
    }

    /// <summary>Loops and auto-kill are played by sequences.</summary>
    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Sequence
        {
            t.m_Loops = loops;
            t.m_LoopType = loopType;
            return t;
        }

        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Sequence
        {
            t.m_AutoKill = autoKillOnCompletion;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Restart(this Sequence t, bool includeDelay = true, float changeDelayTo = -1f) { t.Restart(); }
        public static T Pause<T>(this T t) where T : Sequence
        {
            t.Pause();
            return t;
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return DOTween.To(a => { Color c = target.color; c.a = a; target.color = c; }, target.color.a, endValue, duration);
        }
    }
}
