using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// A Bezier curve over its control points (four give a cubic), evaluated by repeated lerps.
    /// </summary>
    public class Bezier : ILinerPath
    {
        private List<Vector3> m_Points;
        private List<Vector3> m_Temp = new List<Vector3>();

        public Bezier(List<Vector3> points)
        {
            m_Points = points;
        }

        public List<Vector3> GetPoints()
        {
            return m_Points;
        }

        /// <summary>
        /// The point at t, clamped to 0..1 (callers step t a little past the end).
        /// </summary>
        public Vector3 GetPoint(float t)
        {
            t = Mathf.Clamp01(t);
            m_Temp.Clear();
            m_Temp.AddRange(m_Points);
            for (int n = m_Temp.Count - 1; n > 0; n--)
                for (int i = 0; i < n; i++)
                    m_Temp[i] = Vector3.Lerp(m_Temp[i], m_Temp[i + 1], t);
            return m_Temp[0];
        }
    }
}
