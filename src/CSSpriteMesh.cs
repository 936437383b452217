/*
 * Draws one sprite as a single quad, taken either from an assigned Sprite or by name from an
 * atlas. An anchor and fill amount crop the quad horizontally, which suits bar-style displays.
 * Setters raise a dirty flag and Update calls Fill once; Fill resolves the sprite and material,
 * reduces the sprite to its bounding rectangle and uploads a four-vertex mesh. The vertex, UV and
 * color buffers are static and shared by every instance, and materials chosen by sprite name are
 * shared through a static cache.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class CSSpriteMesh : MonoBehaviour
{
    [HideInInspector, SerializeField] private ESpriteMeshType type = ESpriteMeshType.Sprite;
    [HideInInspector, SerializeField, Header("Fill 方向 0:Center 1:Left 2 Right")]
    private int mAnchor = 1;
    [SerializeField, HideInInspector] private float mFillCount = 1.0f;
    [SerializeField, HideInInspector] private Color mColor = Color.white;

    bool isCanFill = false;

    public Material mat;

    /// <summary>
    /// One material copy per sprite name, shared by every instance that uses that name; nothing
    /// here removes entries.
    /// </summary>
    public static Dictionary<string, Material> SpriteMaterialCache = new Dictionary<string, Material>();

    public ESpriteMeshType Type
    {
        get
        {
            return type;
        }

        set
        {
            if (type == value)
            {
                return;
            }

            // Changing Type alone does not raise the dirty flag, so the new source is used at the
            // next Fill triggered some other way.
            type = value;
        }
    }

    public Sprite Picture
    { 
        set
        {
            if (mPicture == value)
            {
                return;
            }

            mPicture = value;
            // The texture is also pushed to the current material at once, before the rebuild.
            if (mat != null && mPicture != null)
            {
                mat.mainTexture = mPicture.texture;
            }
            isCanFill = true;
        }
        get
        {
            return mPicture;
        }
    }

    public CSSpriteAtlas SpriteAtlas
    {
        set
        {
            if (mSpriteAtlas == value)
            {
                return;
            }

            mSpriteAtlas = value;
            isCanFill = true;
        }
        get
        {
            return mSpriteAtlas;
        }
    }

    public string SpriteName
    {
        set
        {
            if (mSpriteName == value)
            {
                return;
            }

            mSpriteName = value;
            isCanFill = true;
        }
        get
        {
            return mSpriteName;
        }
    }

    /// <summary>
    /// The first request for a name copies whatever mat is at that moment, and later requests
    /// return that copy. Because Fill assigns the result back to mat, a new name copies the
    /// previously cached material.
    /// </summary>
    public Material CreateOrGetMaterialCache(string spriteName)
    {
        Material material;
        if (!SpriteMaterialCache.TryGetValue(spriteName, out material))
        {
            material = new Material(mat);

            SpriteMaterialCache.Add(spriteName, material);
        }

        return material;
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

    public float fillAmount
    {
        set
        {
            // Clamping happens before the comparison, so setting 1.5 while the fill is 1 does
            // nothing.
            value = Mathf.Clamp01(value);

            if (mFillCount == value)
            {
                return;
            }

            mFillCount = value;
            isCanFill = true;
        }
        get
        {
            return mFillCount;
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

    [SerializeField, HideInInspector]
    private Sprite mPicture;
    [HideInInspector, SerializeField]
    private CSSpriteAtlas mSpriteAtlas;
    [HideInInspector, SerializeField]
    private string mSpriteName;

    [SerializeField, HideInInspector]
    private MeshFilter mMeshFilter;

    static private Vector3[] verts = new Vector3[4];
    static private Vector2[] uvs = new Vector2[4];
    static private Vector3[] uvs3 = new Vector3[4];
    static private Color[] colors = new Color[4];
    static private int[] triangles = new int[] {0,1,2,2,1,3};

    /// <summary>
    /// Geometry of the last sprite filled; it is re-read only when the sprite changes.
    /// </summary>
    Vector2[] vs,us;
    ushort[] ts;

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

    void UpdateSpriteData(Sprite sprite)
    {
        vs = sprite.vertices;
        us = sprite.uv;
        ts = sprite.triangles;
    }

    private Sprite lastFillSprite;

    bool _isNewMateral = false;

    [SerializeField,HideInInspector]
    private MeshRenderer mMeshRenderer;

    /// <summary>
    /// This copies mat at most once per instance. However, Fill replaces mat with the cached
    /// material whenever a sprite name is set, so the copy only lasts for unnamed sprites.
    /// </summary>
    public void CreateNewMaterial()
    {
        if (_isNewMateral == false && mat)
        {
            mat = new Material(mat);
            _isNewMateral = true;
        }
    }

    public void Fill()
    {
		if (mat == null)
		{
			return;
		}

        // With a sprite name, every instance using that name renders with the same cached
        // material.
        if (!string.IsNullOrEmpty(mSpriteName))
        {
            mat = this.CreateOrGetMaterialCache(mSpriteName);
        }

        if (mMeshFilter == null)
        {
            mMeshFilter = gameObject.AddComponent<MeshFilter>();
        }

        if (mMeshRenderer == null)
        {
            mMeshRenderer = gameObject.AddComponent<MeshRenderer>();
        }

        // Sprite mode uses the assigned picture, and every other type looks the sprite up in the
        // atlas by name.
        Sprite fillCore = type == ESpriteMeshType.Sprite ? mPicture : mSpriteAtlas.GetSprite(mSpriteName);
        if (fillCore == null)
        {
            mMeshRenderer.enabled = false;
            return;
        }

        if (mMeshRenderer.enabled == false)
        {
            mMeshRenderer.enabled = true;
        }

        if (lastFillSprite != fillCore)
        {
            UpdateSpriteData(fillCore);
            lastFillSprite = fillCore;
        }

        // The texture is set on a material that may be shared through the cache, so instances with
        // the same name share it.
        mMeshRenderer.sharedMaterial = mat;
        mat.mainTexture = fillCore.texture;
        
        // Positions and UVs pass through the same anchor and fill cropping, so the texture is cut
        // in proportion to the quad.
        FillVertOrUv(verts, vs);
        FillVertOrUv(uvs3, us);

        // FillVertOrUv writes Vector3 corners, so the UVs are narrowed into the Vector2 buffer the
        // mesh expects.
        uvs[0] = (Vector2)uvs3[0];
        uvs[1] = (Vector2)uvs3[1];
        uvs[2] = (Vector2)uvs3[2];
        uvs[3] = (Vector2)uvs3[3];

        colors[0] = Color;
        colors[1] = Color;
        colors[2] = Color;
        colors[3] = Color;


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

    /// <summary>
    /// Bounds the sprite's points and writes a rectangle whose width is scaled by mFillCount from
    /// the anchor side. For example, with anchor 1, fill 0.5 and x from -1 to 1, the quad spans -1
    /// to 0, while UVs from 0.2 to 0.6 become 0.2 to 0.4.
    /// </summary>
    void FillVertOrUv(Vector3[] dest, Vector2[] src)
    {
        Vector2 min = Vector2.positiveInfinity;
        Vector2 max = Vector2.negativeInfinity;
        Vector2 size = Vector2.zero;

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

            if (v.y > max.y)
            {
                max.y = v.y;
            }
        }
        size = max - min;

        Vector2 cur = Vector2.zero;
        // An anchor value outside 0 to 2 leaves dest holding whatever the previous call wrote.
        switch (mAnchor)
        {
            case 0:
                {
                    // This shrinks the quad about the rectangle's center; for example, a width of
                    // 2 centered at 0 with fill 0.5 spans -0.5 to 0.5.
                    cur = size * mFillCount * 0.5f;
                    var cen = (max + min) * 0.5f;
                    dest[0] = new Vector3(-cur.x + cen.x,max.y,0);
                    dest[1] = new Vector3(cur.x + cen.x,max.y,0);
                    dest[2] = new Vector3(-cur.x + cen.x,min.y,0);
                    dest[3] = new Vector3(cur.x + cen.x, min.y,0);
                    break;
                }
            case 1:
                {
                    cur = size * mFillCount;
                    dest[0] = new Vector3(min.x, max.y, 0);
                    dest[1] = new Vector3(min.x + cur.x, max.y, 0);
                    dest[2] = new Vector3(min.x, min.y, 0);
                    dest[3] = new Vector3(min.x + cur.x, min.y, 0);
                    break;
                }
            case 2:
                {
                    // The right edge stays fixed and the left edge moves inward as the fill drops.
                    cur = size * mFillCount;
                    dest[0] = new Vector3(max.x - cur.x, max.y, 0);
                    dest[1] = new Vector3(max.x , max.y, 0);
                    dest[2] = new Vector3(max.x - cur.x, min.y, 0);
                    dest[3] = new Vector3(max.x, min.y, 0);
                    break;
                }
        }
    }

    /// <summary>
    /// Frees the mesh that Fill created, using DestroyImmediate in the editor, where deferred
    /// Destroy is not allowed.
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
