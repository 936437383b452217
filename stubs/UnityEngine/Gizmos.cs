// Stand-in for the Unity engine (a host program, not rebuilt): editor gizmos, a plain holder. Nothing is
// drawn.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
