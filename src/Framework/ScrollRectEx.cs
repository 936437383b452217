/*
 * Extension methods for ScrollRect and Custom_ScrollRect that expose the scroll position and
 * content size as float pairs. The Custom_ScrollRect methods mirror the ScrollRect ones member for
 * member and read the same normalizedPosition and content properties.
 */
using UnityEngine;
using UnityEngine.UI;
using Custom_UI;

namespace Framework
{
    public static class ScrollRectEx
    {
        //获取ScrollRect滑动条位置
        public static void GetNormalizedPosition(this ScrollRect rect, out float x, out float y)
        {
            // normalizedPosition runs from 0 to 1 on each axis, with (0, 0) at the bottom-left.
            Vector2 vector2 = rect.normalizedPosition;
            x = vector2.x;
            y = vector2.y;
        }
        //设置ScrollRect滑动条位置
        public static void SetNormalizedPosition(this ScrollRect rect, float x, float y)
        {
            rect.normalizedPosition = new Vector2(x, y);
        }
        //获取ScrollRect滑动内容大小
        public static void GetScrollRectContent(this ScrollRect rect, out float x, out float y)
        {
            RectTransform content = rect.content;
            // This reads sizeDelta, not the rect size, so with stretched content anchors it holds
            // the offset from the anchored area rather than the full extent.
            x = content.sizeDelta.x;
            y = content.sizeDelta.y;
        }

        //----------------------------Custom_UI ----------------------------
        //获取ScrollRect滑动条位置
        public static void GetCustomNormalizedPosition(this Custom_ScrollRect rect, out float x, out float y)
        {
            Vector2 vector2 = rect.normalizedPosition;
            x = vector2.x;
            y = vector2.y;
        }
        //设置ScrollRect滑动条位置
        public static void SetCustomNormalizedPosition(this Custom_ScrollRect rect, float x, float y)
        {
            rect.normalizedPosition = new Vector2(x, y);
        }
        //获取ScrollRect滑动内容大小
        public static void GetCustomScrollRectContent(this Custom_ScrollRect rect, out float x, out float y)
        {
            RectTransform content = rect.content;
            x = content.sizeDelta.x;
            y = content.sizeDelta.y;
        }

    }
}
