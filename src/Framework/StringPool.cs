/*
 * Interns strings into a list so each distinct string gets a stable integer id, which AnimationEx
 * resolves back to clip names.
 */
using System.Collections.Generic;

namespace Framework
{
	public static class StringPool
	{
        private static List<string> m_Pool = new List<string>();

        public static int Add(string str)
        {
            // IndexOf is a linear scan, so Add gets slower as the pool grows. A repeated string
            // gets its first id back.
            int id = m_Pool.IndexOf(str);
            if (id >= 0) return id;
            m_Pool.Add(str);
            return m_Pool.Count - 1;
        }

        public static string Get(int id)
        {
            // Negative ids map to null, and an id past the end throws.
            if(id < 0) return null;
            return m_Pool[id];
        }
	}
}
