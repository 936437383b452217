// Stand-in for the Unity engine's UI package (UnityEngine.UI) and its vertex data (UIVertex,
// CanvasRenderer): components as holders of state. A graphic marked dirty is rebuilt at the next
// frame, as the canvas does before drawing: its OnPopulateMesh fills a VertexHelper whose vertices
// go to the CanvasRenderer's mesh, kept there so it can be read. Nothing is drawn. The
// GraphicRaycaster finds the graphics under the pointer from their rects.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector4 uv0;
        public Vector4 uv1;
    }

    public sealed class CanvasRenderer : Component
    {
        /// <summary>
        /// The alpha is only stored and read back; nothing is drawn, so unlike Unity it fades
        /// nothing.
        /// </summary>
        float m_Alpha = 1f;
        Mesh m_Mesh;
        public void SetAlpha(float alpha) { m_Alpha = alpha; }
        public float GetAlpha() { return m_Alpha; }
        public void SetMesh(Mesh mesh) { m_Mesh = mesh; }
        public Mesh GetMesh() { return m_Mesh; }
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        readonly List<UIVertex> m_Verts = new List<UIVertex>();
        readonly List<int> m_Indices = new List<int>();

        public int currentVertCount { get { return m_Verts.Count; } }
        public void Clear() { m_Verts.Clear(); m_Indices.Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = m_Verts[i]; }
        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = m_Verts.Count;
            for (int i = 0; i < 4; i++) m_Verts.Add(verts[i]);
            m_Indices.AddRange(new[] { start, start + 1, start + 2, start + 2, start + 3, start });
        }
        public void FillMesh(Mesh mesh)
        {
            // Only positions, colours, two UV channels and triangles are written; Unity's FillMesh
            // also fills the other UV channels, normals and tangents.
            mesh.Clear();
            mesh.vertices = m_Verts.ConvertAll(v => v.position).ToArray();
            mesh.colors32 = m_Verts.ConvertAll(v => v.color).ToArray();
            mesh.uv = m_Verts.ConvertAll(v => (Vector2)v.uv0).ToArray();
            mesh.uv2 = m_Verts.ConvertAll(v => (Vector2)v.uv1).ToArray();
            mesh.triangles = m_Indices.ToArray();
        }
    }

    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultUI;
        [SerializeField] Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        bool m_VertsDirty;

        public static Material defaultGraphicMaterial { get { return s_DefaultUI ?? (s_DefaultUI = new Material(Shader.Find("UI/Default"))); } }
        public virtual Material material { get { return m_Material != null ? m_Material : defaultGraphicMaterial; } set { m_Material = value; } }
        public virtual Color color { get { return m_Color; } set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public CanvasRenderer canvasRenderer { get { return GetComponent<CanvasRenderer>(); } }
        protected bool useLegacyMeshGeneration { get; set; }

        protected override void OnEnable() { SetAllDirty(); }
        public virtual void SetAllDirty() { SetVerticesDirty(); }

        /// <summary>Queues the rebuild of the geometry for the next frame (once while dirty).</summary>
        public virtual void SetVerticesDirty()
        {
            if (m_VertsDirty || !isActiveAndEnabled) return;
            m_VertsDirty = true;
            // Rebuilds come from a next-frame pump, not from Unity's canvas update registry just
            // before the canvas renders.
            PlayerLoop.AddPump(() =>
            {
                m_VertsDirty = false;
                if (this && isActiveAndEnabled) UpdateGeometry();
                return false;
            });
        }

        void UpdateGeometry()
        {
            // A new Mesh is made for each rebuild and no IMeshModifier components are applied,
            // whereas Unity reuses one worker mesh and runs the modifiers first.
            VertexHelper vh = new VertexHelper();
            OnPopulateMesh(vh);
            Mesh mesh = new Mesh();
            vh.FillMesh(mesh);
            canvasRenderer.SetMesh(mesh);
        }

        /// <summary>No pixel-perfect canvas: points stay where they are.</summary>
        public Vector2 PixelAdjustPoint(Vector2 point) { return point; }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = rectTransform.rect;
            vh.Clear();
            UIVertex[] quad = new UIVertex[4];
            for (int i = 0; i < 4; i++)
            {
                float u = i < 2 ? 0f : 1f, v = i == 1 || i == 2 ? 1f : 0f;
                quad[i].position = new Vector3(Mathf.Lerp(r.xMin, r.xMax, u), Mathf.Lerp(r.yMin, r.yMax, v));
                quad[i].color = color;
                quad[i].uv0 = new Vector2(u, v);
            }
            vh.AddUIVertexQuad(quad);
        }
    }

    public class MaskableGraphic : Graphic
    {
        [Serializable] public class CullStateChangedEvent : UnityEvent<bool> { }
        public CullStateChangedEvent onCullStateChanged = new CullStateChangedEvent();
    }

    public class Image : MaskableGraphic { }

    public class RawImage : MaskableGraphic
    {
        /// <summary>
        /// Setting uvRect or texture marks nothing dirty, and the inherited default quad ignores
        /// both, unlike Unity's RawImage, which draws the texture's uvRect.
        /// </summary>
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public Texture texture { get; set; }
    }

    /// <summary>Text laid out by TextGenerator from the font's glyphs.</summary>
    public class Text : MaskableGraphic
    {
        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] Font m_Font;
        protected bool m_DisableFontTextureRebuiltCallback;
        TextGenerator m_TextCache, m_TextCacheForLayout;

        public Font font { get { return m_Font; } set { m_Font = value; SetAllDirty(); } }
        public virtual string text
        {
            get { return m_Text; }
            set
            {
                if ((value ?? "") == m_Text) return;
                m_Text = value ?? "";
                SetVerticesDirty();
            }
        }
        /// <summary>
        /// Unlike Unity's Text, these setters only store the value and queue no rebuild; only text
        /// and font do.
        /// </summary>
        public int fontSize { get; set; } = 14;
        public FontStyle fontStyle { get; set; }
        public bool supportRichText { get; set; } = true;
        public TextAnchor alignment { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public VerticalWrapMode verticalOverflow { get; set; }
        public float lineSpacing { get; set; } = 1f;
        /// <summary>No canvas scales the text.</summary>
        public float pixelsPerUnit { get { return 1f; } }
        public TextGenerator cachedTextGenerator { get { return m_TextCache ?? (m_TextCache = new TextGenerator()); } }
        public TextGenerator cachedTextGeneratorForLayout { get { return m_TextCacheForLayout ?? (m_TextCacheForLayout = new TextGenerator()); } }

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            return new TextGenerationSettings
            {
                font = font, fontSize = fontSize, fontStyle = fontStyle, color = color, lineSpacing = lineSpacing,
                richText = supportRichText, textAnchor = alignment, horizontalOverflow = horizontalOverflow,
                verticalOverflow = verticalOverflow, generationExtents = extents, pivot = rectTransform.pivot,
            };
        }

        public static Vector2 GetTextAnchorPivot(TextAnchor anchor)
        {
            int i = (int)anchor;
            return new Vector2(i % 3 * 0.5f, 1f - i / 3 * 0.5f);
        }

        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
            if (font == null) return;
            cachedTextGenerator.Populate(text, GetGenerationSettings(rectTransform.rect.size));
            IList<UIVertex> verts = cachedTextGenerator.verts;
            UIVertex[] quad = new UIVertex[4];
            for (int i = 0; i < verts.Count; i++)
            {
                quad[i & 3] = verts[i];
                quad[i & 3].position /= pixelsPerUnit;
                if ((i & 3) == 3) toFill.AddUIVertexQuad(quad);
            }
        }
    }

    public class Selectable : UIBehaviour { }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        /// <summary>
        /// Nothing here handles pointer clicks, so onClick runs only when invoked directly; Unity's
        /// Button invokes it on a click.
        /// </summary>
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
        }

        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged = new DropdownEvent();
        public List<OptionData> options { get; set; } = new List<OptionData>();
        /// <summary>
        /// Empty here; Unity's RefreshShownValue updates the caption from the selected option.
        /// </summary>
        public void RefreshShownValue() { }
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

    public class InputField : Selectable
    {
        public delegate char OnValidateInput(string text, int charIndex, char addedChar);
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        public SubmitEvent onEndEdit = new SubmitEvent();
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public OnValidateInput onValidateInput;
    }

    public class Scrollbar : Selectable
    {
        [Serializable] public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged = new SliderEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged = new ToggleEvent();
    }

    /// <summary>A scroll view: the content's place in the viewport, 0 at the left or bottom end, 1 at the right or top.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        public RectTransform content;
        public RectTransform viewport;
        /// <summary>
        /// Nothing in this stub invokes onValueChanged; Unity's ScrollRect invokes it when the
        /// content's normalized position changes.
        /// </summary>
        public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        public Vector2 normalizedPosition
        {
            get { return new Vector2(GetNormalized(0), GetNormalized(1)); }
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }

        RectTransform viewRect { get { return viewport != null ? viewport : (RectTransform)transform; } }

        /// <summary>The content's low edge and size along an axis, in the viewport's space, and the hidden length.</summary>
        void Measure(int axis, out float viewMin, out float contentMin, out float hidden)
        {
            Vector3[] corners = new Vector3[4];
            content.GetWorldCorners(corners);
            float lo = float.MaxValue, hi = float.MinValue;
            foreach (Vector3 c in corners)
            {
                float v = viewRect.InverseTransformPoint(c)[axis];
                lo = Mathf.Min(lo, v);
                hi = Mathf.Max(hi, v);
            }
            Rect view = viewRect.rect;
            viewMin = axis == 0 ? view.xMin : view.yMin;
            contentMin = lo;
            hidden = hi - lo - (axis == 0 ? view.width : view.height);
        }

        float GetNormalized(int axis)
        {
            float viewMin, contentMin, hidden;
            Measure(axis, out viewMin, out contentMin, out hidden);
            if (hidden <= 0f) return viewMin > contentMin ? 1f : 0f;
            return (viewMin - contentMin) / hidden;
        }

        void SetNormalized(float value, int axis)
        {
            float viewMin, contentMin, hidden;
            Measure(axis, out viewMin, out contentMin, out hidden);
            Vector3 p = content.localPosition;
            p[axis] += viewMin - value * hidden - contentMin;
            content.localPosition = p;
        }
    }
}
