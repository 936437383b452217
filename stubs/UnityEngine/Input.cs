// Stand-in for the Unity engine (a host program, not rebuilt): input devices as plain holders of
// state. Nothing is read from a device; a test or a host sets the values.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static readonly HashSet<int> s_MouseButtons = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        /// <summary>The host's side of an axis: the value GetAxis reads until it is set again.</summary>
        public static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }
        public static float GetAxis(string axisName)
        {
            float value;
            return s_Axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        /// <summary>The host's side of a mouse button: held or released.</summary>
        public static void SetMouseButton(int button, bool held)
        {
            if (held) s_MouseButtons.Add(button);
            else s_MouseButtons.Remove(button);
        }
        public static bool GetMouseButton(int button) { return s_MouseButtons.Contains(button); }
    }
}
