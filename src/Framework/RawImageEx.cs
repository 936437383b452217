/*
 * Sets which part of a RawImage's texture is shown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Framework
{
    public static class RawImageEx
    {
        //设置图片uv
        public static void SetUVRect(RawImage rawImage, float x, float y, float w, float h)
        {
            // uvRect is in normalised texture coordinates: (0, 0, 1, 1) shows the whole texture,
            // and (0, 0, 0.5, 1) shows its left half.
            rawImage.uvRect = new Rect(x, y, w, h);
        }
    }
}
