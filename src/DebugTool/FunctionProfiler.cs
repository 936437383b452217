using System.Collections.Generic;
using System.Diagnostics;

namespace DebugTool
{
    /// <summary>
    /// Function timings for the debug tool (ProfilerEx hands its samples here). BeginSample opens a
    /// sample, samples nest, and EndSample closes the innermost one, adding one call and its time to
    /// the record of its name and tag.
    /// </summary>
    public static class FunctionProfiler
    {
        public class Record
        {
            public string name;
            public string tag;
            public int calls;
            public double milliseconds;
        }

        public static readonly Dictionary<string, Record> records = new Dictionary<string, Record>();
        private static readonly Stack<KeyValuePair<Record, long>> m_Open = new Stack<KeyValuePair<Record, long>>();

        public static void BeginSample(string name, string tag = "")
        {
            string key = name + "|" + tag;
            Record record;
            if (!records.TryGetValue(key, out record))
            {
                record = new Record { name = name, tag = tag };
                records.Add(key, record);
            }
            m_Open.Push(new KeyValuePair<Record, long>(record, Stopwatch.GetTimestamp()));
        }

        /// <summary>An EndSample with no sample open is ignored.</summary>
        public static void EndSample()
        {
            if (m_Open.Count == 0) return;
            KeyValuePair<Record, long> open = m_Open.Pop();
            open.Key.calls++;
            open.Key.milliseconds += (Stopwatch.GetTimestamp() - open.Value) * 1000.0 / Stopwatch.Frequency;
        }
    }
}
