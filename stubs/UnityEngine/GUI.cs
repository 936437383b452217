// Stand-in for the Unity engine (a host program, not rebuilt): immediate-mode GUI helpers, as plain
// holders of state. Nothing is drawn.
namespace UnityEngine
{
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }
}
