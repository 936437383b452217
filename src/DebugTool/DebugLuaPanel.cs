/*
 * Forwards the four panel lifecycle calls to Lua functions found by name in an assigned Lua table.
 * Setting the table property looks up the OnEnter, OnLeave, Update and OnGUI entries once and
 * caches them as delegates. Each override then calls its cached function with the table as the
 * argument, or does nothing if that entry was absent.
 */
using System;
using XLua;

namespace DebugTool
{
    public class DebugLuaPanel : DebugPanel
    {
        private LuaTable m_Table;
        private Action<LuaTable> m_OnEnter;
        private Action<LuaTable> m_OnLeave;
        private Action<LuaTable> m_Update;
        private Action<LuaTable> m_OnGUI;

        public LuaTable table
        {
            get
            {
                return m_Table;
            }
            set
            {
                // Functions are resolved only here, so entries added to the Lua table later are
                // not seen until the property is set again.
                m_Table = value;
                InitFunctions();
            }
        }

        /// <summary>
        /// A missing key yields the default of T, so a key absent from a new table clears the
        /// delegate cached from the previous one; m_Table must be non-null.
        /// </summary>
        protected bool TryGet<T>(string key, out T value)
        {
            if (!m_Table.ContainsKey(key))
            {
                value = default(T);
                return false;
            }

            m_Table.Get(key, out value);
            return true;
        }

        void InitFunctions()
        {
            TryGet("OnEnter", out m_OnEnter);
            TryGet("OnLeave", out m_OnLeave);
            TryGet("Update", out m_Update);
            TryGet("OnGUI", out m_OnGUI);
        }

        public override void OnEnter()
        {
            if (m_OnEnter != null)
            {
                m_OnEnter(m_Table);
            }
        }

        public override void OnLeave()
        {
            if (m_OnLeave != null)
            {
                m_OnLeave(m_Table);
            }
        }

        public override void Update()
        {
            if (m_Update != null)
            {
                m_Update(m_Table);
            }
        }

        public override void OnGUI()
        {
            if (m_OnGUI != null)
            {
                m_OnGUI(m_Table);
            }
        }
    }
}
