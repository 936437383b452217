/*
 * Watches registered transforms and reports when each enters or leaves a polygon on this object's
 * local xz plane, forwarding every transition to each SceneAreaActionBase on the same GameObject.
 * The watched transforms and their tags sit in static parallel lists shared by all areas. Each
 * area's Update tests only those whose registration tag matches its own. Contains first rejects
 * points outside a bounding radius, then uses a rectangle test if Awake found an axis-aligned
 * four-point shape, and an even-odd polygon test otherwise.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace Framework
{
public class SceneArea : MonoBehaviour
{
    // 多边形
    public Vector2[] points;

    // y轴最大值
    public float maxY = 1;

    // 最小值，Editor下使用
    public float minY;

    // 是否为四边形，加速计算用
    private bool m_IsRect = true;

    // xz平面半径
    private float m_RadiusSq;

    // 对应的行为
    private SceneAreaActionBase[] m_Actions;

    // 当前有哪些对象在自己范围内，用来判断进入与离开哪些对象
    private HashSet<Transform> m_CurrentObjects = new HashSet<Transform>();

    // 所有需要检测的对象
    private static List<Transform> m_Objects = new List<Transform>();

    // 对象Tag，如果和本节点Tag不一致的话不进行测试
    private static List<string> m_ObjectTags = new List<string>();

    // 添加需要检测的对象
    public static void AddObject(Transform t)
    {
        if (!m_Objects.Contains(t))
        {
            m_Objects.Add(t);
            // The tag is captured once here, so a later tag change on t is not seen; both lists
            // stay index-aligned.
            m_ObjectTags.Add(t.tag);
        }
    }

    // 移除需要检测的对象
    public static void RemoveObject(Transform t)
    {
        if (m_Objects.Contains(t))
        {
            int idx = m_Objects.IndexOf(t);
            if (idx >= 0)
            {
                m_Objects.RemoveAt(idx);
                m_ObjectTags.RemoveAt(idx);
            }
        }
    }

    // 移除所有需要检测的对象
    public static void ClearObjects()
    {
        m_Objects.Clear();
        m_ObjectTags.Clear();
    }

    // 初始化时检查是否为四边形及计算xz平面包围球半径
    void Awake()
    {
        CheckIsRect();
        CalcRaduis();
        // Actions are gathered once, so components added later are not called.
        m_Actions = GetComponents<SceneAreaActionBase>();
    }

    // 检查是否为四边形
    public void CheckIsRect()
    {
        if (points == null || points.Length != 4)
        {
            m_IsRect = false;
            return;
        }

        // Corners run in a loop: 0 and 1 share x, 1 and 2 share y, 2 and 3 share x, 3 and 0 share
        // y. For example, (0,0),(0,5),(4,5),(4,0) passes.
        m_IsRect = points[0].x == points[1].x && points[0].y == points[3].y &&
                   points[2].x == points[3].x && points[2].y == points[1].y;
    }

    // 计算xz平面内以scene area为圆心的包围球半径（平方）
    public void CalcRaduis()
    {
        m_RadiusSq = 0;
        for (int i = 0; i < points.Length; ++i)
        {
            // TransformVector applies rotation and scale without translation, so the largest
            // squared xz length is a radius around the transform's position.
            Vector3 v = transform.TransformVector(new Vector3(points[i].x, maxY, points[i].y));
            float rSq = v.x * v.x + v.z * v.z;
            if (m_RadiusSq < rSq)
            {
                m_RadiusSq = rSq;
            }
        }
    }

    // 每帧检测是否有对象经过
    void Update()
    {
        // Iterates backwards so destroyed transforms can be removed from both lists without
        // skipping entries.
        for (int i = m_Objects.Count - 1; i >= 0; --i)
        {
            Transform t = m_Objects[i];
            if (!t)
            {
                m_Objects.RemoveAt(i);
                m_ObjectTags.RemoveAt(i);
                continue;
            }

            if (!CompareTag(m_ObjectTags[i]))
            {
                continue;
            }

            // An event fires only when membership differs from the recorded set, so an object
            // resting inside triggers one enter and nothing more.
            if (m_CurrentObjects.Contains(t) != Contains(t.position))
            {
                if (Contains(t.position))
                {
                    m_CurrentObjects.Add(t);
                    OnObjectEnter(t);
                }
                else
                {
                    m_CurrentObjects.Remove(t);
                    OnObjectLeave(t);
                }
            }
        }
    }

    protected virtual void OnObjectEnter(Transform t)
    {
        foreach (var o in m_Actions)
        {
            o.OnObjectEnter(t);
        }
    }

    protected virtual void OnObjectLeave(Transform t)
    {
        foreach (var o in m_Actions)
        {
            o.OnObjectLeave(t);
        }
    }

    // 判断点是否在范围内
    public bool Contains(Vector3 wpos)
    {
        // 尝试判断是否在包围球外
        float px = wpos.x - transform.position.x;
        float pz = wpos.z - transform.position.z;
        // A quick reject in world xz against the squared radius from CalcRaduis, before the
        // local-space test.
        if (px * px + pz * pz > m_RadiusSq)
        {
            return false;
        }

        Vector3 pos = transform.InverseTransformPoint(wpos);
        Vector2 point = new Vector2(pos.x, pos.z);
        if (!m_IsRect)
        {
            return PointInPolygen(point);
        }

        return PointInRect(point);
    }

    public bool Contains(float x, float z)
    {
        // The height is set to maxY, but only x and z affect the tests.
        return Contains(new Vector3(x, maxY, z));
    }

    // 判断点是否在多边形内
    private bool PointInPolygen(Vector2 point)
    {
        bool c = false;
        for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
        {
            Vector2 p1 = points[j];
            Vector2 p2 = points[i];
            // Each edge that straddles point.y and crosses to the right of the point flips c. The
            // half-open bounds skip horizontal edges, so the division never has a zero
            // denominator.
            if (((p2.y <= point.y && point.y < p1.y) ||
                 (p1.y <= point.y && point.y < p2.y)) &&
                (point.x < (p1.x - p2.x) * (point.y - p2.y) / (p1.y - p2.y) + p2.x))
            {
                c = !c;
            }
        }

        return c;
    }

    // 判断点是否在矩形内
    private bool PointInRect(Vector2 point)
    {
        // Treats points[0] as the minimum corner and points[2] as the maximum, which holds for the
        // example order above.
        return point.x >= points[0].x && point.x <= points[2].x &&
               point.y >= points[0].y && point.y <= points[2].y;
    }
}
}
