/*
 * Static helpers that build a Bezier from a list of control points, sample it at parameter t and
 * create an empty point list for callers to fill.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public class PathController
    {
        public static Bezier InitBezier(List<Vector3> PointsPositions)
        {
            return new Bezier(PointsPositions);
        }

        public static Vector3 GetBezierPoint(Bezier bezier, float t)
        {
            return bezier.GetPoint(t);
        }

        public static List<Vector3> GetList()
        {
            return new List<Vector3>();
        }
    }
}
