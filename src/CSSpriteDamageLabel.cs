/*
 * Builds a text mesh in which each character becomes one quad cut from a glyph in a sprite atlas,
 * and animates it as a floating number that fades, scales and rises before its game object is
 * handed back to a pool. Property setters only raise a dirty flag, and Update calls Fill on the
 * next frame, so several changes in one frame cost one rebuild. StartPlay picks a style entry and
 * records the start time and offset, and Update then samples that style's curves each frame until
 * its duration passes. The vertex, UV, color and index buffers are static, pooled by text length
 * and shared by every label, and each Fill assigns them to its own mesh.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// damage 专用 控件
[ExecuteInEditMode]
public class CSSpriteDamageLabel : MonoBehaviour
{
    [HideInInspector]
    [SerializeField] private string mHeadText = string.Empty; 
    [HideInInspector]
    [SerializeField] private string mText = string.Empty;
    [HideInInspector]
    [SerializeField] private Color mColor = Color.white;
    [HideInInspector]
    [SerializeField, Header("Fill 方向 0:Center 1:Left 2 Right")]
    private int mAnchor = 1;

    /// <summary>
    /// On its first run with text, Fill replaces this with a private copy bound to the renderer, so
    /// the alpha that Update writes reaches only this label.
    /// </summary>
    public Material mat;

    /// <summary>
    /// Dirty flag raised by every setter that changes a value and by StartPlay; Update clears it
    /// and rebuilds the mesh.
    /// </summary>
    private bool isCanFill = false;

    public string headText
    {
        set 
        {
            // An equal value returns early, so assigning the same string every frame causes no
            // rebuild.
            if (mHeadText == value)
            {
                return;
            }

            mHeadText = value;
            isCanFill = true;
        }
        get 
        {
            return mHeadText;
        }
    }

    public CSDamageStyleConfig style;

    [HideInInspector,SerializeField]
    private int mType = 0;
    [HideInInspector, SerializeField]
    private float spaceX = 0;

    public int type
    {
        set
        {
            if (mType == value)
            {
                return;
            }

            mType = value;
            isCanFill = true;
        }
        get 
        {
            return mType;
        }
    }

    public string text
    {
        set
        {
            if (mText == value)
            {
                return;
            }

            mText = value;
            isCanFill = true;
        }
        get
        {
            return mText;
        }
    }

    public Color Color
    {
        set
        {
            if (mColor.Equals(value))
            {
                return;
            }

            mColor = value;
            isCanFill = true;
        }
        get
        {
            return mColor;
        }
    }

    public int Anchor
    {
        set
        {

            if (mAnchor == value)
            {
                return;
            }

            mAnchor = value;
            isCanFill = true;
        }
        get 
        {
            return mAnchor;
        }
    }

    public float SpaceX
    {
        set {
            if (spaceX == value)
            {
                return;
            }

            spaceX = value;
            isCanFill = true;
        }
        get
        {
            return spaceX;
        }
    }

    [SerializeField, HideInInspector]
    private MeshFilter mMeshFilter;

    [SerializeField,HideInInspector]
    private MeshRenderer mMeshRenderer;

    public static bool isReleaseOther = true;

    /// <summary>
    /// Smallest pool size: the buffer pool always grows past this index, so texts of up to four
    /// characters find their buffers ready after the first Fill.
    /// </summary>
    protected static int arraySize = 4;
    /// <summary>
    /// Entry n holds the buffers for an n-character text: n*4 vertices, UVs and colors and n*6
    /// triangle indices. Indexing by text length gives each mesh arrays of exactly the right size
    /// without allocating.
    /// </summary>
    protected static List<Vector3[]> vertsList = new List<Vector3[]>();
    protected static List<Vector2[]> uvsList = new List<Vector2[]>();
    protected static List<Color[]> colorsList = new List<Color[]>();
    protected static List<int[]> trianglesList = new List<int[]>();

    /// <summary>
    /// Cached once so that Update sets the alpha without a string lookup each frame.
    /// </summary>
    private static int mainRgbaId = Shader.PropertyToID("_MainTexRGBA");

    void Start()
    {
        Fill();
    }

    [HideInInspector]
    public float totalWidth;

    float m_fStartTime;
    bool playing;
    bool stop;

    CSDamageStyle curStyle;

    bool _inited = false;
    /// <summary>
    /// Multiplier applied on top of the style's scale curve.
    /// </summary>
    float _scaleRatio = 1f;
    private Vector3 selfOffset;
	
	/// <summary>
	/// A stype past the end of style.styles plays nothing.
	/// </summary>
	public void StartPlay(int stype, string text, Vector3 offset, float scaleRatio)
    {
        // StartPlay writes mType and mText directly rather than through the setters, then raises
        // the dirty flag itself so the next Update rebuilds.
        if (style == null || style.styles.Length <= stype)
        {
            return;
        }
        this.mType = stype;
        this.selfOffset = offset;
        this.mText = text;
        m_fStartTime = Time.time;
        _scaleRatio = scaleRatio;
        playing = true;
        stop = false;
        curStyle = style.styles[type];
        isCanFill = true;
    }

    void Update()
    {
        if (isCanFill)
        {
            isCanFill = false;

            Fill();
        }

        // stop is set by the duration check of an earlier frame, so the label shows its last
        // animated frame once before recycling. Clearing mText makes a later text assignment count
        // as a change even if it repeats the old string.
        if (stop)
        {
			playing = false;

			Framework.ResourceManager.Recycle(this.gameObject);
            mText = null;

            return;
        }

        if (playing && curStyle != null)
        {
            // Curves are evaluated in seconds since StartPlay. For example, with OffsetX 50,
            // OffsetY 20 and moveY 30, the position becomes (0.5, 0.5, 0) plus selfOffset, because
            // style offsets are scaled by 0.01.
            float timer = Time.time - m_fStartTime;
            float alpha = curStyle.AlphaCurve.Evaluate(timer);
            float scale = curStyle.ScaleCurve.Evaluate(timer) * _scaleRatio;
            float moveY = curStyle.MoveCurve.Evaluate(timer);

            mat.SetColor(mainRgbaId, new Color(1f, 1f, 1f, alpha));
            // Uniform scale is curve value times ratio times InitScale; for example, 1.2 × 0.5 × 2
            // gives 1.2 on every axis.
            this.transform.localScale = new Vector3(scale * curStyle.InitScale, scale * curStyle.InitScale, scale * curStyle.InitScale);
            this.transform.localPosition = new Vector3(curStyle.OffsetX * 0.01f, (curStyle.OffsetY + moveY) * 0.01f, 0) + selfOffset;

            if (timer > curStyle.DurationTime)
            {
                stop = true; 
            }
        }
    }

    /// <summary>
    /// Rebuilds the whole mesh from mText: it ensures components and buffers, measures the text for
    /// the anchor, writes one quad per glyph and uploads the result.
    /// </summary>
    public void Fill()
    {
		if (mat == null)
		{
			return;
		}

        CSSpriteAtlas spriteAtlas = null;

        // A type outside the style table leaves the existing mesh as it is.
        if (style == null || style.styles.Length <= type)
        {
            return;
        }

        spriteAtlas = style.styles[type].atlas;

        if (mMeshFilter == null)
        {
            mMeshFilter = gameObject.AddComponent<MeshFilter>();
        }

        if (mMeshRenderer == null)
        {
            mMeshRenderer = gameObject.AddComponent<MeshRenderer>();
        }

        // Empty or null text hides the renderer instead of building a zero-quad mesh; components
        // are created before this check so they exist either way.
        if (string.IsNullOrEmpty(mText))
        {
            mMeshRenderer.enabled = false;
            return;
        }

        if (mMeshRenderer.enabled == false)
        {
            mMeshRenderer.enabled = true;
        }

        if (!_inited)
        {
            // The _inited guard makes the material copy happen only once per label.
            mat = mMeshRenderer.sharedMaterial = new Material(mat);
            _inited = true;
        }

        // The pool grows to cover both arraySize and the current length. For example, on the first
        // call with text "12", the count is 0, the target is max(4, 2) + 1 = 5, and entries 0 to 4
        // are added. Later, with "12345", the count 5 is at most 5, so the target is 6 and entry 5
        // (20 vertices, 30 indices) is added.
        if (vertsList.Count <= arraySize || vertsList.Count <= mText.Length)
        {
            int targetCount = arraySize > mText.Length ? arraySize : mText.Length;
            targetCount += 1;

            for (int i = vertsList.Count; i < targetCount; i++)
            {
                int vertexCnt = i * 4;
                vertsList.Add(new Vector3[vertexCnt]);
                uvsList.Add(new Vector2[vertexCnt]);
                colorsList.Add(new Color[vertexCnt]);
                vertexCnt = i * 6;
                trianglesList.Add(new int[vertexCnt]);
            }
        }

        mat.mainTexture = spriteAtlas.MainTexture;
        // These arrays are shared by all labels, so their contents only hold until the next Fill
        // of any label.
        verts = vertsList[mText.Length];
        uvs = uvsList[mText.Length];
        colors = colorsList[mText.Length];
        triangles = trianglesList[mText.Length];
        // Zeroing the vertices makes every skipped glyph's quad collapse to the origin.
        System.Array.Clear(verts, 0, verts.Length);

        Vector3 cur = Vector2.zero;

        // The width is the sum of the glyph widths plus SpaceX before each found glyph after index
        // 0. For "12" with widths 0.3 and 0.4 and SpaceX 0.05, the total is 0.75, so center
        // anchoring shifts the text by -0.375.
        totalWidth = 0;
        for (int i = 0; i < this.mText.Length; ++i)
        {
            char c = this.mText[i];
            Sprite sp = spriteAtlas.GetSpriteChar(c);

            if (sp)
            {
                totalWidth += sp.bounds.size.x + (i > 0 ? SpaceX : 0);
            }
        }

        Vector3 revise = Vector3.zero;
        switch (mAnchor)
        {
        case 0:
            revise.x = -totalWidth * 0.5f;
            break;
        case 1:
            revise.x = 0;
            break;
        case 2:
            revise.x = -totalWidth;
            break;
        }

        for (int i = 0; i < this.mText.Length; ++i)
        {
            char c = this.mText[i];
            Sprite sp = spriteAtlas.GetSpriteChar(c);
            if (sp == null)
            {
                // A missing glyph leaves its quad empty, and the cursor does not advance.
                continue;
            }
            int vertex = i * 4;
            int indice = i * 6;

            Vector2[] v = sp.vertices;
            Vector2[] u = sp.uv;

            Vector3 size;
            // This gives the glyph's bounding-box corners in sprite space. size.y is then zeroed
            // so that the cursor advances only along x.
            FillVertOrUv(vertstemp, v, out size);

            Vector3 size1;
            FillVertOrUv(uvstemp, u, out size1);

            size.y = 0;

            if (sp != null)
            {
                // Offsetting the sprite-space corners by half the width places the glyph after the
                // cursor. For example, with the cursor at 0.3 and a width of 0.4, cen.x is 0.5, so
                // a glyph with a centered pivot spans 0.3 to 0.7.
                Vector3 cen = revise + cur + size * 0.5f;

                verts[vertex] = vertstemp[0] + cen;
                verts[vertex + 1] = vertstemp[1] + cen;
                verts[vertex + 2] = vertstemp[2] + cen;
                verts[vertex + 3] = vertstemp[3] + cen;

                cur += size;
                cur.x += spaceX;

                uvs[vertex] = uvstemp[0];
                uvs[vertex + 1] = uvstemp[1];
                uvs[vertex + 2] = uvstemp[2];
                uvs[vertex + 3] = uvstemp[3];

                colors[vertex] = mColor;
                colors[vertex + 1] = mColor;
                colors[vertex + 2] = mColor;
                colors[vertex + 3] = mColor;

                // Two triangles, (0,1,2) and (2,1,3), over the corner order top-left, top-right,
                // bottom-left, bottom-right that FillVertOrUv writes.
                triangles[indice] = vertex;
                triangles[indice + 1] = vertex + 1;
                triangles[indice + 2] = vertex + 2;
                triangles[indice + 3] = vertex + 2;
                triangles[indice + 4] = vertex + 1;
                triangles[indice + 5] = vertex + 3;
            }
        }

        // In play mode the per-instance mesh is used. In edit mode sharedMesh is used, because
        // reading MeshFilter.mesh outside play mode makes instances that Unity reports as leaked.
        if (Application.isPlaying)
        {
            if (mMeshFilter.mesh == null)
            {
                mMeshFilter.mesh = new Mesh();
                mMeshFilter.mesh.hideFlags = HideFlags.HideAndDontSave;
            }
            mMeshFilter.mesh.Clear();
            mMeshFilter.mesh.vertices = verts;
            mMeshFilter.mesh.colors = colors;
            mMeshFilter.mesh.uv = uvs;
            mMeshFilter.mesh.triangles = triangles;
            mMeshFilter.mesh.normals = verts;
        }
        else
        {
            if (mMeshFilter.sharedMesh == null)
            {
                mMeshFilter.sharedMesh = new Mesh();
                mMeshFilter.sharedMesh.hideFlags = HideFlags.HideAndDontSave;
            }

            mMeshFilter.sharedMesh.Clear();
            mMeshFilter.sharedMesh.vertices = verts;
            mMeshFilter.sharedMesh.colors = colors;
            mMeshFilter.sharedMesh.uv = uvs;
            mMeshFilter.sharedMesh.triangles = triangles;
            mMeshFilter.sharedMesh.normals = verts;
        }
    }

    static private Vector3[] verts = null;
    static private Vector2[] uvs = null;
    static private Color[] colors = null;
    static private int[] triangles = null;
    static private Vector3[] vertstemp = new Vector3[4] ;
    static private Vector3[] uvstemp = new Vector3[4] ;
    static private int[] trianglestemp = new int[] {0,1,2,2,1,3};

    /// <summary>
    /// Reduces any sprite outline to its axis-aligned bounding rectangle and writes the corners as
    /// top-left, top-right, bottom-left, bottom-right. It is used for both positions and UVs, so
    /// the quad samples the sprite's full UV rectangle.
    /// </summary>
    void FillVertOrUv(Vector3[] dest,Vector2[] src,out Vector3 size)
    {
        Vector2 min = Vector2.positiveInfinity;
        Vector2 max = Vector2.negativeInfinity;

        foreach (var v in src)
        {
            if (v.x < min.x)
            {
                min.x = v.x;
            }

            if (v.x > max.x)
            {
                max.x = v.x;
            }

            if (v.y < min.y)
            {
                min.y = v.y;
            }

            if (v.y > max. y)
            {
                max.y = v.y;
            }
        }

        size = max - min;

        dest[0] = new Vector3(min.x,max.y);
        dest[1] = new Vector3(max.x,max.y) ;
        dest[2] = new Vector3(min.x,min.y);
        dest[3] =new Vector3(max.x,min.y);
    }

    /// <summary>
    /// Frees the mesh that Fill created. Destroy is deferred and is only allowed in play mode, so
    /// the editor path uses DestroyImmediate.
    /// </summary>
    void OnDestroy()
    {
        if (mMeshFilter != null && mMeshFilter.sharedMesh != null)
        {
            if (Application.isPlaying)
            {
                Destroy(mMeshFilter.sharedMesh);
            }
            else
            {
                DestroyImmediate(mMeshFilter.sharedMesh);
            }
        }

        if (mMeshRenderer)
        {
            var material = mMeshRenderer.sharedMaterial;
            if (material)
            {
            }
        }
    }
}
