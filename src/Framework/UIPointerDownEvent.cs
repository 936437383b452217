/*
 * Passes pointer-down events to onPointerDown if one is assigned, and nulls the callback on
 * destroy so the target is not kept alive.
 */
using System;
using UnityEngine.EventSystems;

namespace Framework
{
    public class UIPointerDownEvent : UIBehaviour, IPointerDownHandler
    {
        public Action<PointerEventData> onPointerDown;

        public void OnPointerDown(PointerEventData eventData)
        {
            if (onPointerDown != null)
            {
                onPointerDown(eventData);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            onPointerDown = null;
        }
    }

}
