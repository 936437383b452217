/*
 * Builds one mesh of textured quads that spells mText with glyph sprites from a CSSpriteAtlasChar,
 * drawing it through a MeshFilter and MeshRenderer that are added on demand. The property setters
 * only raise isCanFill, so Update rebuilds at most once per frame after any change, and Start
 * builds once on load. Fill first sums glyph widths to place the origin by anchor. It then writes
 * four corners, uvs and colors and six indices per character into static arrays, which are pooled
 * by text length and shared by every label.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CSSpriteMeshAtlasLabel : MonoBehaviour
{
    #region 对象池

    /// <summary>
    /// 是否会回收原来的对象
    /// </summary>
    public static bool isReleaseOther = true;

    protected static int arraySize = 4;

    /// <summary>
    /// Entry n holds arrays for an n-character text: 4n vertices, uvs and colors, and 6n triangle
    /// indices in trianglesList.
    /// </summary>
    protected static List<Vector3[]> vertsList = new List<Vector3[]>();
    protected static List<Vector2[]> uvsList = new List<Vector2[]>();
    protected static List<Color[]> colorsList = new List<Color[]>();
    protected static List<int[]> trianglesList = new List<int[]>();

    private static Vector3[] verts = null;
    private static Vector2[] uvs = null;
    private static Color[] colors = null;
    private static int[] triangles = null;
    private static Vector3[] vertstemp = new Vector3[4];
    private static Vector3[] uvstemp = new Vector3[4];
    private static int[] trianglestemp = new int[] { 0, 1, 2, 2, 1, 3 };

    #endregion

    public Material mat;
    [SerializeField]
    [HideInInspector]
    private CSSpriteAtlasChar spriteAtlas;

    public CSSpriteAtlasChar SpriteAtlas
    {
        get
        {
            return spriteAtlas;
        }
        set
        {
            if (spriteAtlas == value)  
            {
                return;
            }
            spriteAtlas = value;
            // Raising the flag instead of filling here means several changes in one frame cost a
            // single rebuild in Update.
            isCanFill = true;
        }
    }


    [HideInInspector]
    [SerializeField] private string mText = string.Empty;

    public string text
    {
        get
        {
            return mText;
        }
        set
        {
            if (mText == value)
            {
                return;
            }
            mText = value;
            isCanFill = true;
        }
    }

    [HideInInspector]
    [SerializeField] private Color mColor = Color.white;

    public Color Color
    {
        get
        {
            return mColor;
        }
        set
        {
            if (mColor.Equals(value))
            {
                return;
            }
            mColor = value;
            isCanFill = true;
        }
    }

    [HideInInspector]
    [SerializeField]
    [Header("Fill 方向 0:Center 1:Left 2 Right")]
    private int mAnchor = 1;

    public int Anchor
    {
        get
        {
            return mAnchor;
        }
        set
        {
            if (mAnchor == value)
            {
                return;
            }
            mAnchor = value;
            isCanFill = true;
        }
    }

    private bool isCanFill = false;

    [HideInInspector]
    [SerializeField]
    private float spaceX = 0;
    public float SpaceX
    {
        get
        {
            return spaceX;
        }
        set
        {
            if (spaceX == value)
            {
                return;
            }
            spaceX = value;
            isCanFill = true;
        }
    }

    [SerializeField]
    [HideInInspector]
    private MeshFilter mMeshFilter;
    [SerializeField]
    [HideInInspector]
    private MeshRenderer mMeshRenderer;

    /// <summary>
    /// Width measured by the last Fill, made of glyph bounds widths plus SpaceX between glyphs; it
    /// is left unchanged when mat is null or the text is empty.
    /// </summary>
    [HideInInspector]
    public float totalWidth;


    void Start()
    {
        Fill();
    }

    void Update()
    {
        if (isCanFill)
        {
            isCanFill = false;
            Fill();
        }
    }

    public void Fill()
    {
        if (mat == null)
        {
            return;
        }
        if (mMeshFilter == null)
        {
            mMeshFilter = gameObject.AddComponent<MeshFilter>();
        }
        if (mMeshRenderer == null)
        {
            mMeshRenderer = gameObject.AddComponent<MeshRenderer>();
        }

        //text为空就隐藏
        if (string.IsNullOrEmpty(mText))
        {
            mMeshRenderer.enabled = false;
            return;
        }
        else
        {
            if (!mMeshRenderer.enabled)
            {
                mMeshRenderer.enabled = true;
            }
        }

        mMeshRenderer.sharedMaterial = mat;

        // Grows the pool when it lacks a slot for this length or is still below arraySize.
        // Example: with an empty pool and a 3-character text, count = max(4, 3) + 1 = 5, so slots
        // 0 to 4 are added with 0, 4, 8, 12 and 16 vertices. A later 7-character text gives count
        // 8 and adds slots 5 to 7.
        if (vertsList.Count <= arraySize || vertsList.Count <= mText.Length)
        {
            var count = arraySize > mText.Length ? arraySize : mText.Length;
            count += 1;
            for (var i = vertsList.Count; i < count; i++)
            {
                int vertexCount = i * 4;
                vertsList.Add(new Vector3[vertexCount]);
                uvsList.Add(new Vector2[vertexCount]);
                colorsList.Add(new Color[vertexCount]);
                vertexCount = i * 6;
                trianglesList.Add(new int[vertexCount]);
            }
        }

        mat.mainTexture = spriteAtlas.MainTexture;

        // Arrays exactly 4n and 6n long hold one quad slot per character, including characters
        // that are skipped.
        verts = vertsList[mText.Length];
        uvs = uvsList[mText.Length];
        colors = colorsList[mText.Length];
        triangles = trianglesList[mText.Length];
        // Only vertices are zeroed, so a skipped character's four corners all sit at the origin
        // and whatever indices its slot holds draw nothing.
        System.Array.Clear(verts, 0, verts.Length);


        Vector3 fillPos = Vector2.zero;

        totalWidth = 0;

        for (int i = 0; i < mText.Length; i++)
        {
            char code = mText[i];
            var bg = spriteAtlas.GetSpriteChar(code);
            if(bg)
            {
                // Example: glyph widths 10 and 20 with SpaceX 2 give 10 + (20 + 2) = 32. The
                // spacing test uses the character index, so a missing first character still adds
                // spacing before the second.
                totalWidth += bg.bounds.size.x + ((i > 0) ? SpaceX : 0);
            }
        }

        Vector3 origin = Vector3.zero;

        //根据锚点适应坐标原点
        switch (mAnchor)
        {
            case 0:
                origin.x = -totalWidth * 0.5f;
                break;
            case 1:
                origin.x = 0;
                break;
            case 2:
                origin.x = -totalWidth;
                break;
        }
        // Continuing the example with anchor 0, origin.x is -16 and the first quad spans -16 to
        // -6. fillPos then becomes 12, and the second quad spans -4 to 16, so the line is
        // centered.
        for (int i = 0; i < mText.Length; i++)
        {
            char code = mText[i];
            var bg = spriteAtlas.GetSpriteChar(code);
            // A missing character leaves its quad slots empty.
            if (bg == null)
            {
                continue;
            }

            int count;
            int count2;
            count = i * 4;
            count2 = i * 6;

            Vector2[] vertexs = bg.vertices;

            Vector2[] uvs2 = bg.uv;
            // Corners come from the bounding boxes of the sprite's own vertex and uv points, and
            // the advance uses that vertex box, while the measuring pass used bounds width.
            FillVertOrUv(vertstemp, vertexs, out var size);
            FillVertOrUv(uvstemp, uvs2, out var uvSize);

            size.y = 0;
            if (bg != null)
            {
                // Corners are relative to the sprite pivot, so with a centered pivot adding half
                // the width puts the left edge at the pen. Corners at x = -5 and 5 with the pen at
                // 0 land at 0 and 10.
                var center = origin + fillPos + size * 0.5f;
                verts[count] = vertstemp[0] + center;
                verts[count + 1] = vertstemp[1] + center;
                verts[count + 2] = vertstemp[2] + center;
                verts[count + 3] = vertstemp[3] + center;

                fillPos += size;
                fillPos.x += spaceX;

                uvs[count] = uvstemp[0];
                uvs[count + 1] = uvstemp[1];
                uvs[count + 2] = uvstemp[2];
                uvs[count + 3] = uvstemp[3];

                colors[count + 0] = mColor;
                colors[count + 1] = mColor;
                colors[count + 2] = mColor;
                colors[count + 3] = mColor;


                // Two triangles per quad, top-left/top-right/bottom-left and
                // bottom-left/top-right/bottom-right, both clockwise with x right and y up.
                triangles[count2 + 0] = count;
                triangles[count2 + 1] = count + 1;
                triangles[count2 + 2] = count + 2;
                triangles[count2 + 3] = count + 2;
                triangles[count2 + 4] = count + 1;
                triangles[count2 + 5] = count + 3;

            }

        }

        // In play mode .mesh gives this filter its own mesh instance. In the editor sharedMesh is
        // used, because reading .mesh there would instantiate a copy.
        if (Application.isPlaying)
        {
            if (mMeshFilter.mesh == null)
            {
                mMeshFilter.mesh = new Mesh();
                mMeshFilter.mesh.hideFlags = HideFlags.DontSave;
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
                mMeshFilter.sharedMesh.hideFlags = HideFlags.DontSave;
            }
            mMeshFilter.sharedMesh.Clear();
            mMeshFilter.sharedMesh.vertices = verts;
            mMeshFilter.sharedMesh.colors = colors;
            mMeshFilter.sharedMesh.uv = uvs;
            mMeshFilter.sharedMesh.triangles = triangles;
            mMeshFilter.sharedMesh.normals = verts;
        }
    }

    /// <summary>
    /// Writes the axis-aligned bounding box of src into dest as top-left, top-right, bottom-left
    /// and bottom-right corners, and returns its size with z = 0. Example: points (-5,-2), (5,3)
    /// and (0,0) give size (10,5).
    /// </summary>
    void FillVertOrUv(Vector3[] dest, Vector2[] src, out Vector3 size)
    {
        var min = Vector2.positiveInfinity;
        var max = Vector2.negativeInfinity;
        foreach (var item in src)
        {
            if (item.x < min.x)
            {
                min.x = item.x;
            }
            if (item.x > max.x)
            {
                max.x = item.x;
            }
            if (item.y < min.y)
            {
                min.y = item.y;
            }
            if (item.y > max.y)
            {
                max.y = item.y;
            }
        }
        size = max - min;
        dest[0] = new Vector3(min.x, max.y);
        dest[1] = new Vector3(max.x, max.y);
        dest[2] = new Vector3(min.x, min.y);
        dest[3] = new Vector3(max.x, min.y);
    }

    /// <summary>
    /// The generated mesh is DontSave, so it is destroyed here; Destroy is meant for play mode, and
    /// the editor path needs DestroyImmediate.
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
    }
}
