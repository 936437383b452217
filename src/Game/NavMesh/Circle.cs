/*
 * A plain 2D circle, held as a public center point and radius.
 */
using UnityEngine;

namespace Game.NavMesh
{
    public class Circle
    {
        public Vector2 center;
        public float radius;

        public Circle(Vector2 cen, float r)
        {
            center = cen;
            radius = r;
        }

    }
}
