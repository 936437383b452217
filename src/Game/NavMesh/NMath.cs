using UnityEngine;

namespace Game.NavMesh
{
    /// <summary>
    /// Plane geometry for the nav mesh: side tests and segment crossing.
    /// </summary>
    public static class NMath
    {
        /// <summary>Cross product of (a - o) and (b - o): positive when b lies left of o→a.</summary>
        public static float Cross(Vector2 o, Vector2 a, Vector2 b)
        {
            return (a.x - o.x) * (b.y - o.y) - (a.y - o.y) * (b.x - o.x);
        }

        /// <summary>True when segment p1-p2 and segment p3-p4 cross or touch.</summary>
        public static bool CheckCross(Vector2 p1, Vector2 p2, Vector2 p3, Vector2 p4)
        {
            if (Mathf.Max(p1.x, p2.x) < Mathf.Min(p3.x, p4.x) || Mathf.Max(p3.x, p4.x) < Mathf.Min(p1.x, p2.x) ||
                Mathf.Max(p1.y, p2.y) < Mathf.Min(p3.y, p4.y) || Mathf.Max(p3.y, p4.y) < Mathf.Min(p1.y, p2.y))
            {
                return false;
            }
            return Cross(p1, p2, p3) * Cross(p1, p2, p4) <= 0 && Cross(p3, p4, p1) * Cross(p3, p4, p2) <= 0;
        }
    }
}
