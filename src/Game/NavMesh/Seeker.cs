using System.Collections.Generic;
using UnityEngine;

namespace Game.NavMesh
{
    /// <summary>
    /// Finds paths on the nav mesh: A* from the start point's triangle to the end point's, through
    /// the triangles' shared edges, then the way points of the shortest line through those edges.
    /// </summary>
    public class Seeker
    {
        private static Seeker s_Instance;
        private List<NavTriangle> m_NavMeshData;
        /// <summary>
        /// Neighbour lookup by id, rebuilt only when NavMeshData is set; editing the list in place
        /// leaves it stale.
        /// </summary>
        private Dictionary<int, NavTriangle> m_TriangleById = new Dictionary<int, NavTriangle>();

        public static Seeker GetInstance()
        {
            if (s_Instance == null) s_Instance = new Seeker();
            return s_Instance;
        }

        public List<NavTriangle> NavMeshData
        {
            get { return m_NavMeshData; }
            set
            {
                m_NavMeshData = value;
                m_TriangleById.Clear();
                if (value != null)
                    foreach (var tri in value) m_TriangleById[tri.GetID()] = tri;
            }
        }

        /// <summary>
        /// path gets the points from start to end (empty on failure); tris the triangles crossed.
        /// A corner is kept offset units off the mesh vertex it turns round, along the shared edge
        /// (at most half the edge).
        /// </summary>
        public PathResCode Seek(Vector2 start, Vector2 end, out List<Vector2> path, out List<NavTriangle> tris, int offset)
        {
            path = new List<Vector2>();
            tris = new List<NavTriangle>();
            if (m_NavMeshData == null || m_NavMeshData.Count == 0) return PathResCode.NoMeshData;

            NavTriangle startTri = FindTriangle(start);
            NavTriangle endTri = FindTriangle(end);
            if (startTri == null || endTri == null) return PathResCode.NoStartTriOrEndTri;

            if (!SearchTriangles(startTri, endTri, end)) return PathResCode.NotFoundPath;
            // Follows parent links back from endTri, so it relies on startTri having no parent
            // after the search. Insert(0) puts the start triangle first.
            for (var tri = endTri; tri != null; tri = tri.parent) tris.Insert(0, tri);

            foreach (var wayPoint in GetWayPoints(start, end, tris, offset)) path.Add(wayPoint.GetPoint());
            return PathResCode.Success;
        }

        private NavTriangle FindTriangle(Vector2 p)
        {
            // The first triangle in the list that holds the point wins, so a point on a shared
            // edge goes to the earlier one.
            foreach (var tri in m_NavMeshData)
                if (tri.IsPointIn(p)) return tri;
            return null;
        }

        private bool SearchTriangles(NavTriangle startTri, NavTriangle endTri, Vector2 end)
        {
            // Search state lives on the triangles themselves, so it is reset on every call and one
            // search at a time can use them.
            foreach (var tri in m_NavMeshData) tri.ResetSearch();
            var open = new List<NavTriangle> { startTri };
            startTri.open = true;
            startTri.H = Vector2.Distance(startTri.GetCenter(), end);
            while (open.Count > 0)
            {
                // Linear scan for the lowest G + H; on ties the earlier entry in the open list
                // wins.
                NavTriangle node = open[0];
                foreach (var tri in open)
                    if (tri.G + tri.H < node.G + node.H) node = tri;
                // The goal is tested when taken from the open list, not when first reached, so a
                // cheaper route found later still counts.
                if (node == endTri) return true;
                open.Remove(node);
                node.closed = true;

                for (int i = 0; i < 3; i++)
                {
                    NavTriangle next;
                    // A neighbour id missing from the map counts as no neighbour.
                    if (!m_TriangleById.TryGetValue(node.GetNeighbor(i), out next) || next.closed) continue;
                    // Step cost is the distance between triangle centres, not the length of the
                    // final line.
                    float g = node.G + Vector2.Distance(node.GetCenter(), next.GetCenter());
                    if (next.open && g >= next.G) continue;
                    next.G = g;
                    next.H = Vector2.Distance(next.GetCenter(), end);
                    next.parent = node;
                    if (!next.open)
                    {
                        next.open = true;
                        open.Add(next);
                    }
                }
            }
            return false;
        }

        /// <summary>The edge tri shares with next, as seen walking from tri into next.</summary>
        private static void GetPortal(NavTriangle tri, NavTriangle next, out Vector2 left, out Vector2 right)
        {
            var shared = new List<Vector2>(2);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    if (tri.GetPoint(i) == next.GetPoint(j)) shared.Add(tri.GetPoint(i));
            left = shared[0];
            right = shared[1];
            // Orders the two points by the side of the centre-to-centre line that left lies on, so
            // every portal is seen the same way round.
            if (NMath.Cross(tri.GetCenter(), next.GetCenter(), left) < 0)
            {
                left = shared[1];
                right = shared[0];
            }
        }

        /// <summary>The shortest line from start to end through the portals (a funnel pass).</summary>
        private static List<WayPoint> GetWayPoints(Vector2 start, Vector2 end, List<NavTriangle> tris, int offset)
        {
            // One portal per shared edge plus start and end: 3 triangles give n = 4 (start, 2
            // edges, end).
            int n = tris.Count + 1;
            var lefts = new Vector2[n];
            var rights = new Vector2[n];
            // Start and end act as portals of zero width.
            lefts[0] = rights[0] = start;
            lefts[n - 1] = rights[n - 1] = end;
            for (int i = 0; i < tris.Count - 1; i++) GetPortal(tris[i], tris[i + 1], out lefts[i + 1], out rights[i + 1]);

            var wayPoints = new List<WayPoint> { new WayPoint(start, tris[0]) };
            Vector2 apex = start, left = start, right = start;
            int apexIndex = 0, leftIndex = 0, rightIndex = 0;
            for (int i = 1; i < n; i++)
            {
                Vector2 l = lefts[i], r = rights[i];
                // The new right point narrows the funnel or keeps it; if it crosses the left side,
                // the left point becomes a corner.
                if (NMath.Cross(apex, right, r) >= 0)
                {
                    if (apex == right || NMath.Cross(apex, left, r) < 0)
                    {
                        right = r;
                        rightIndex = i;
                    }
                    else
                    {
                        wayPoints.Add(new WayPoint(Offset(left, rights[leftIndex], offset), tris[leftIndex - 1]));
                        apex = right = left;
                        // The loop adds one, so scanning resumes at the portal after the new apex.
                        i = apexIndex = rightIndex = leftIndex;
                        continue;
                    }
                }
                if (NMath.Cross(apex, left, l) <= 0)
                {
                    if (apex == left || NMath.Cross(apex, right, l) >= 0)
                    {
                        left = l;
                        leftIndex = i;
                    }
                    else
                    {
                        wayPoints.Add(new WayPoint(Offset(right, lefts[rightIndex], offset), tris[rightIndex - 1]));
                        apex = left = right;
                        i = apexIndex = leftIndex = rightIndex;
                        continue;
                    }
                }
            }
            // Start and end are always in the result; a straight run gives just the two.
            wayPoints.Add(new WayPoint(end, tris[tris.Count - 1]));
            return wayPoints;
        }

        private static Vector2 Offset(Vector2 corner, Vector2 other, int offset)
        {
            // The move is capped at half the edge so corners on one edge stay apart: edge 6,
            // offset 5 moves 3.
            return Vector2.MoveTowards(corner, other, Mathf.Min(offset, Vector2.Distance(corner, other) * 0.5f));
        }
    }
}
