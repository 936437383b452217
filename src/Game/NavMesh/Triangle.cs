using UnityEngine;

namespace Game.NavMesh
{
    /// <summary>
    /// A nav-mesh triangle over its baked TriangleData: three corners, its id, the ids of the
    /// triangles beyond its edges (negative for none), its centre and bounding box.
    /// </summary>
    public class Triangle
    {
        protected TriangleData m_Data;

        public Triangle(TriangleData data)
        {
            m_Data = data;
        }

        public int GetID() { return m_Data.m_iID; }

        public Vector2 GetPoint(int i) { return m_Data.m_vecPoints[i]; }

        public int GetNeighbor(int i) { return m_Data.m_vecNeighbors[i]; }

        public Vector2 GetCenter() { return m_Data.m_cCenter; }

        /// <summary>True when p lies inside the triangle or on its border.</summary>
        public bool IsPointIn(Vector2 p)
        {
            if (!m_Data.m_cBoxCollider.Contains(p)) return false;
            float a = NMath.Cross(GetPoint(0), GetPoint(1), p);
            float b = NMath.Cross(GetPoint(1), GetPoint(2), p);
            float c = NMath.Cross(GetPoint(2), GetPoint(0), p);
            return (a >= 0 && b >= 0 && c >= 0) || (a <= 0 && b <= 0 && c <= 0);
        }

        public NavTriangle CloneNavTriangle()
        {
            return new NavTriangle(m_Data);
        }
    }
}
