/*
 * Draws a single line of text as a mesh built from a Unity font's glyphs, with an optional outline
 * in its own color. Property setters store values and mark a pending refill; Fill measures glyphs
 * when the text changed, writes quads into buffers shared by every instance, and loads them into
 * the mesh. Text of up to 15 characters gets its outline as four shifted copies inside the same
 * mesh. Longer text gets four child objects of this same component, flagged as outline copies,
 * which reuse the parent's glyph list and width. A font texture rebuild makes the label re-measure
 * and refill itself.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Framework;

[ExecuteInEditMode]
public class CSOutlineLabel : MonoBehaviour
{
    public Font font;

    /// <summary>
    /// Setters that change the look set this instead of rebuilding at once; Fill clears it, and
    /// IsApplyFill exposes it read-only.
    /// </summary>
    protected bool mIsApplyFill = false;
    public bool IsApplyFill { get { return mIsApplyFill; } }
    /// <summary>
    /// As the header says, 1 starts the text at the origin, 2 ends it there, and any other value
    /// centers it on the origin.
    /// </summary>
    [Header("0:居中 1:左对齐 2:右对齐")]
    public int anchor = 0;
    Material mCustomMaterial = null;
    /// <summary>
    /// Any assignment, even of the same material, marks a refill; Fill then gives this material the
    /// font's texture and uses it in place of the shared per-font copy.
    /// </summary>
    public Material CustomMaterial
    {
        get
        {
            return mCustomMaterial;
        }
        set
        {
            mCustomMaterial = value;
            mIsApplyFill = true;
        }
    }
    /// <summary>
    /// A size of 0 means the font's own default size, so every glyph call picks the overload
    /// without a size.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    public int mfontSize = 0;
    public int fontSize
    {
        get { return mfontSize; }
        set
        {
            if (mfontSize == value) return;
            mfontSize = value;
            // Text already set needs its glyphs at the new size in the font texture.
            if (!string.IsNullOrEmpty(mText))
            {
                if (mfontSize == 0)
                    font.RequestCharactersInTexture(mText);
                else
                    font.RequestCharactersInTexture(mText, mfontSize);
            }
            // Glyph widths depend on size, so the next Fill must re-measure.
            mTextChange = true;
            mIsApplyFill = true;
        }
    }
    [SerializeField]
    [HideInInspector]
    public float mSpaceX = 0;
    /// <summary>
    /// The extra gap is added between characters, not after the last one, and it widens halfWidth,
    /// so a change forces a re-measure.
    /// </summary>
    public float SpaceX
    {
        get { return mSpaceX; }
        set
        {
            if (mSpaceX == value) return;
            mSpaceX = value;
            mTextChange = true;
            mIsApplyFill = true;
        }
    }

    Transform mCaheTransform;
    public Transform CaheTransform
    {
        get
        {
            if (mCaheTransform == null)
                mCaheTransform = transform;
            return mCaheTransform;
        }
    }

    [SerializeField]
    [HideInInspector]
    public bool mIsoutLine = false;
    public bool IsoutLine
    {
        get { return mIsoutLine; }
        set
        {
            if (mIsoutLine == value) return;
            mIsoutLine = value;
            mIsApplyFill = true;
        }
    }

    /// <summary>
    /// Marks this instance as an outline copy owned by another label: it skips font rebuild
    /// registration and glyph measuring, takes its glyphs from SetData, and its text setter fills
    /// at once. Unlike the other setters, this one marks no refill.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    public bool mIsoutLineGO = false;
    public bool IsoutLineGO
    {
        get { return mIsoutLineGO; }
        set
        {
            mIsoutLineGO = value;
        }
    }

    /// <summary>
    /// When above 0, characters from this index on use mColor2 instead of color; 0 paints all of
    /// them in color. With "HP100" and 2, "HP" keeps color and "100" gets mColor2.
    /// </summary>
    public int rightIndex = 0;
    [SerializeField]
    [HideInInspector]
    public Vector2 mOutlineDelta = Vector2.zero;
    /// <summary>
    /// Shift of the outline: copies inside the mesh use the full value, child outline objects use
    /// half of it.
    /// </summary>
    public Vector2 OutlineDelta
    {
        get { return mOutlineDelta; }
        set
        {
            if (mOutlineDelta.Equals(value)) return;
            mOutlineDelta = value;
            mIsApplyFill = true;
        }
    }

    [SerializeField]
    [HideInInspector]
    public Color mOutColor = Color.white;
    public Color OutColor
    {
        get { return mOutColor; }
        set
        {
            if (mOutColor.Equals(value)) return;
            mOutColor = value;
            mIsApplyFill = true;
        }
    }

    [SerializeField]
    [HideInInspector]
    public Color mColor = Color.white;
    public Color color
    {
        get { return mColor; }
        set
        {
            if (mColor.Equals(value)) return;
            mColor = value;
            mIsApplyFill = true;
        }
    }

    public Color mColor2 = Color.white;
    /// <summary>
    /// Marks a refill even when neither value changed.
    /// </summary>
    public void SetRightColor(int rightIndex, Color color)
    {
        this.rightIndex = rightIndex;
        this.mColor2 = color;
        mIsApplyFill = true;
    }


    /// <summary>
    /// Child outline labels, used only for text over 15 characters; UpdateOutLine creates them and
    /// Fill hides them when shorter text comes back.
    /// </summary>
    CSOutlineLabel[] mOutLineLabels;


    /// <summary>
    /// One material copy per font, shared by every label using that font; it is kept with the font
    /// material it came from, so a swapped font material gets a fresh copy.
    /// </summary>
    static Dictionary<Font, FontMatInfo> fontOriginMat = new Dictionary<Font, FontMatInfo>();


    /// <summary>
    /// Glyph data of mText in order; Fill builds it for a main label, and SetData hands the same
    /// list object to its outline children.
    /// </summary>
    CSBetterList<CharacterInfo> infoList;

    /// <summary>
    /// Half the text width: the sum of advances plus SpaceX between characters, halved.
    /// </summary>
    public float halfWidth = 0;
    public float HalfWidth
    {
        get { return halfWidth; }
        set { halfWidth = value; }
    }

    /// <summary>
    /// Set when text, size or spacing changes; tells Fill to re-measure the glyphs.
    /// </summary>
    bool mTextChange = false;
    [SerializeField]
    [HideInInspector]
    protected string mText = string.Empty;

    public string text
    {
        get { return mText; }
        set
        {
            if (mText == value)
            {
                return;
            }
            mText = value;

            // Glyphs must be in the font texture before Fill reads their info.
            RegForRebuild();
            if (mfontSize == 0)
                font.RequestCharactersInTexture(mText);
            else
                font.RequestCharactersInTexture(mText, mfontSize);

            mTextChange = true;

            // A main label leaves a pending refill; an outline copy fills at once, which is how
            // SetData from the parent rebuilds it.
            if (!mIsoutLineGO)
                mIsApplyFill = true;
            else
                Fill();

        }
    }

    /// <summary>
    /// Like the text setter but always fills at once and does not register for rebuilds itself;
    /// Fill registers anyway once Awake has run.
    /// </summary>
    public void ForceText(string value)
    {
        if (mText == value)
        {
            return;
        }

        mText = value;

        if (mfontSize == 0)
            font.RequestCharactersInTexture(mText);
        else
            font.RequestCharactersInTexture(mText, mfontSize);

        mTextChange = true;

        Fill();
    }

    /// <summary>
    /// Fill does nothing until this runs.
    /// </summary>
    protected virtual void Awake()
    {
        mIsInit = true;
    }

    /// <summary>
    /// Registers at most once per instance, and only for main labels that have a font; outline
    /// copies are refreshed through their parent.
    /// </summary>
    protected void RegForRebuild()
    {
        if (mIsRegForRebuild) return;

        if (!IsoutLineGO && font != null)
        {
            mIsRegForRebuild = true;
            CSLabel.RegFontRebuild(OnFontTextureChanged);
        }
    }
    /// <summary>
    /// Unregisters under the same condition as registration.
    /// </summary>
    protected void OnDestroy()
    {
        if (!IsoutLineGO && font != null)
        {
            CSLabel.UnRegFontRebuild(OnFontTextureChanged);

        }
    }

    /// <summary>
    /// Runs for every registered label when a font texture rebuilds and returns early for other
    /// fonts. Glyph UVs may have moved, so it sets the text to a different value and back: the
    /// setter ignores equal text, and each change re-requests the glyphs and forces a re-measure.
    /// </summary>
    protected void OnFontTextureChanged(Font font)
    {
        if (this.font != font) return;

        // Unity's overloaded == reports a destroyed component as null; such a label drops its
        // callback.
        if (this == null)
        {
            CSLabel.UnRegFontRebuild(OnFontTextureChanged);
            return;
        }

        var fstr = text;
        text = "...";
        // The fill happens right here, so the refill mark left by the setter is dropped.
        mIsApplyFill = false;
        Fill();

        text = fstr;
        mIsApplyFill = false;
        Fill();
    }
    /// <summary>
    /// originMat is the font material that useMat was copied from.
    /// </summary>
    public class FontMatInfo
    {
        public Material originMat;
        public Material useMat;
    }

    /// <summary>
    /// Vertex, UV, color and index buffers shared by all labels, one per array length and reused on
    /// every Fill; the static fields hold those picked by the latest Fill. Mesh setters copy the
    /// arrays, so reuse does not disturb meshes already built.
    /// </summary>
    static Dictionary<int, Vector3[]> vertsDic = new Dictionary<int, Vector3[]>();
    static Dictionary<int, Vector2[]> uvsDic = new Dictionary<int, Vector2[]>();
    static Dictionary<int, Color[]> colorsDic = new Dictionary<int, Color[]>();
    static Dictionary<int, int[]> trianglesDic = new Dictionary<int, int[]>();
    static Vector3[] verts = null;
    static Vector2[] uvs = null;
    static Color[] colors = null;
    static int[] triangles = null;
    [SerializeField]
    [HideInInspector]
    private MeshFilter mMeshFilter;
    [SerializeField]
    [HideInInspector]
    private MeshRenderer mMeshRenderer;
    private bool mIsInit = false;
    private bool mIsRegForRebuild = false;

    /// <summary>
    /// Rebuilds the mesh now, whatever the pending flag says. It returns early before Awake or
    /// without a font, and with empty text it only hides the renderer. A main label also manages
    /// its outline children at the end.
    /// </summary>
    public void Fill()
    {
        if (!mIsInit) return;
        RegForRebuild();

        if (font == null)
        {
            return;
        }
        mIsApplyFill = false;

        if (mMeshFilter == null)
        {
            mMeshFilter = gameObject.AddComponent<MeshFilter>();
        }
        if (mMeshRenderer == null)
        {
            mMeshRenderer = gameObject.AddComponent<MeshRenderer>();
        }

        if (string.IsNullOrEmpty(mText))
        {
            mMeshRenderer.enabled = false;
            return;
        }
        else
        {
            mMeshRenderer.enabled = true;
        }

        FontMatInfo matInfo;
        // A copy is made per font and remade when font.material no longer matches the recorded
        // original; the old copy is destroyed first, and the new one's shader is swapped to
        // Unlit/Text.
        if (!fontOriginMat.TryGetValue(font, out matInfo) || matInfo.originMat != font.material)
        {
            if (matInfo == null)
            {
                matInfo = new FontMatInfo();
                fontOriginMat.Add(font, matInfo);
            }
            matInfo.originMat = font.material;
            if (matInfo.useMat)
                DestroyImmediate(matInfo.useMat);
            matInfo.useMat = new Material(font.material);
            matInfo.useMat.hideFlags = HideFlags.DontSave;
            matInfo.useMat.shader = ShaderEx.Find("Unlit/Text");
        }



        if (mCustomMaterial != null)
        {
            // The custom material borrows the font texture on every fill.
            mCustomMaterial.mainTexture = font.material.mainTexture;
            mMeshRenderer.sharedMaterial = mCustomMaterial;
        }
        else
        {
            mMeshRenderer.sharedMaterial = matInfo.useMat;
        }

        if (mText == null) return;
        int strLen = mText.Length;

        // With outline on and up to 15 characters, the mesh holds five pieces: four shifted
        // outline copies and the main text. Longer text, or outline off, uses one piece.
        bool IsExcursion = mText.Length > 15;
        int pieceLen = IsExcursion == true || IsoutLine == false ? 1 : 5;

        // Four vertices and six indices per character per piece: "Hi" with five pieces needs 2*5*4
        // = 40 vertices and 60 indices. Buffers match these counts exactly because the whole array
        // goes into the mesh.
        int vcolLen = 4 * strLen * pieceLen;
        if (!vertsDic.TryGetValue(vcolLen, out verts))
        {
            verts = new Vector3[vcolLen];
            vertsDic.Add(vcolLen, verts);
        }
        if (!uvsDic.TryGetValue(vcolLen, out uvs))
        {
            uvs = new Vector2[vcolLen];
            uvsDic.Add(vcolLen, uvs);
        }
        if (!colorsDic.TryGetValue(vcolLen, out colors))
        {
            colors = new Color[vcolLen];
            colorsDic.Add(vcolLen, colors);
        }

        vcolLen = 6 * strLen * pieceLen;
        if (!trianglesDic.TryGetValue(vcolLen, out triangles))
        {
            triangles = new int[vcolLen];
            trianglesDic.Add(vcolLen, triangles);
        }

        // Only main labels measure, and only after a text, size or spacing change; outline copies
        // reuse the list from SetData.
        if (!IsoutLineGO && mTextChange)
        {
            if (infoList == null)
                infoList = new CSBetterList<CharacterInfo>();
            infoList.Clear();


            halfWidth = 0;

            for (int i = 0; i < strLen; i++)
            {
                char c = mText[i];
                CharacterInfo ch;
                if (mfontSize == 0)
                    font.GetCharacterInfo(c, out ch);
                else
                    font.GetCharacterInfo(c, out ch, mfontSize);

                infoList.Add(ch);

                // Advances 10 and 12 with SpaceX 2 give 10 + 2 + 12 = 24, so halfWidth becomes 12.
                halfWidth += ch.advance + (i != strLen - 1 ? mSpaceX : 0);
            }



            halfWidth *= 0.5f;
            mTextChange = false;
        }
        // An outline copy that never got SetData has no glyphs to draw.
        if (infoList == null)
            return;



        float xOffset = 0;

        Vector2[] excursion = GetExcursion(Vector2.zero, OutlineDelta);

        float halfWidthOffset = 0;

        // Centered text shifts every x left by half the width; anchor 1 shifts nothing; anchor 2
        // shifts by the full width, so the text ends at the origin.
        halfWidthOffset = halfWidth;
        if (anchor == 1)
        {
            halfWidthOffset = 0;
        }
        else if (anchor == 2)
        {
            halfWidthOffset = halfWidth * 2;
        }

        for (int pieceIndex = 0; pieceIndex < pieceLen; pieceIndex++)
        {
            xOffset = 0;
            // Five pieces take the excursion offsets. A single piece sits at OutlineDelta for an
            // outline copy (zero from UpdateOutLine), otherwise at the origin.
            Vector2 newVec2 = pieceLen == 1 ? IsoutLineGO == true ? OutlineDelta : Vector2.zero : excursion[pieceIndex];

            for (int strIndex = 0; strIndex < strLen; strIndex++)
            {
                if (strIndex >= infoList.Count)
                    break;

                CharacterInfo info = infoList[strIndex];



                float vertsX = xOffset - halfWidthOffset + newVec2.x;
                float vertsY = newVec2.y;

                // Piece p's quads start at 4*strLen*p, so each piece holds a full copy of the
                // string.
                var beginIndex = 4 * strLen * pieceIndex + strIndex * 4;
                if (beginIndex + 3 >= verts.Length) break;
                // Corners go top-left, bottom-left, bottom-right, top-right, matching the UV order
                // below.
                verts[beginIndex].x = info.minX + vertsX;
                verts[beginIndex].y = info.maxY + vertsY;

                verts[beginIndex + 1].x = info.minX + vertsX;
                verts[beginIndex + 1].y = info.minY + vertsY;

                verts[beginIndex + 2].x = info.maxX + vertsX;
                verts[beginIndex + 2].y = info.minY + vertsY;

                verts[beginIndex + 3].x = info.maxX + vertsX;
                verts[beginIndex + 3].y = info.maxY + vertsY;

                if (beginIndex + 3 >= colors.Length) break;
                // Only the last piece, the unshifted one, is the fill; the others take the outline
                // color.
                if (pieceIndex == pieceLen - 1)
                {
                    if (rightIndex > 0 && strIndex >= rightIndex)
                    {
                        Color leftColor = mColor2;
                        colors[beginIndex] = leftColor;
                        colors[beginIndex + 1] = leftColor;
                        colors[beginIndex + 2] = leftColor;
                        colors[beginIndex + 3] = leftColor;
                    }
                    else
                    {
                        Color leftColor = color;
                        colors[beginIndex] = leftColor;
                        colors[beginIndex + 1] = leftColor;
                        colors[beginIndex + 2] = leftColor;
                        colors[beginIndex + 3] = leftColor;
                    }
                }
                else
                {
                    Color leftColor = mOutColor;
                    colors[beginIndex] = leftColor;
                    colors[beginIndex + 1] = leftColor;
                    colors[beginIndex + 2] = leftColor;
                    colors[beginIndex + 3] = leftColor;
                }

                if (beginIndex + 3 >= uvs.Length) break;
                // Spacing follows every character but the last, as in the width sum.
                xOffset += info.advance + (strIndex != strLen - 1 ? mSpaceX : 0);
                uvs[beginIndex] = info.uvTopLeft;
                uvs[beginIndex + 1] = info.uvBottomLeft;
                uvs[beginIndex + 2] = info.uvBottomRight;
                uvs[beginIndex + 3] = info.uvTopRight;

                var triBeginIndex = 6 * strLen * pieceIndex + strIndex * 6;
                if (triBeginIndex + 5 >= triangles.Length) break;
                // Two triangles per quad: corners 0,1,2 and 0,2,3.
                triangles[triBeginIndex] = beginIndex;
                triangles[triBeginIndex + 1] = beginIndex + 1;
                triangles[triBeginIndex + 2] = beginIndex + 2;
                triangles[triBeginIndex + 3] = beginIndex;
                triangles[triBeginIndex + 4] = beginIndex + 2;
                triangles[triBeginIndex + 5] = beginIndex + 3;


            }
        }




        if (Application.isPlaying)
        {
            if (mMeshFilter.sharedMesh == null)
                mMeshFilter.sharedMesh = new Mesh();

            // Clearing first keeps an older, larger index list from pointing past the new
            // vertices.
            mMeshFilter.sharedMesh.Clear();
            mMeshFilter.sharedMesh.vertices = verts;
            mMeshFilter.sharedMesh.colors = colors;
            mMeshFilter.sharedMesh.uv = uvs;
            mMeshFilter.sharedMesh.triangles = triangles;

        }
        else
        {
            if (mMeshFilter.sharedMesh == null)
                mMeshFilter.sharedMesh = new Mesh();

            mMeshFilter.sharedMesh.Clear();
            mMeshFilter.sharedMesh.vertices = verts;
            mMeshFilter.sharedMesh.colors = colors;
            mMeshFilter.sharedMesh.uv = uvs;
            mMeshFilter.sharedMesh.triangles = triangles;

        }
        // Long text hands its outline to child objects; otherwise children left over from longer
        // text are hidden and emptied.
        if (IsExcursion)
        {
            UpdateOutLine();
        }
        else
        {
            if (mOutLineLabels != null)
            {
                foreach (var item in mOutLineLabels)
                {
                    if (item == null) continue;
                    if (item.gameObject.activeSelf)
                        item.gameObject.SetActive(false);
                    item.text = "";
                }
            }
        }
    }




    public static bool isReleaseOther = true;

    public static Vector2[] excursion = null;


    /// <summary>
    /// Fills a static five-slot array shared by all labels with the four diagonal shifts of vec by
    /// offset, then vec itself last, matching the main piece's last index. With vec zero and offset
    /// (1,1): (1,1), (1,-1), (-1,1), (-1,-1), (0,0).
    /// </summary>
    private Vector2[] GetExcursion(Vector2 vec, Vector2 offset)
    {
        if (excursion == null) excursion = new Vector2[5];
        Vector2 value;

        value = new Vector2();
        value.x = vec.x + offset.x;
        value.y = vec.y + offset.y;
        excursion[0] = value;

        value.x = vec.x + offset.x;
        value.y = vec.y - offset.y;
        excursion[1] = value;

        value.x = vec.x - offset.x;
        value.y = vec.y + offset.y;
        excursion[2] = value;

        value.x = vec.x - offset.x;
        value.y = vec.y - offset.y;
        excursion[3] = value;

        value.x = vec.x;
        value.y = vec.y;
        excursion[4] = value;

        return excursion;
    }

    /// <summary>
    /// Outline copies get the parent's glyph list and width, so they share one measurement; text is
    /// set last because it triggers the fill, or the copy refills for its new style when the text
    /// is the same.
    /// </summary>
    public void SetData(CSBetterList<CharacterInfo> infoList, float halfWidth, Font font, Color outLineColor, Vector2 outlineDelta, string text, int anchor, Material customMatrial)
    {
        this.infoList = infoList;
        this.halfWidth = halfWidth;
        this.font = font;
        this.mColor = outLineColor;
        this.mOutlineDelta = outlineDelta;
        this.anchor = anchor;
        this.CustomMaterial = customMatrial;
        if (mText == text) Fill();
        this.text = text;
    }
    /// <summary>
    /// Reaches only existing children; this label keeps its own CustomMaterial.
    /// </summary>
    public void SetOutlineCustomMaterial(Material mat)
    {
        if (mOutLineLabels == null)
            return;

        for (int i = 0; i < mOutLineLabels.Length; i++)
        {
            mOutLineLabels[i].CustomMaterial = mat;
        }

    }
    /// <summary>
    /// With outline on, keeps four child labels: the first is made as a new object and the rest are
    /// cloned from it. Each is parented here and given this label's glyphs, width, font, outline
    /// color, anchor and material. Each sits behind at z 1, shifted to one corner by half
    /// OutlineDelta. With outline off, the children are destroyed.
    /// </summary>
    private void UpdateOutLine()
    {
        if (IsoutLine)
        {
            if (mOutLineLabels == null)
                mOutLineLabels = new CSOutlineLabel[4];
            if (mOutLineLabels.Length == 0)
            {
                mOutLineLabels = new CSOutlineLabel[4];
            }



            Vector2 offset = new Vector2(0, 0);
            for (int i = 0; i < mOutLineLabels.Length; i++)
            {
                CSOutlineLabel outlinelabel = null;

                if (mOutLineLabels[i] == null)
                {
                    if (i != 0)
                    {
                        var mColordupobj = GameObject.Instantiate(mOutLineLabels[0].gameObject);
                        mColordupobj.hideFlags = HideFlags.DontSave;
                        var goCom = mColordupobj.GetComponent<CSOutlineLabel>();
                        outlinelabel = goCom;

                        mColordupobj.layer = this.CaheTransform.gameObject.layer;

                        mOutLineLabels[i] = outlinelabel;
                    }
                    else
                    {
                        var mColordup = new GameObject("outline");
                        mColordup.hideFlags = HideFlags.DontSave;
                        outlinelabel = mColordup.AddComponent<CSOutlineLabel>();

                        mColordup.layer = this.CaheTransform.gameObject.layer;

                        mOutLineLabels[i] = outlinelabel;
                    }



                }
                else
                {
                    outlinelabel = mOutLineLabels[i];
                    if (outlinelabel.gameObject.activeSelf == false)
                    {
                        outlinelabel.gameObject.SetActive(true);
                    }
                }


                if (font != null)
                { 
                    outlinelabel.fontSize = font.fontSize;
                }


                Transform outLineTransform = outlinelabel.transform;
                outLineTransform.parent = this.CaheTransform;
                outLineTransform.localScale = Vector3.one;
                outLineTransform.localRotation = Quaternion.identity;

                outlinelabel.IsoutLineGO = true;

                Vector2 offsetV2 = this.OutlineDelta * 0.5f;
                // With OutlineDelta (2,2) the four children sit at (-1,-1), (1,-1), (-1,1) and
                // (1,1).
                if (i == 0)
                {
                    offset.x = -offsetV2.x;
                    offset.y = -offsetV2.y;
                }
                else if (i == 1)
                {
                    offset.x = offsetV2.x;
                    offset.y = -offsetV2.y;
                }
                else if (i == 2)
                {
                    offset.x = -offsetV2.x;
                    offset.y = offsetV2.y;
                }
                else if (i == 3)
                {
                    offset.x = offsetV2.x;
                    offset.y = offsetV2.y;
                }
                outLineTransform.localPosition = new Vector3(offset.x, offset.y, 1);
                outlinelabel.SetData(infoList, halfWidth, font, this.OutColor, Vector2.zero, text, anchor, CustomMaterial);
            }

        }
        else
        {
            if (mOutLineLabels != null)
            {
                for (int i = 0; i < mOutLineLabels.Length; i++)
                {
                    if (mOutLineLabels[i] != null)
                    {
                        // Destroy works only in play mode; the editor needs DestroyImmediate.
                        if (Application.isPlaying)
                        {
                            GameObject.Destroy(mOutLineLabels[i].gameObject);
                        }
                        else
                        {
                            GameObject.DestroyImmediate(mOutLineLabels[i].gameObject);
                        }

                    }
                }
            }

        }
    }


    /// <summary>
    /// Detaches the mesh without destroying it; the next Fill makes a new one.
    /// </summary>
    public void ClearShareMesh()
    {
        if (mMeshFilter != null)
            mMeshFilter.sharedMesh = null;
    }
    /// <summary>
    /// Drops every shared buffer and destroys the per-font material copies; the next Fill rebuilds
    /// them.
    /// </summary>
    public static void Clear()
    {
        vertsDic.Clear();
        uvsDic.Clear();
        colorsDic.Clear();
        trianglesDic.Clear();


        foreach (var item in fontOriginMat)
        {
            if (item.Value.useMat)
                DestroyImmediate(item.Value.useMat);
        }

        fontOriginMat.Clear();
    }





}
