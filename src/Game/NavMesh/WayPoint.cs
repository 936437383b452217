/*
 * Pairs a 2D position with the NavTriangle it was given. Neither value can change after
 * construction, and the getters only read them.
 */
using UnityEngine;

namespace Game.NavMesh
{
    public class WayPoint
    {
        Vector2 m_cPoint;
        NavTriangle m_cTriangle;

        public WayPoint(Vector2 pos, NavTriangle tri)
        {
            m_cPoint = pos;
            m_cTriangle = tri;
        }

        public Vector2 GetPoint()
        {
            return m_cPoint;
        }

        public NavTriangle GetTriangle()
        {
            return m_cTriangle;
        }
    }
}
