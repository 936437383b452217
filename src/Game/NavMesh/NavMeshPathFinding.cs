/*
 * Turns serialized triangle data into navigation triangles, finds paths over them, and draws the
 * result in the editor. Start sets the static Instance and hands the triangles to the Seeker
 * singleton, so SeekPath works only after that. SeekPath flattens 3D positions onto the XZ plane
 * and sums the path's length. The last path and its triangles stay in fields, where OnDrawGizmos
 * reads them: the path in red at height 1 and the triangle outlines in green at height 2.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Game.NavMesh
{
    public class NavMeshPathFinding : MonoBehaviour
    {
        public static NavMeshPathFinding Instance;
        public NavMeshData meshData;
        void Start()
        {
            Instance = this;
            GenerateMeshData(meshData);
        }

        public void GenerateMeshData(NavMeshData meshData)
        {
            List<NavTriangle> triangles = new List<NavTriangle>();
            for (int i = 0; i < meshData.triangleData.Length; i++)
            {
                Triangle triangle = new Triangle(meshData.triangleData[i]);
                triangles.Add(triangle.CloneNavTriangle());
            }

            // This replaces the Seeker's triangle list, so a second call discards the first mesh.
            Seeker.GetInstance().NavMeshData = triangles;
        }

        List<Vector2> paths;
        List<NavTriangle> pathTriangles;

        public Vector2[] SeekPath(Vector3 startPos, Vector3 endPos, out float pathLength)
        {
            // Y is dropped: world (x, y, z) becomes (x, z).
            Seeker.GetInstance().Seek(new Vector2(startPos.x, startPos.z), new Vector2(endPos.x, endPos.z), out paths, out pathTriangles, 1);
            pathLength = 0f;
            // With zero or one point, the loop is skipped and the length stays 0.
            for (int i = 0; i < paths.Count - 1; i++)
            {
                // The Vector2 points widen to Vector3 with z = 0, so this is the 2D distance:
                // (0,0) to (3,4) adds 5.
                pathLength += Vector3.Distance(paths[i], paths[i + 1]);
            }
            // ToArray copies the list, so callers cannot change the path the gizmos draw.
            return paths.ToArray();
        }

        void OnDrawGizmos()
        {
            // Nothing is drawn until SeekPath has run once.
            if (paths == null || pathTriangles == null) return;
            Gizmos.color = Color.red;
            for (int i = 0; i < paths.Count - 1; i++)
            {
                Gizmos.DrawLine(new Vector3(paths[i].x, 1, paths[i].y), new Vector3(paths[i + 1].x, 1, paths[i + 1].y));
            }

            Gizmos.color = Color.green;
            for (int i = 0; i < pathTriangles.Count; i++)
            {
                Gizmos.DrawLine(new Vector3(pathTriangles[i].GetPoint(0).x, 2, pathTriangles[i].GetPoint(0).y), new Vector3(pathTriangles[i].GetPoint(1).x, 2, pathTriangles[i].GetPoint(1).y));
                Gizmos.DrawLine(new Vector3(pathTriangles[i].GetPoint(1).x, 2, pathTriangles[i].GetPoint(1).y), new Vector3(pathTriangles[i].GetPoint(2).x, 2, pathTriangles[i].GetPoint(2).y));
                Gizmos.DrawLine(new Vector3(pathTriangles[i].GetPoint(2).x, 2, pathTriangles[i].GetPoint(2).y), new Vector3(pathTriangles[i].GetPoint(0).x, 2, pathTriangles[i].GetPoint(0).y));
            }
        }

        void OnDestroy()
        {
            Instance = null;
        }
    }
}
