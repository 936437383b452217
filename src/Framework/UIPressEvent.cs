/*
 * Reports a held press every frame. After pointer down, Update calls onPress with the stored
 * pointer data once the hold exceeds pressDelay. Release, or disabling the component, ends the
 * press with onEndPress.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Framework
{
    public class UIPressEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public Action<PointerEventData> onPress;
        public Action<PointerEventData> onEndPress;
        
        /// <summary>
        /// Not serialized, so it is 0 unless set in code; with 0, onPress starts on the first frame
        /// after the press, since the same frame gives a difference of 0.
        /// </summary>
        [NonSerialized]
        public float pressDelay;

        private bool pressed = false;
        private float pressBeginTime;
        private PointerEventData pointerData;

        public void OnPointerDown(PointerEventData eventData)
        {
            pointerData = eventData;
            pressed = true;
            pressBeginTime = Time.time;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (pressed && onEndPress != null)
            {
                onEndPress(eventData);
            }

            pressed = false;
        }

        private void OnDisable()
        {
            // Disabling during a hold still delivers onEndPress, using the data stored at pointer
            // down.
            if (pressed && onEndPress != null)
            {
                onEndPress(pointerData);
            }

            pressed = false;
        }

        void Update()
        {
            if (pressed)
            {
                // Overwrites clickTime and increments clickCount on the shared event data every
                // held frame, so these fields then track frames held rather than clicks.
                pointerData.clickTime = Time.time;

                if (Time.time - pressBeginTime > pressDelay)
                {
                    if (onPress != null)
                    {
                        onPress(pointerData);
                    }
                }

                pointerData.clickCount++;
            }
        }
    }
}
