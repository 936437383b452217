// Stand-in for the Unity engine's UI package (UnityEngine.UI): components as plain holders of state.
// Nothing is drawn. The GraphicRaycaster finds the graphics under the pointer from their rects.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public virtual Material material { get; set; }
    }

    /// <summary>
    /// On a canvas object: hits the enabled raycast-target graphics under it whose world rect holds
    /// the pointer (an overlay canvas: screen x/y is world x/y), the last drawn (front-most) first.
    /// </summary>
    public class GraphicRaycaster : BaseRaycaster
    {
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            Graphic[] graphics = GetComponentsInChildren<Graphic>();
            Vector3[] corners = new Vector3[4];
            for (int i = graphics.Length - 1; i >= 0; i--)
            {
                Graphic g = graphics[i];
                if (!g.isActiveAndEnabled || !g.raycastTarget || g.rectTransform == null) continue;
                g.rectTransform.GetWorldCorners(corners);
                Vector2 p = eventData.position;
                if (p.x >= Mathf.Min(corners[0].x, corners[2].x) && p.x <= Mathf.Max(corners[0].x, corners[2].x)
                    && p.y >= Mathf.Min(corners[0].y, corners[2].y) && p.y <= Mathf.Max(corners[0].y, corners[2].y))
                    resultAppendList.Add(new RaycastResult { gameObject = g.gameObject });
            }
        }
    }

    public class Dropdown : MonoBehaviour
    {
        public class OptionData
        {
            public string text { get; set; }
        }

        public List<OptionData> options { get; set; } = new List<OptionData>();
        public void RefreshShownValue() { }
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic { }
}
