using UnityEngine;

namespace DebugTool
{
    /// <summary>
    /// A page of the debug tool. The tool calls OnEnter when the page is chosen, Update each frame
    /// and OnGUI each GUI pass while it is shown, and OnLeave when another page is chosen.
    /// </summary>
    public abstract class DebugPanel
    {
        public virtual void OnEnter() { }
        public virtual void OnLeave() { }
        public virtual void Update() { }
        public virtual void OnGUI() { }
    }

    /// <summary>A page whose content is drawn inside a scroll view.</summary>
    public abstract class DebugScrollPanel : DebugPanel
    {
        private Vector2 m_ScrollPosition = Vector2.zero;

        public override void OnGUI()
        {
            m_ScrollPosition = GUILayout.BeginScrollView(m_ScrollPosition);
            DrawContent();
            GUILayout.EndScrollView();
        }

        protected abstract void DrawContent();
    }
}
