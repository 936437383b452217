/*
 * Draws a small textured grid at a clicked terrain cell and animates material properties after it
 * appears. InitEffect builds a 4 by 4 vertex grid, passes the cell coordinates and the scene tile
 * size to the material, and assigns the mesh and material. Update then drives each configured
 * property from its curve until duration has passed. Calling InitEffect again resets the timer and
 * restarts the animation.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Framework
{
    [RequireComponent(typeof(MeshFilter))]
    [RequireComponent(typeof(MeshRenderer))]
    public class ScreenTerrrinEffect : MonoBehaviour
    {
        private float halfLength = 1.5f;
        public float duration = 1f;

        List<Vector3> verticesTemp = new List<Vector3>();
        List<Vector2> uvs = new List<Vector2>();

        private MeshFilter _meshFilter;
        /// <summary>
        /// Looked up on first use and cached.
        /// </summary>
        private MeshFilter meshFilter
        {
            get
            {
                if (_meshFilter == null)
                {
                    _meshFilter = GetComponent<MeshFilter>();
                }
                return _meshFilter;
            }
        }
        private MeshRenderer _meshRenderer;
        private MeshRenderer meshRenderer
        {
            get
            {
                if (_meshRenderer == null)
                {
                    _meshRenderer = GetComponent<MeshRenderer>();
                }
                return _meshRenderer;
            }
        }

        public Material material;
        public TerrinClickAction[] terrinClickActions;

        private float timer = 0;
        private float propertyValue;

        /// <summary>
        /// Sets the height map and its offset on the material; ignored while no material is
        /// assigned.
        /// </summary>
        public void SetClickTerrainProperty(Texture2D heightMap, float mapOffset)
        {
            if (material == null)
            {
                return;
            }
            material.SetTexture("_HeightMap", heightMap);
            material.SetFloat("_MapOffset", mapOffset);
        }

        public void InitEffect(int cx, int cy, Vector3 centerPos)
        {
            timer = 0;
            verticesTemp.Clear();
            uvs.Clear();

            Vector2Int coord = new Vector2Int(cx, cy);
            Mesh mesh;
            if (meshFilter.mesh == null)
            {
                mesh = new Mesh();
            }
            else
            {
                mesh = meshFilter.mesh;
            }

            // Vertices run along X in each Z row, from -1 to 2 on both axes, with uvs in thirds
            // from 0 to 1; vertex (j, i) has index i * 4 + j.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    verticesTemp.Add(new Vector3(j - 1, 0, i - 1));
                    uvs.Add(new Vector2(j / 3f, i / 3f));
                }
            }
            material.SetVector("_Offset", new Vector4(coord.x, coord.y, 0, 0));
            material.SetVector("_MapSize", new Vector4(SceneTileData.instance.width, SceneTileData.instance.height, 4.1f, 0.11f));
            // Vertices are assigned before triangles because Unity checks triangle indices against
            // the current vertex count.
            mesh.vertices = verticesTemp.ToArray();
            mesh.uv = uvs.ToArray();

            int v0 = 0;
            int v1 = 0;
            int v2 = 0;
            int v3 = 0;
            int index = 0;
            int grid = 3;
            // Two triangles of three indices per cell: 3 * 3 * 2 * 3 = 54 entries.
            int[] trinangles = new int[grid * grid * 2 * 3];
            for (int i = 0; i < grid; i++)
            {
                for (int j = 0; j < grid; j++)
                {
                    // For cell i = 0, j = 0: v0 = 0, v1 = 4, v2 = 5, v3 = 1, giving triangles (0,
                    // 4, 5) and (5, 1, 0); index = (i * 3 + j) * 6 places each cell's six entries.
                    v0 = i * (grid + 1) + j;
                    v1 = (i + 1) * (grid + 1) + j;
                    v2 = v1 + 1;
                    v3 = v0 + 1;
                    index = i * grid * 2 * 3 + j * 2 * 3;
                    trinangles[index + 0] = v0;
                    trinangles[index + 1] = v1;
                    trinangles[index + 2] = v2;
                    trinangles[index + 3] = v2;
                    trinangles[index + 4] = v3;
                    trinangles[index + 5] = v0;
                }
            }
            mesh.triangles = trinangles;

            meshRenderer.material = material;
            meshFilter.mesh = mesh;
        }

        /// <summary>
        /// The timer advances before evaluation, so the last frame may evaluate a curve slightly
        /// past 1; values are clamped to 0..1 before being written to each named float.
        /// </summary>
        void Update()
        {
            if (terrinClickActions == null)
            {
                return;
            }
            if (material == null || timer > duration)
            {
                return;
            }
            timer += Time.deltaTime;
            for (int i = 0; i < terrinClickActions.Length; i++)
            {
                propertyValue = terrinClickActions[i].curve.Evaluate(timer / duration);
                propertyValue = Mathf.Clamp(propertyValue, 0f, 1f);
                material.SetFloat(terrinClickActions[i].propertyName, propertyValue);
            }
        }
    }
}
