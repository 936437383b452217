/*
 * Shows a debug panel that, on request, lists up to 300 Lua tables reachable from _G, ordered by
 * how much their count grew since the previous sample. The button runs an embedded Lua chunk that
 * walks _G and function upvalues and records each table's path and tableex.count value. It
 * compares these with the previous walk, kept in the Lua global g_LastTables, and returns the top
 * rows. TakeSample converts the rows into Sample objects, and DrawContent renders them as a
 * Path/Count/Add grid under the sampling time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace DebugTool
{
    public class DebugLuaProfilerPanel : DebugScrollPanel
    {
        /// <summary>
        /// Rows are kept sorted by add, then by count, both descending: a new row is placed after
        /// the last row with a larger add, or an equal add and a count at least as large. For
        /// example, with rows (add 5, count 10) and (add 2, count 40), a new (add 2, count 30)
        /// lands third. Tables seen for the first time get add 0. Functions are marked 0 so they
        /// are visited once and left out of the results. Each table appears once, under the first
        /// path that reaches it.
        /// </summary>
        const string LUA_COLLECT_ALL_TABLES = @"local function CollectTables(obj, path, tables)
    local t = type(obj)
    if t == 'table' then
        if not tables[obj] then
            tables[obj] = { path, tableex.count(obj) }
            for k, v in pairs(obj) do
                CollectTables(v, path.. '.' .. tostring(k), tables)
            end
        end
    elseif t == 'function' then
        if not tables[obj] then
            tables[obj] = 0
            local cDInfo = debug.getinfo(obj, 'Su')
            local nUpsNum = cDInfo.nups
            for i = 1, nUpsNum do
                local strUpName, cUpValue = debug.getupvalue(obj, i)
                CollectTables(cUpValue, path.. '.' .. strUpName, tables)
            end
        end
    end
end

local function GetLastCount(t)
    local count = g_LastTables and g_LastTables[t]
    return count and count[2]
end

local function CollectAllTables(maxCount)
    local tables = { }
    CollectTables(_G, '_G', tables)

    local counts = { }
    for k, v in pairs(tables) do
        if v ~= 0 then
            local count = v[2]
            local lastCount = GetLastCount(k)
            local add = lastCount and count - lastCount or 0

            local index = 1
            for i = #counts, 1, -1 do
                local c = counts[i]
                if c.add > add or c.add == add and c.count >= count then
                    index = i + 1
                    break;
                end
            end

            if index <= maxCount then
                table.insert(counts, index, {path = v[1], count = count, add = add})
                if #counts > maxCount then
                    table.remove(counts)
                end
            end
        end
    end

    g_LastTables = tables
    return counts
end

return CollectAllTables(300)";
        /// <summary>
        /// Field names match the keys path, count and add of each returned Lua row, so the
        /// conversion in TakeSample can fill them.
        /// </summary>
        private class Sample
        {
            public string path;
            public int count;
            public int add;
        }

        /// <summary>
        /// MinValue marks that no sample has been taken yet.
        /// </summary>
        private DateTime m_SampleTime = DateTime.MinValue;
        private List<Sample> m_Samples = new List<Sample>();

        protected override void DrawContent()
        {
            GUILayout.Label("<b>Lua Table Runtime Memory Information</b>");

            GUILayout.BeginVertical("box");
            if (GUILayout.Button("Take Sample for Lua Table", GUILayout.Height(30)))
            {
                TakeSample();
            }

            if (m_SampleTime <= DateTime.MinValue)
            {
                GUILayout.Label("<b>Please take sample for Lua Tables first.</b>");
            }
            else
            {
                GUILayout.Label(string.Format("<b>{0} Lua Tables obtained at {1}.</b>", m_Samples.Count.ToString(),
                    m_SampleTime.ToString("yyyy-MM-dd HH:mm:ss")));

                if (m_Samples.Count > 0)
                {
                    GUILayout.BeginHorizontal();
                    GUILayout.Label("<b>Path</b>");
                    GUILayout.Label("<b>Count</b>", GUILayout.Width(80));
                    GUILayout.Label("<b>Add</b>", GUILayout.Width(80));
                    GUILayout.EndHorizontal();
                }

                for (int i = 0; i < m_Samples.Count; ++i)
                {
                    GUILayout.BeginHorizontal();

                    GUILayout.Label(m_Samples[i].path);
                    GUILayout.Label(m_Samples[i].count.ToString(), GUILayout.Width(80));
                    GUILayout.Label(m_Samples[i].add.ToString(), GUILayout.Width(80));

                    GUILayout.EndHorizontal();
                }
            }

            GUILayout.EndVertical();
        }

        void TakeSample()
        {
            m_SampleTime = DateTime.Now;
            m_Samples.Clear();

            // The chunk's single return value is the sorted list of rows.
            var results = DebugToolUtil.LuaDoString(LUA_COLLECT_ALL_TABLES);
            LuaTable table = results[0] as LuaTable;
            // Cast builds a new list from the Lua rows, replacing the list cleared above.
            m_Samples = table.Cast<List<Sample>>();
        }
    }
}
