/*
 * Graphic helpers that set the whole colour or only alpha, plus a URP render-scale setter that
 * ignores tiny changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

namespace Framework
{
    public static class GraphicEx
    {
        // 设置图片颜色
        public static void SetColor(this Graphic graphic, int color)
        {
            graphic.color = ColorEx.IntToColor(color);
        }
        // 设置图片Alpha
        public static void SetAlpha(this Graphic graphic, float alpha)
        {
            // Color is a struct, so it is copied, edited and assigned back, with RGB left as they
            // were.
            Color c = graphic.color;
            c.a = alpha;
            graphic.color = c;
        }
        public static void SetRenderScale(float renderScale)
        {
            // The scale is written only when the change exceeds 0.01: with the scale at 1.0, a
            // request of 1.005 is ignored while 0.9 is applied.
            if (Mathf.Abs(UniversalRenderPipeline.asset.renderScale - renderScale) > 0.01)
            {
                UniversalRenderPipeline.asset.renderScale = renderScale;
            }
        }
    }
}
