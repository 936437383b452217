/*
 * Relays pointer-up events to onPointerUp if a handler is set, and drops the handler on destroy so
 * it is not retained past the component.
 */
using System;
using UnityEngine.EventSystems;

namespace Framework
{

    public class UIPointerUpEvent : UIBehaviour, IPointerUpHandler
    {
        public Action<PointerEventData> onPointerUp;

        public void OnPointerUp(PointerEventData eventData)
        {
            if (onPointerUp != null)
            {
                onPointerUp(eventData);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            onPointerUp = null;
        }
    }

}
