/*
 * Builds a Catmull-Rom spline through the given points and stores it as an evenly sampled point
 * list. The constructor pads the input with a phantom point at each end, samples pointSize points
 * per input point, and keeps the samples; GetPoint pads those samples again and interpolates at a
 * progress value. Padded control points live in one static buffer shared by all instances, which
 * each call clears and refills before reading it.
 */
using System.Collections.Generic;
using UnityEngine;

public class CatmulRom : ILinerPath
{
    private List<Vector3> m_Points;
    
    private static List<Vector3> m_TempControlPointList = new List<Vector3>();

    public CatmulRom(List<Vector3> points, int pointSize)
    {
        m_Points = PointList(points, pointSize);
    }

    public List<Vector3> GetPoints()
    {
        return m_Points;
    }

    /// <summary>
    /// Gives path.Count * pointSize + 1 samples at evenly spaced t; 3 points with pointSize 10 give
    /// 31 samples, with t stepping by 1/30.
    /// </summary>
    List<Vector3> PointList(List<Vector3> path, int pointSize)
    {
        if (path.Count <= 0)
        {
            return new List<Vector3>();
        }

        PathControlPointGenerator(path, m_TempControlPointList);

        var SmoothAmount = path.Count * pointSize;
        List<Vector3> pointList = new List<Vector3>();
        for (int pointNum = 0; pointNum <= SmoothAmount; pointNum++)
        {
            var t = pointNum * 1f / SmoothAmount;
            var pixel = Interp(m_TempControlPointList, t);
            pointList.Add(pixel);
        }

        return pointList;
    }

    /// <summary>
    /// 根据完整的路线返回指定方向和位移的点
    /// </summary>
    /// <param name="progress">位移（0-1）</param>
    /// <returns></returns>
    public Vector3 GetPoint(float progress)
    {
        // Pads m_Points, the stored samples, not the constructor's input points.
        PathControlPointGenerator(m_Points, m_TempControlPointList);
        return Interp(m_TempControlPointList, progress);
    }

    /// <summary>
    /// For path P0, P1, P2 the result is [2P0 - P1, P0, P1, P2, 2P2 - P1]; the end slots give the
    /// first and last segments a neighbour so the curve reaches P0 and P2.
    /// </summary>
    List<Vector3> PathControlPointGenerator(List<Vector3> path, List<Vector3> controlPoint)
    {
        controlPoint.Clear();

        int SmoothAmount = 2;
        for (int i = 0; i < path.Count + SmoothAmount; i++)
        {
            if (i < SmoothAmount / 2 || i >= (path.Count + SmoothAmount - 1))
            {
                controlPoint.Add(new Vector3(0, 0, 0));
            }
            else
            {
                controlPoint.Add(path[i - SmoothAmount / 2]);
            }
        }

        controlPoint[0] = controlPoint[1] + (controlPoint[1] - controlPoint[2]);
        controlPoint[controlPoint.Count - 1] = controlPoint[controlPoint.Count - 2] +
                                               (controlPoint[controlPoint.Count - 2] -
                                                controlPoint[controlPoint.Count - 3]);

        // When the first and last points coincide, the start slot takes the second-to-last point
        // and the end slot the second point, so the curve wraps around.
        if (controlPoint[1] == controlPoint[controlPoint.Count - 2])
        {
            controlPoint[0] = controlPoint[controlPoint.Count - 3];
            controlPoint[controlPoint.Count - 1] = controlPoint[2];
        }

        return controlPoint;
    }

    /// <summary>
    /// With 5 control points there are 2 segments: t = 0.75 gives currPt 1 and u 0.5, and t = 1 is
    /// clamped to currPt 1 with u 1, which yields pts[3].
    /// </summary>
    Vector3 Interp(List<Vector3> pts, float t)
    {
        int numSections = pts.Count - 3;
        int currPt = Mathf.Min(Mathf.FloorToInt(t * (float) numSections), numSections - 1);
        float u = t * (float) numSections - (float) currPt;

        Vector3 a = pts[currPt];
        Vector3 b = pts[currPt + 1];
        Vector3 c = pts[currPt + 2];
        Vector3 d = pts[currPt + 3];

        // 计算需要的Point的位置
        Vector3 point = 0.5f * ((d - c * 3 + b * 3 - a) * (u * u * u) + (a * 2 - b * 5 + c * 4 - d) * (u * u) +
                                (c - a) * u + b * 2);

        // 如果 控制点 和 下一个控制点 x/y 值相同，那么保持控制点的值。
        if (currPt < pts.Count - 3)
        {
            // If a, b and c share x, a differing d can still bend the cubic off that x; pinning it
            // keeps such runs straight.
            if (a.x == b.x && b.x == c.x)
            {
                point = new Vector3(a.x, point.y, point.z);
            }

            if (a.y == b.y && b.y == c.y)
            {
                point = new Vector3(point.x, a.y, point.z);
            }
        }
        else
        {
            if (b.x == c.x && c.x == d.x)
            {
                point = new Vector3(b.x, point.y, point.z);
            }

            if (b.y == c.y && c.y == d.y)
            {
                point = new Vector3(point.x, b.y, point.z);
            }
        }

        return point;
    }
}
