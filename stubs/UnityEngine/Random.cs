// Stand-in for the Unity engine (a host program, not rebuilt): UnityEngine.Random over one shared
// System.Random, with Unity's ranges (float max inclusive, int max exclusive) and a seed that
// InitState sets.
namespace UnityEngine
{
    public static class Random
    {
        static readonly object s_Lock = new object();
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed) { lock (s_Lock) s_Random = new System.Random(seed); }
        public static float value { get { lock (s_Lock) return (float)s_Random.NextDouble(); } }
        /// <summary>Ints: max excluded (max at or below min gives min). Floats: both ends included.</summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            if (maxExclusive <= minInclusive) return minInclusive;
            lock (s_Lock) return s_Random.Next(minInclusive, maxExclusive);
        }
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (maxInclusive - minInclusive) * value; }
        public static Vector3 insideUnitSphere
        {
            get
            {
                Vector3 v;
                do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.sqrMagnitude > 1f);
                return v;
            }
        }
        public static Quaternion rotation { get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); } }
    }
}
