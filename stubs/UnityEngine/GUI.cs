// Stand-in for the Unity engine (a host program, not rebuilt): immediate-mode GUI helpers, as plain
// holders of state. Nothing is drawn and no input device is read. The player loop runs one OnGUI pass
// a frame; GUILayout keeps what that pass lays out (GUILayout.laidOut: "Label: text", "Button: text"...)
// so a test can read it. A button is clicked only when the host or a test names it with
// GUILayout.Click: it then returns true once, in the next pass. Fields and toggles keep their values.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
    }

    public sealed class GUILayoutOption
    {
        internal readonly float m_Value;
        internal GUILayoutOption(float value) { m_Value = value; }
    }

    public static class GUILayout
    {
        /// <summary>What the last OnGUI pass laid out, in order.</summary>
        public static readonly List<string> laidOut = new List<string>();
        static string s_Click, s_Clicking;

        /// <summary>Clicks the button with this text in the next OnGUI pass.</summary>
        public static void Click(string text) { s_Click = text; }

        internal static void BeginPass()
        {
            laidOut.Clear();
            s_Clicking = s_Click;
            s_Click = null;
        }

        public static GUILayoutOption Width(float width) { return new GUILayoutOption(width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(height); }
        public static void Label(string text, params GUILayoutOption[] options) { laidOut.Add("Label: " + text); }
        public static string TextField(string text, params GUILayoutOption[] options) { laidOut.Add("TextField: " + text); return text; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { laidOut.Add("Toggle: " + text); return value; }
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            laidOut.Add("Button: " + text);
            if (text != s_Clicking) return false;
            s_Clicking = null;
            return true;
        }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(string style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) { return scrollPosition; }
        public static void EndScrollView() { }
    }
}
