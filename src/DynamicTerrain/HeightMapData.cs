/*
 * Turns a height map's red channel into a world height, scaled by heightScale and shifted by
 * heightOffset.
 */
using UnityEngine;

namespace DynamicTerrain
{
    public class HeightMapData : ScriptableObject
    {
        public Texture2D heightMap;                         // 全局地形高度图
        public float heightScale = 4.1f;                    // 像素值映射真实高度的系数
        public float heightOffset;
        /// <summary>
        /// Example: a red value of 0.5 with the default scale 4.1 and offset 0 gives 2.05.
        /// </summary>
        public float GetHeight(int coordX, int coordY)
        {
            // 由于heightmap的默认边缘设置为黑色，不处理的话边缘处会有草沉到地下的情况
            // 目前的处理方式是，取坐标处往右偏移2格作为坐标的采样点
            return heightMap.GetPixel(coordX + 2, coordY).r * heightScale + heightOffset;
        }
    }
}
