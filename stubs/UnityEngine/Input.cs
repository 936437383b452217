// Stand-in for the Unity engine (a host program, not rebuilt): input devices as plain holders of
// state. Nothing is read from a device; a test or a host sets the values.
namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
    }
}
