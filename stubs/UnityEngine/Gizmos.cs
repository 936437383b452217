// Stand-in for the Unity engine (a host program, not rebuilt): editor gizmos. Nothing is drawn; the
// engine calls OnDrawGizmos only in the editor's scene view, which the stand-in does not have.
namespace UnityEngine
{
    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
