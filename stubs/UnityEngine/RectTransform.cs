// Stand-in for the Unity engine (a host program, not rebuilt): RectTransform, the UI layout data.
// The rect is worked out from the size and pivot; no layout pass runs.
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
        public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
            fourCornersArray[1] = TransformPoint(new Vector3(r.xMin, r.yMax, 0f));
            fourCornersArray[2] = TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            fourCornersArray[3] = TransformPoint(new Vector3(r.xMax, r.yMin, 0f));
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The screen point on the rect's plane, in the rect's local space (no camera: an overlay canvas, screen = world).</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = new Vector3(screenPoint.x, screenPoint.y, 0f);
            if (cam != null)
            {
                Ray ray = cam.ScreenPointToRay(world);
                float along = Vector3.Dot(rect.position - ray.origin, rect.forward) / Vector3.Dot(ray.direction, rect.forward);
                world = ray.origin + ray.direction * along;
            }
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }
    }
}
