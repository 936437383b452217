/*
 * Runs a grid A* search from a start tile, with step cost, heuristic, turn penalty, passability
 * and goal test all supplied by an AStarMethod subclass. Search seeds a static open heap with the
 * start node and then calls AStarFindNode repeatedly. Each call pops one node, closes it, and
 * hands each neighbour to AStarTestNode, which opens or relaxes it. Nodes come from ObjectPool,
 * are kept in a static dictionary keyed by tile, and ClearNode returns them at the end of a
 * search. Because this state is static, searches must not overlap.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
// A*算法节点
internal class AStarNode
{
    public Vector2Int tile;

    public int G;

    public int H;

    public int F => G + H;

    /// <summary>
    /// Previous node on the best known route; it is null for the start node, which ends the walk
    /// back in Search.
    /// </summary>
    public AStarNode parent;

    /// <summary>
    /// Init when freshly allocated, Open while in the heap, Close once popped and expanded.
    /// </summary>
    public AStarNodeState state;
}

// A*算法具体行为类
public abstract class AStarMethod
{
    // 从一个节点到相邻节点的消耗
    public abstract int GetG(Vector2Int point, Direction8 direction);

    // 从一个节点到终点消耗的估价方式，比如当前节点到终点的直线距离可以作为节点的估价方式
    public abstract int GetH(Vector2Int point);

    // 转弯时的消耗
    public abstract int GetGOnTurn();

    // 一个点是否可通行
    public abstract bool CanMove(Vector2Int point, Vector2Int next);

    // 是否到达终点
    public abstract bool IsArrive(Vector2Int point);

    // 获取一个点相邻点
    public virtual Vector2Int GetNeighbor(Vector2Int point, Direction8 direction)
    {
        // By default the neighbour is the tile shifted by the direction's offset; this is virtual,
        // so subclasses can change the grid layout.
        return point + Direction8Utility.GetDirectionOffset(direction);
    }
}

// A_star实现
public static class AStar
{
    /// <summary>
    /// Open list shared by every search; AStarNodeComparer ranks a lower F as greater, so sifting
    /// moves low-F nodes toward index 0.
    /// </summary>
    private static AStarOpen m_AStarOpen = new AStarOpen(1024, new AStarNodeComparer());
    /// <summary>
    /// Every tile touched in the current search; its Count is also the figure that maxStep limits.
    /// </summary>
    private static Dictionary<Vector2Int, AStarNode> m_Nodes = new Dictionary<Vector2Int, AStarNode>();

    private static AStarMethod m_Method;
    private static int m_MaxStep;
    private static Vector2Int m_Start;
    /// <summary>
    /// Set when AStarTestNode first opens a tile that satisfies IsArrive; a non-null value stops
    /// the expansion loop.
    /// </summary>
    private static AStarNode m_EndNode;

    private static List<Vector2Int> tempPath = new List<Vector2Int>();

    // 寻路算法
    public static bool Search(Vector2Int start, out Vector2Int[] path, AStarMethod method, int maxStep = 0)
    {
        // Fills the shared tempPath, then copies it into the out array.
        bool res = Search(start, tempPath, method, maxStep);
        path = tempPath.ToArray();
        return res;
    }

    public static bool Search(Vector2Int start, List<Vector2Int> path, AStarMethod method, int maxStep = 0)
    {
        path.Clear();
        m_Method = method;
        // A maxStep of 0 or less means no limit; otherwise the search stops once more than maxStep
        // tiles have been discovered.
        m_MaxStep = maxStep;
        if (m_Method == null)
        {
            throw new System.ArgumentException("[Atar.Search]method can't be null!");
        }
        
        // A start that already satisfies IsArrive returns true with an empty path and touches no
        // node state.
        if (method.IsArrive(start))
        {
            return true;
        }
        
        m_Start = start;
        m_EndNode = null;
        var startNode = GetNode(start);
        startNode.G = 0;
        startNode.H = m_Method.GetH(start);
        startNode.parent = null;
        startNode.state = AStarNodeState.Open;
        m_AStarOpen.Push(startNode);
        do
        {
        } while (AStarFindNode());

        AStarNode node = m_EndNode;
        if (node == null)
        {
            // When no goal was reached, this falls back to the discovered node with the smallest
            // H, the one estimated closest to the goal.
            int h = int.MaxValue;
            foreach (var kv in m_Nodes)
            {
                if (h > kv.Value.H)
                {
                    h = kv.Value.H;
                    node = kv.Value;
                }
            }

            // If that closest node is the start itself, there is no progress to report, so the
            // path stays empty.
            if (node.tile == start)
            {
                node = null;
            }
        }

        if (node != null)
        {
            for (var tmp = node; tmp != null; tmp = tmp.parent)
            {
                path.Add(tmp.tile);
            }

            if (path.Count > 1)
            {
                // Parent links were collected goal-first, so the path is reversed in place to run
                // from start to goal; for example, [E, B, S] becomes [S, B, E].
                for (int i = 0; i < path.Count / 2; ++i)
                {
                    Vector2Int tmp = path[i];
                    path[i] = path[path.Count - i - 1];
                    path[path.Count - i - 1] = tmp;
                }
            }

            ClearNode();
            // A fallback path can still be filled here, but the result is false because the goal
            // was not reached.
            return m_EndNode != null;
        }

        ClearNode();
        return false;
    }

    // 获取某个节点A_Star节点
    private static AStarNode GetNode(Vector2Int tile)
    {
        // One pooled node is allocated per tile on first touch, so later lookups see the same node
        // and its state.
        if (!m_Nodes.TryGetValue(tile, out var tileInfo))
        {
            tileInfo = ObjectPool<AStarNode>.Alloc();
            tileInfo.tile = tile;
            tileInfo.state = AStarNodeState.Init;
            m_Nodes.Add(tile, tileInfo);
        }

        return tileInfo;
    }

    // 清空节点
    private static void ClearNode()
    {
        // Returns every node to the pool and empties the heap, so nothing carries over into the
        // next search.
        foreach (var kv in m_Nodes)
        {
            ObjectPool<AStarNode>.Recycle(kv.Value);
        }

        m_Nodes.Clear();
        m_AStarOpen.Clear();
    }

    // 查找点
    private static bool AStarFindNode()
    {
        if (m_AStarOpen.Count <= 0 || (m_MaxStep > 0 && m_Nodes.Count > m_MaxStep))
        {
            return false;
        }

        AStarNode node = m_AStarOpen.Pop();
        node.state = AStarNodeState.Close;
        // Tries each Direction8 value from Up up to, but excluding, Max.
        for (var dir = Direction8.Up; dir < Direction8.Max; dir++)
        {
            AStarTestNode(m_Method.GetNeighbor(node.tile, dir), m_Method.GetG(node.tile, dir), node);
        }

        return m_EndNode == null;
    }

    private static void AStarTestNode(Vector2Int point, int g, AStarNode parent)
    {
        if (!m_Method.CanMove(parent.tile, point))
        {
            return;
        }

        AStarNode nd = GetNode(point);
        AStarNode parentNode = parent.parent;
        // Compares both steps taken backwards. With grandparent (0,0), parent (1,0) and point
        // (2,0), both give (-1,0), so no penalty applies. With point (1,1), the second step gives
        // (0,-1), so GetGOnTurn is added.
        if (parentNode != null && parentNode.tile - parent.tile != parent.tile - point)
        {
            g += m_Method.GetGOnTurn();
        }

        switch (nd.state)
        {
            case AStarNodeState.Init:
                nd.G = parent.G + g;
                nd.H = m_Method.GetH(point);
                nd.parent = parent;
                nd.state = AStarNodeState.Open;
                m_AStarOpen.Push(nd);
                // The goal is accepted as soon as it is first discovered, before it is ever
                // popped.
                if (m_Method.IsArrive(point))
                {
                    m_EndNode = nd;
                }

                break;
            case AStarNodeState.Open:
                // An open node is re-parented only when the new route, turn penalty included, is
                // strictly cheaper; its F has then dropped, so it is sifted toward the top.
                if (nd.G > parent.G + g)
                {
                    nd.G = parent.G + g;
                    nd.parent = parent;
                    m_AStarOpen.SiftUpNode(nd);
                }

                break;
            case AStarNodeState.Close:
                // nothing todo
                break;
        }
    }
}

/// <summary>
/// A*节点对比锻器
/// </summary>
internal class AStarNodeComparer : IComparer<AStarNode>
{
    /// <summary>
    /// 对比AStarTileInfo中F的大小
    /// </summary>
    public int Compare(AStarNode x, AStarNode y)
    {
        // 反过来，数值越大越小
        return y.F.CompareTo(x.F);
    }
}

/// <summary>
/// A binary heap kept in an array, with Count live slots.
/// </summary>
class AStarOpen
{
    private const int DEFAULT_CAPACITY = 16;
    private IComparer<AStarNode> m_Comparer;
    private AStarNode[] m_Heap;

    public int Count { get; private set; }

    public AStarOpen(int capacity = DEFAULT_CAPACITY, IComparer<AStarNode> comparer = null)
    {
        m_Comparer = comparer ?? Comparer<AStarNode>.Default;
        m_Heap = new AStarNode[capacity];
        Count = 0;
    }

    public void Clear()
    {
        // Only resets Count; old slots keep their references until they are overwritten.
        Count = 0;
    }

    public void Push(AStarNode v)
    {
        if (Count >= m_Heap.Length)
        {
            System.Array.Resize(ref m_Heap, Count * 2);
        }

        m_Heap[Count] = v;
        SiftUp(Count++);
    }

    public AStarNode Top()
    {
        if (Count > 0)
        {
            return m_Heap[0];
        }
        else
        {
            throw new System.InvalidOperationException("PriorityQueue is empty!");
        }
    }

    public AStarNode Pop()
    {
        AStarNode result = Top();
        // Top throws InvalidOperationException when the heap is empty; otherwise the last entry
        // moves to the root and is sifted down if more than one remains.
        m_Heap[0] = m_Heap[--Count];

        if (Count > 1)
        {
            SiftDown(0);
        }

        return result;
    }

    public void SiftUpNode(AStarNode node)
    {
        // Finds the node by a linear scan of the live slots and does nothing if it is absent.
        for (int i = 0; i < Count; ++i)
        {
            if (m_Heap[i] == node)
            {
                SiftUp(i);
                break;
            }
        }
    }

    private void SiftUp(int n)
    {
        AStarNode tmp = m_Heap[n];
        int parent = n / 2;
        for (; n > 0; n = parent, parent /= 2)
        {
            if (m_Comparer.Compare(tmp, m_Heap[parent]) <= 0)
            {
                break;
            }
            m_Heap[n] = m_Heap[parent];
        }

        m_Heap[n] = tmp;
    }

    private void SiftDown(int n)
    {
        AStarNode tmp = m_Heap[n];
        for (int child = n * 2; child < Count; n = child, child *= 2)
        {
            if ((child + 1 < Count && m_Comparer.Compare(m_Heap[child + 1], m_Heap[child])> 0 ))
            {
                ++child;
            }

            if (m_Comparer.Compare(tmp, m_Heap[child]) >= 0)
            {
                break;
            }

            m_Heap[n] = m_Heap[child];
        }

        m_Heap[n] = tmp;
    }
}
}
