// Stand-in for the Unity engine's event system (UnityEngine.EventSystems): the current EventSystem and
// the raycast over every enabled raycaster. Nothing is read from a device; the pointer position is
// the caller's.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; set; }

        protected virtual void OnEnable() { current = this; }
        protected virtual void OnDisable() { if (current == this) current = null; }

        /// <summary>Asks every enabled raycaster; each appends its hits front-most first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (BaseRaycaster raycaster in BaseRaycaster.s_Raycasters.ToArray())
                if (raycaster.isActiveAndEnabled) raycaster.Raycast(eventData, raycastResults);
        }
    }

    public abstract class BaseRaycaster : MonoBehaviour
    {
        internal static readonly List<BaseRaycaster> s_Raycasters = new List<BaseRaycaster>();

        public abstract void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList);
        protected virtual void OnEnable() { s_Raycasters.Add(this); }
        protected virtual void OnDisable() { s_Raycasters.Remove(this); }
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}
