// Stand-in for the Unity engine (a host program, not rebuilt): immediate-mode GUI helpers, as plain
// holders of state. Nothing is drawn and no input device is read: no button is ever clicked, fields
// and toggles keep the values they are given.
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
        public static GUILayoutOption Width(float width) { return new GUILayoutOption(width); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption(height); }
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static string TextField(string text, params GUILayoutOption[] options) { return text; }
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) { return value; }
        public static bool Button(string text, params GUILayoutOption[] options) { return false; }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
    }
}
