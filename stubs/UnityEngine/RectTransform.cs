// Stand-in for the Unity engine (a host program, not rebuilt): RectTransform, the UI layout data.
// The rect is worked out from the size, the anchors in the parent's rect and the pivot; no layout
// pass runs.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        protected RectTransform() { }
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        /// <summary>The size is sizeDelta plus the part of the parent's rect between the anchors.</summary>
        public Rect rect
        {
            get
            {
                RectTransform p = parent as RectTransform;
                Vector2 size = p == null ? sizeDelta : sizeDelta + Vector2.Scale(p.rect.size, anchorMax - anchorMin);
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
        }
    }
}

namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// Where a screen point falls on the rectangle's plane, in its local space: seen through the
        /// camera, or straight along z when there is none (a screen-space overlay canvas).
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Ray ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, 0f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            Vector3 normal = rect.rotation * Vector3.back;
            float along = Vector3.Dot(ray.direction, normal);
            if (Mathf.Abs(along) < 1e-6f) return false;
            Vector3 world = ray.GetPoint(Vector3.Dot(rect.position - ray.origin, normal) / along);
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
