using System.Collections.Generic;
using UnityEngine;

namespace DebugTool
{
    /// <summary>
    /// The in-game debug tool: a bar with the frame rate and one button per page, and the chosen
    /// page below it. The Lua table profiler is its own page; the game's Lua adds its pages with
    /// AddPanel (a DebugLuaPanel driven by a Lua table).
    /// </summary>
    public class DebugTool : MonoBehaviour
    {
        private readonly List<KeyValuePair<string, DebugPanel>> m_Panels = new List<KeyValuePair<string, DebugPanel>>();
        private DebugPanel m_Current;
        private FPSCounter m_FPSCounter;

        void Awake()
        {
            m_FPSCounter = gameObject.AddComponent<FPSCounter>();
            AddPanel("Lua Profiler", new DebugLuaProfilerPanel());
        }

        public void AddPanel(string name, DebugPanel panel)
        {
            m_Panels.Add(new KeyValuePair<string, DebugPanel>(name, panel));
        }

        /// <summary>Shows the page added under name: the shown page leaves and this one enters.</summary>
        public void ShowPanel(string name)
        {
            DebugPanel panel = m_Panels.Find(p => p.Key == name).Value;
            if (panel == m_Current) return;
            if (m_Current != null) m_Current.OnLeave();
            m_Current = panel;
            if (m_Current != null) m_Current.OnEnter();
        }

        void Update()
        {
            if (m_Current != null) m_Current.Update();
        }

        void OnGUI()
        {
            GUILayout.BeginHorizontal();
            GUILayout.Label("FPS: " + m_FPSCounter.fps.ToString("F1"), GUILayout.Width(80));
            for (int i = 0; i < m_Panels.Count; ++i)
            {
                if (GUILayout.Button(m_Panels[i].Key))
                {
                    ShowPanel(m_Panels[i].Key);
                }
            }
            GUILayout.EndHorizontal();

            if (m_Current != null) m_Current.OnGUI();
        }
    }
}
