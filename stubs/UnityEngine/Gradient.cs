// Stand-in for the Unity engine (a host program, not rebuilt): Gradient, evaluated for real as linear
// blends between its colour keys and its alpha keys, clamped outside the first and last key.
using System;

namespace UnityEngine
{
    [Serializable]
    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    [Serializable]
    public struct GradientAlphaKey
    {
        public float alpha;
        public float time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        /// <summary>
        /// colorKeys and alphaKeys are plain public arrays here, so changing one element changes
        /// the gradient at once. In Unity they are properties whose getter returns a copy, so a
        /// changed array only takes effect once it is assigned back.
        /// </summary>
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };

        public Color Evaluate(float time)
        {
            Color c = Blend(colorKeys.Length, i => colorKeys[i].time, i => colorKeys[i].color, time);
            c.a = Blend(alphaKeys.Length, i => alphaKeys[i].time, i => new Color(0, 0, 0, alphaKeys[i].alpha), time).a;
            return c;
        }

        static Color Blend(int n, Func<int, float> time, Func<int, Color> value, float t)
        {
            if (n == 0) return Color.white;
            if (t <= time(0)) return value(0);
            for (int i = 1; i < n; i++)
                if (t <= time(i)) return Color.Lerp(value(i - 1), value(i), (t - time(i - 1)) / Mathf.Max(time(i) - time(i - 1), 1E-06f));
            return value(n - 1);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class GradientUsageAttribute : PropertyAttribute
    {
        public readonly bool hdr;
        public GradientUsageAttribute(bool hdr) { this.hdr = hdr; }
    }
}
