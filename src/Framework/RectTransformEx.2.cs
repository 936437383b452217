/*
 * Extension methods that read RectTransform vectors into pairs of out floats and write them from
 * pairs of floats. Each setter builds a new Vector2, so both components are always replaced
 * together. To change one axis, read the pair first and pass the other value back unchanged.
 */
using UnityEngine;

namespace Framework
{
    //RectTransform接口
    public static class RectTransformEx
    {
        //获取pivot
        public static void GetPivot(this RectTransform rect, out float x, out float y)
        {
            Vector2 pivot = rect.pivot;
            x = pivot.x;
            y = pivot.y;
        }
        //设置pivot
        public static void SetPivot(this RectTransform rect, float x, float y)
        {
            rect.pivot = new Vector2(x, y);
        }
        //获取宽高
        public static void GetSizeDelta(this RectTransform rect, out float x, out float y)
        {
            // sizeDelta is the size relative to the distance between the anchors, not the drawn
            // size; it matches GetRectSize only when the anchors coincide.
            Vector2 sizeDelta = rect.sizeDelta;
            x = sizeDelta.x;
            y = sizeDelta.y;
        }

        public static void GetRectSize(this RectTransform rect, out float x, out float y)
        {
            // rect is the computed size: with anchors stretched across a 200-wide parent and a
            // sizeDelta.x of -20, the width here is 180.
            Rect sizeDelta = rect.rect;
            x = sizeDelta.width;
            y = sizeDelta.height;
        }
        //设置宽高
        public static void SetSizeDelta(this RectTransform rect, float x, float y)
        {
            rect.sizeDelta = new Vector2(x, y);
        }
        //获取相对位移
        public static void GetAnchoredPosition(this RectTransform rect, out float x, out float y)
        {
            // anchoredPosition is the pivot's offset from the anchor reference point.
            x = rect.anchoredPosition.x;
            y = rect.anchoredPosition.y;
        }
        //设置相对位移
        public static void SetAnchoredPosition(this RectTransform rect, float x, float y)
        {
            rect.anchoredPosition = new Vector2(x, y);
        }
        //获取相对位置锚点
        public static void GetAnchorMin(this RectTransform rect, out float x, out float y)
        {
            // Anchors are fractions of the parent rectangle, from 0 to 1 on each axis.
            Vector2 anchorMin = rect.anchorMin;
            x = anchorMin.x;
            y = anchorMin.y;
        }
        //设置相对位置锚点
        public static void SetAnchorMin(this RectTransform rect, float x, float y)
        {
            rect.anchorMin = new Vector2(x, y);
        }
        //获取相对位置锚点
        public static void GetAnchorMax(this RectTransform rect, out float x, out float y)
        {
            Vector2 anchorMax = rect.anchorMax;
            x = anchorMax.x;
            y = anchorMax.y;
        }
        //设置相对位置锚点
        public static void SetAnchorMax(this RectTransform rect, float x, float y)
        {
            rect.anchorMax = new Vector2(x, y);
        }
    }
}
