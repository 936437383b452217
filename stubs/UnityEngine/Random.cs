// Stand-in for the Unity engine (a host program, not rebuilt): UnityEngine.Random over System.Random.
namespace UnityEngine
{
    public static class Random
    {
        static readonly System.Random s_Random = new System.Random();

        /// <summary>An int in [min, max), as Unity's integer Range.</summary>
        public static int Range(int min, int max) { return max > min ? s_Random.Next(min, max) : min; }
    }
}
