/*
 * Serves grass layout settings from one asset: per-pass materials and pass maps, LOD meshes, UV
 * offsets and a weighted width pool. Init must run first, because it sums the pool weights and
 * gives each pass material a shader found by name. GrassSceneData's blocks then ask
 * ShouldDrawGrass whether a cell gets grass, RandomWidth how many cells the blade spans and
 * RandomUV for its UV start. GetMesh and GetGrassMaterials feed the renderer.
 */
using System;
using UnityEngine;
using DynamicTerrain;

namespace GpuGrass
{
    public class GrassData : ScriptableObject
    {
        [Serializable]
        public class GrassPassConfig
        {
            public Material mat;
            public Texture2D passMap;
        }

        [Serializable]
        public class GrassMeshConfig
        {
            public int level;
            public Mesh mesh;
        }

        [Serializable]
        public struct WidthRandomConfig
        {
            public int width;
            public int weight;
        }

        /// <summary>
        /// NonSerialized keeps this out of the asset, so the initializer's -45 degree yaw applies
        /// every time the object is loaded.
        /// </summary>
        [NonSerialized]
        // 草朝向方向
        public Vector3 rotation = new Vector3(0f, -45f, 0f);
        public Vector2Int mapSize;
        public Vector2Int blockSize;
        public HeightMapData heightMapConfig;

        // 草模型配置，根据LOD等级，配置不同Mesh
        public GrassMeshConfig[] meshConfigs;
        public float YScale = 1f;
        /// <summary>
        /// RandomUV picks an entry uniformly, so this array must hold at least one value or the
        /// index fails.
        /// </summary>
        public float[] UVoffset;

        // Pass配置
        public GrassPassConfig[] passConfigs;

        /// <summary>
        /// Each entry's weight sets how often its width is drawn, relative to the sum of all
        /// weights.
        /// </summary>
        public WidthRandomConfig[] widthPool;
        
        /// <summary>
        /// Stays zero until Init runs InitWidthPool, so RandomWidth depends on Init having been
        /// called first.
        /// </summary>
        [NonSerialized]
        private int widthWeightSum; 

        public void Init()
        {
            InitWidthPool();

            for (var pass = 0; pass < passConfigs.Length; pass++)
            {
                // Every pass material gets the same named shader, whatever shader it was saved
                // with.
                passConfigs[pass].mat.shader = Shader.Find("PELVERIX/Scene/Grass_4");
            }
        }

        private void InitWidthPool()
        {
            widthWeightSum = 0;
            for (var i = 0; i < widthPool.Length; i++)
            {
                widthWeightSum += widthPool[i].weight;
            }
        }

        /// <summary>
        /// Returns false for an invalid pass index or a cell outside that pass map, so callers may
        /// probe past map edges.
        /// </summary>
        public bool ShouldDrawGrass(int passIdx, int coordX, int coordY)
        {
            if (passIdx < 0 || passIdx >= passConfigs.Length)
            {
                return false;
            }
 
            if (coordX < 0 || coordX >= passConfigs[passIdx].passMap.width ||
                coordY < 0 || coordY >= passConfigs[passIdx].passMap.height)
            {
                return false;
            }

            // GetPixel gives channels in 0..1, so only a fully red pixel marks a grass cell.
            return passConfigs[passIdx].passMap.GetPixel(coordX, coordY).r >= 1;
        }

        public float GetHeight(int coordX, int coordY)
        {
            return heightMapConfig.GetHeight(coordX, coordY);
        }
        public float RandomUV()
        {
            int idx = UnityEngine.Random.Range(0, UVoffset.Length);
            return UVoffset[idx];
        }

        // 根据权重获取宽度值
        public int RandomWidth(int passIdx, Vector2Int coord, RectInt rect)
        {
            // Step 1: 根据权重随机宽度
            int randomValue = UnityEngine.Random.Range(0, widthWeightSum);
            // Example: weights 3 (width 1) and 1 (width 2) give a sum of 4. Draws 0 to 2 pick
            // width 1, and a draw of 3 subtracts 3 and then picks width 2.
            int width = 1;
            
            for (var i = 0; i < widthPool.Length; i++)
            {
                if (randomValue < widthPool[i].weight)
                {
                    width = widthPool[i].width;
                    break;
                }
                else
                {
                    randomValue -= widthPool[i].weight;
                }
            }
            
            // Step 2: 根据宽度检查是否存在草
            Vector2Int coordMin = coord + Vector2Int.one;
            // The drawn width is only a cap here. It is also limited by the cells left before the
            // block's right and top edges. Example: with xMax 48 and coord.x 45 the cap is 2.
            var checkWidth = Mathf.Min(rect.xMax - coord.x -1, rect.yMax - coord.y - 1, width);
            width = 1;
            //坐标首先为1，为草不能小于1列
            for (var i = 1; i < checkWidth; i++)
            {
                // Probes the diagonal cells coord+(1,1), coord+(2,2) and so on. Example: with a
                // cap of 3 and grass at both, the loop ends with width 2. If coord+(1,1) is bare,
                // it returns 1, so the result never exceeds cap minus one unless it is 1.
                width = i;
                //有草，检查更宽的
                if (ShouldDrawGrass(passIdx, coordMin.x, coordMin.y))
                {
                    coordMin += Vector2Int.one;
                }
                else
                {
                    break;
                }
            }
            //找不到宽度比配置的1更广的草就是1，反之找到多宽就多宽
            return width;
        }

        // 获取有效的材质列表
        public Material[] GetGrassMaterials()
        {
            // The index matches the pass index, so entry i is the material that batches for pass i
            // use.
            var mats = new Material[passConfigs.Length];
            for (var i = 0; i < mats.Length; i++)
            {
                mats[i] = passConfigs[i].mat;
            }

            return mats;
        }

        // 根据LOD等级选择草的Mesh
        public Mesh GetMesh(int lv)
        {
            // Returns the first mesh whose level matches exactly.
            for (var i = 0; i < meshConfigs.Length; i++)
            {
                if (meshConfigs[i].level == lv)
                {
                    return meshConfigs[i].mesh;
                }
            }

            // An unmatched level falls back to the first configured mesh. With no configs the
            // result is null.
            if (meshConfigs.Length > 0)
            {
                return meshConfigs[0].mesh;
            }

            return null;
        }
    }
}
