/*
 * Stores terrain settings as an asset: a material with mainTex_STs vectors, height and light maps,
 * and map, block and view sizes in cells.
 */
using UnityEngine;

namespace DynamicTerrain
{
    public class TerrainData : ScriptableObject
    {
        public Material mat;
        public Vector4[] mainTex_STs;
        
        public HeightMapData heightMapData;                 // 高度图数据
        public Texture2D lightMap;

        public Vector2Int mapSize = new Vector2Int(256, 256);               // 大地图尺寸
        public Vector2Int bloackSize = new Vector2Int(48, 48);              // 单个方块地形尺寸
        public Vector2Int viewSize = new Vector2Int(32, 32);                // 玩家视野尺寸
    }
}
