/*
 * Thin static wrappers over the legacy Input class that return results as plain numbers and out
 * floats. Touches are addressed in two steps: GetTouchFingerID turns a position in the current
 * touch list into a finger id, and GetTouchPosition finds that finger again by id. This matters
 * because the list order can change between frames. ClickUICheck asks the current EventSystem's
 * raycasters whether a held left button is over UI.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Framework
{
    //输入接口
    public static class InputEx
    {
        public static float GetAxis(int axisID)
        {
            // Axis names are looked up in StringPool by integer id, so the id must map to an axis
            // name known to the Input Manager.
            return Input.GetAxis(StringPool.Get(axisID));
        }

        public static void GetMousePosition(out float x, out float y, out float z)
        {
            Vector3 mousePos = Input.mousePosition;
            x = mousePos.x;
            y = mousePos.y;
            z = mousePos.z;
        }
        public static int GetTouchFingerID(int i)
        {
            // An index past the touch count yields 0, which is also a valid finger id; check
            // Input.touchCount first when the difference matters.
            if (i >= Input.touchCount) return 0;
            return Input.touches[i].fingerId;
        }

        public static bool GetTouchPosition(int fingerID, out float x, out float y)
        {
            foreach (var touch in Input.touches)
            {
                if (touch.fingerId == fingerID)
                {
                    x = touch.position.x;
                    y = touch.position.y;
                    return true;
                }
            }
            // A finger that has lifted gives false with (0, 0).
            x = y = 0;
            return false;
        }

        /// <summary>
        /// 点击UI检测返回true,点击物件返回false
        /// </summary>
        /// <returns></returns>
        public static bool ClickUICheck()
        {
            if (Input.GetMouseButton(0))
            {
                if (EventSystem.current != null)
                {
                    // A pointer beyond the right or top edge counts as over UI, so such clicks are
                    // not passed on to the world.
                    if (Input.mousePosition.x > Screen.width || Input.mousePosition.y > Screen.height)
                    {
                        return true;
                    }
                    //通过射线检测是不是点击到UI上
                    PointerEventData pointerEventData = new PointerEventData(EventSystem.current);
                    pointerEventData.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                    List<RaycastResult> uiRaycast = new List<RaycastResult>();
                    EventSystem.current.RaycastAll(pointerEventData, uiRaycast);
                    // A hit from any raycaster registered with the EventSystem counts as UI.
                    return uiRaycast.Count > 0 ? true : false;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

        }
    }
}
