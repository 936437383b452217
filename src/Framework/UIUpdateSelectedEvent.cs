/*
 * Forwards the per-frame update-selected event for the currently selected object to
 * onUpdateSelected, and clears that callback on destroy so it is not retained.
 */
using System;
using UnityEngine.EventSystems;

namespace Framework
{
    public class UIUpdateSelectedEvent : UIBehaviour, IUpdateSelectedHandler
    {
        public Action<BaseEventData> onUpdateSelected;

        public void OnUpdateSelected(BaseEventData eventData)
        {
            if (onUpdateSelected != null)
            {
                onUpdateSelected(eventData);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            onUpdateSelected = null;
        }
    }

}
