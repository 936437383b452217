/*
 * Each LateUpdate turns the player's x and z into an inclusive range of block coordinates clamped
 * to the map. It destroys the blocks outside that range and builds the missing ones inside it, so
 * after a full pass m_Blocks holds exactly that range. Nothing happens without terrain data or a
 * player transform. Blocks are children of this object and are placed in its local space in tile
 * units, with one shared material.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

namespace DynamicTerrain
{
    /// <summary>
    /// Streams the terrain around the main player: the blocks (bloackSize tiles each) that the
    /// player's view (viewSize tiles centred on the player) overlaps are built as meshes whose vertex
    /// heights come from the height map, one vertex per tile corner; blocks that leave the view are
    /// destroyed.
    /// </summary>
    public class DynamicTerrain : MonoBehaviour
    {
        public TerrainData terrainData;

        private Dictionary<Vector2Int, GameObject> m_Blocks = new Dictionary<Vector2Int, GameObject>();
        private List<Vector2Int> m_Unused = new List<Vector2Int>();

        void LateUpdate()
        {
            if (!terrainData)
                return;
            Transform player = CSMainPlayerAction.Instance.mainPlayerTrans;
            if (player == null)
                return;

            Vector2Int blockSize = terrainData.bloackSize;
            Vector2Int mapSize = terrainData.mapSize;
            Vector3 pos = player.position;
            // With pos.x 100, viewSize.x 64 and bloackSize.x 32, minX is floor(68/32) = 2 and maxX
            // is floor(132/32) = 4, so block columns 2 to 4 are kept.
            int minX = Mathf.Max(0, Mathf.FloorToInt((pos.x - terrainData.viewSize.x * 0.5f) / blockSize.x));
            int minY = Mathf.Max(0, Mathf.FloorToInt((pos.z - terrainData.viewSize.y * 0.5f) / blockSize.y));
            // The upper clamp is the block holding the last tile: mapSize.x 256 with blocks of 32
            // gives 255/32 = 7.
            int maxX = Mathf.Min((mapSize.x - 1) / blockSize.x, Mathf.FloorToInt((pos.x + terrainData.viewSize.x * 0.5f) / blockSize.x));
            int maxY = Mathf.Min((mapSize.y - 1) / blockSize.y, Mathf.FloorToInt((pos.z + terrainData.viewSize.y * 0.5f) / blockSize.y));

            // Coordinates are gathered first because removing dictionary entries while enumerating
            // its keys throws.
            m_Unused.Clear();
            foreach (Vector2Int coord in m_Blocks.Keys)
            {
                if (coord.x < minX || coord.x > maxX || coord.y < minY || coord.y > maxY)
                    m_Unused.Add(coord);
            }
            foreach (Vector2Int coord in m_Unused)
            {
                Destroy(m_Blocks[coord]);
                m_Blocks.Remove(coord);
            }

            for (int x = minX; x <= maxX; x++)
            {
                for (int y = minY; y <= maxY; y++)
                {
                    Vector2Int coord = new Vector2Int(x, y);
                    if (!m_Blocks.ContainsKey(coord))
                        m_Blocks[coord] = BuildBlock(coord);
                }
            }
        }

        private GameObject BuildBlock(Vector2Int coord)
        {
            HeightMapData heights = terrainData.heightMapData;
            Vector2Int start = coord * terrainData.bloackSize;
            // Edge blocks are cut to the map: with mapSize.x 100 and blocks of 32, block 3 starts
            // at 96 and is 4 tiles wide.
            int width = Mathf.Min(terrainData.bloackSize.x, terrainData.mapSize.x - start.x);
            int height = Mathf.Min(terrainData.bloackSize.y, terrainData.mapSize.y - start.y);

            // There is one vertex per tile corner, so a w by h block needs (w+1)(h+1) vertices,
            // laid out in rows along z with a stride of width+1.
            Vector3[] vertices = new Vector3[(width + 1) * (height + 1)];
            Vector2[] uv = new Vector2[vertices.Length];
            for (int z = 0; z <= height; z++)
            {
                for (int x = 0; x <= width; x++)
                {
                    int i = z * (width + 1) + x;
                    vertices[i] = new Vector3(start.x + x, heights.GetHeight(start.x + x, start.y + z), start.y + z);
                    // UVs run across the whole map, so one texture stretches continuously over all
                    // blocks.
                    uv[i] = new Vector2((float)(start.x + x) / terrainData.mapSize.x, (float)(start.y + z) / terrainData.mapSize.y);
                }
            }
            int[] triangles = new int[width * height * 6];
            for (int z = 0, t = 0; z < height; z++)
            {
                for (int x = 0; x < width; x++, t += 6)
                {
                    // Each tile splits into two triangles over corners i, i+1, i+width+1 and
                    // i+width+2; their winding decides which side Unity renders.
                    int i = z * (width + 1) + x;
                    triangles[t] = i;
                    triangles[t + 1] = i + width + 1;
                    triangles[t + 2] = i + 1;
                    triangles[t + 3] = i + 1;
                    triangles[t + 4] = i + width + 1;
                    triangles[t + 5] = i + width + 2;
                }
            }

            Mesh mesh = new Mesh();
            mesh.vertices = vertices;
            mesh.uv = uv;
            mesh.triangles = triangles;
            GameObject go = new GameObject(string.Format("Terrain_{0}_{1}", coord.x, coord.y));
            go.transform.SetParent(transform, false);
            go.AddComponent<MeshFilter>().sharedMesh = mesh;
            go.AddComponent<MeshRenderer>().sharedMaterial = terrainData.mat;
            return go;
        }
    }
}
