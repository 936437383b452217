/*
 * Relays pointer-exit events to onPointerExit when a handler is set, and clears the handler on
 * destroy so the component stops referencing the handler's owner.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Framework
{
    public class UIPointerExitEvent : UIBehaviour, IPointerExitHandler
    {
        public Action<PointerEventData> onPointerExit;

        public void OnPointerExit(PointerEventData eventData)
        {
            if (onPointerExit != null)
            {
                onPointerExit(eventData);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            onPointerExit = null;
        }
    }

}
