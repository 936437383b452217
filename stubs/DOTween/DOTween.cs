// Stand-in for DOTween (outside code that no registry serves): the tweens the project starts, run
// for real by the engine stand-in's player loop each frame, with DOTween's default ease (OutQuad);
// sequences play their tweens one after another, loop (restart or yoyo, -1 for ever), pause and
// restart; and the UI module's fade of a Text.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening.Core
{
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal float m_Duration, m_Elapsed;
        internal bool m_Active = true, m_Paused, m_AutoKill = true, m_Owned;
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        public void Kill(bool complete = false)
        {
            if (complete && m_Active) Apply(1f);
            m_Active = false;
        }
        /// <summary>Sets the tween at t, 0..1 of one loop (not eased).</summary>
        internal abstract void Apply(float t);
        /// <summary>Advances the tween; false once it needs no more frames (done, killed, paused or inside a sequence).</summary>
        internal bool Step(float deltaTime)
        {
            if (!m_Active || m_Paused || m_Owned) return false;
            m_Elapsed += deltaTime;
            bool forever = m_Loops < 0;
            int loops = Mathf.Max(1, m_Loops);
            int loop = m_Duration <= 0f ? loops : Mathf.FloorToInt(m_Elapsed / m_Duration);
            if (!forever && loop >= loops)
            {
                Apply(m_LoopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f);
                if (m_AutoKill) m_Active = false;
                return false;
            }
            float inLoop = m_Elapsed / m_Duration - loop;
            Apply(m_LoopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - inLoop : inLoop);
            return true;
        }
        /// <summary>
        /// Both arguments are ignored here and the stub keeps no delay at all. In DOTween,
        /// includeDelay decides whether the tween's delay plays again and changeDelayTo sets a new
        /// delay.
        /// </summary>
        public void Restart(bool includeDelay = true, float changeDelayTo = -1)
        {
            m_Elapsed = 0f;
            m_Active = true;
            m_Paused = false;
            Apply(0f);
            DOTween.Add(this);
        }
    }

    public class Tweener : Tween
    {
        internal Core.DOSetter<float> m_Setter;
        internal float m_From, m_To;
        /// <summary>Reads the start value the first time the tween runs (DOTween's startup).</summary>
        internal Action m_Startup;
        internal override void Apply(float t)
        {
            if (m_Startup != null) { m_Startup(); m_Startup = null; }
            m_Setter(Mathf.LerpUnclamped(m_From, m_To, 1f - (1f - t) * (1f - t)));
        }
    }

    /// <summary>Tweens played one after another (linear over the whole sequence).</summary>
    public sealed class Sequence : Tween
    {
        readonly List<Tween> m_Items = new List<Tween>();
        public Sequence Append(Tween t)
        {
            t.m_Owned = true;
            m_Items.Add(t);
            m_Duration += t.m_Duration;
            return this;
        }
        internal override void Apply(float t)
        {
            float time = t * m_Duration, start = 0f;
            foreach (Tween item in m_Items)
            {
                if (time >= start) item.Apply(item.m_Duration <= 0f ? 1f : Mathf.Clamp01((time - start) / item.m_Duration));
                start += item.m_Duration;
            }
        }
    }

    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// Here the loop count and loop type can change at any time, even while the tween is
        /// already running. DOTween ignores SetLoops once a tween has started.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.m_Loops = loops; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.m_Loops = loops; t.m_LoopType = loopType; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.m_AutoKill = autoKillOnCompletion; return t; }
    }

    public static class TweenExtensions
    {
        public static T Pause<T>(this T t) where T : Tween { t.m_Paused = true; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Material target, Color endValue, string property, float duration)
        {
            Color from = default(Color);
            Tweener t = new Tweener { m_From = 0f, m_To = 1f, m_Duration = duration };
            t.m_Startup = () => from = target.GetColor(property);
            t.m_Setter = f => target.SetColor(property, Color.LerpUnclamped(from, endValue, f));
            DOTween.Add(t);
            return t;
        }
        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            Tweener t = new Tweener { m_To = endValue, m_Duration = duration };
            t.m_Startup = () => t.m_From = target.GetFloat(property);
            t.m_Setter = f => target.SetFloat(property, f);
            DOTween.Add(t);
            return t;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();

        static Func<bool> s_Pump;

        internal static void Add(Tween tween)
        {
            if (!s_Tweens.Contains(tween)) s_Tweens.Add(tween);
            // One pump while tweens run; a new one after the player loop was reset.
            if (s_Pump != null && PlayerLoop.HasPump(s_Pump)) return;
            s_Pump = () =>
            {
                foreach (Tween t in s_Tweens.ToArray())
                    if (!t.Step(Time.deltaTime)) s_Tweens.Remove(t);
                if (s_Tweens.Count > 0) return true;
                s_Pump = null;
                return false;
            };
            PlayerLoop.AddPump(s_Pump);
        }

        public static Tweener To(Core.DOSetter<float> setter, float startValue, float endValue, float duration)
        {
            Tweener t = new Tweener { m_Setter = setter, m_From = startValue, m_To = endValue, m_Duration = duration };
            setter(startValue);
            Add(t);
            return t;
        }

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            Add(s);
            return s;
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
