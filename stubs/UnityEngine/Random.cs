// Stand-in for the Unity engine (a host program, not rebuilt): UnityEngine.Random over System.Random,
// with Unity's ranges (float max inclusive, int max exclusive) and a seed that InitState sets.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Random = new System.Random();

        public static void InitState(int seed) { s_Random = new System.Random(seed); }
        public static float value { get { return (float)s_Random.NextDouble(); } }
        public static float Range(float minInclusive, float maxInclusive) { return minInclusive + (maxInclusive - minInclusive) * value; }
        public static int Range(int minInclusive, int maxExclusive) { return maxExclusive <= minInclusive ? minInclusive : s_Random.Next(minInclusive, maxExclusive); }
    }
}
