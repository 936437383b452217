/*
 * Shows mText as a row of CSSpriteRender clones of template, one for each glyph found in a
 * CSSpriteAtlasChar. Pooled clones are reused in order and any left over are hidden. Fill assigns
 * sprites and sums TotalWidth, then UpdatePos spaces the first Count clones from an offset that
 * depends on the anchor. The text setter and Awake both trigger Fill. Clones are DontSave, and
 * Clear destroys them.
 */
using UnityEngine;
[ExecuteInEditMode]
public class CSSpriteRenderAtlasLabel : MonoBehaviour
{
    public CSSpriteRender template;
    [Header("0:Center 1:Left 2:Right(Sprie Editor中的设置是center)")] public int anchor;
    public CSSpriteAtlasChar spriteAtlas;
    public float SpaceX = 0;
    /// <summary>
    /// Clones in pool order; after each Fill, entries 0 to Count-1 are the visible glyphs and the
    /// rest are inactive.
    /// </summary>
    private System.Collections.Generic.List<CSSpriteRender> poolList = new System.Collections.Generic.List<CSSpriteRender>();
    [HideInInspector] [SerializeField] private string mText;
    private int count;
    private float totalWidth;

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
            Fill();
        }
    }

    public float TotalWidth => totalWidth;

    public int Count => count;
    private void Awake()
    {
        Fill();
    }


    public void Fill()
    {
        count = 0;
        totalWidth = 0f;
        if(template.gameObject.activeSelf)
        {
            // Clones copy the template's active state, so hiding it first makes new clones start
            // inactive until a glyph is ready, and also keeps the template itself hidden.
            template.gameObject.SetActive(false);
        }
        for (var i = 0; i < Mathf.Max(mText.Length, poolList.Count); i++)
        {
            if (i >= mText.Length)
            {
                if (poolList[i].gameObject.activeSelf)
                {
                    poolList[i].gameObject.SetActive(false);
                }
                continue;
            }

            var code = mText[i];
            var sprite = spriteAtlas.GetSpriteChar(code);
            // A character missing from the atlas is skipped; the next glyph takes its pooled slot.
            if (sprite == null)
            {
                continue;
            }
            GameObject go;
            CSSpriteRender script;
            // count, not i, picks the slot, so a skipped character leaves no inactive gap among
            // the visible clones.
            if (count < poolList.Count)
            {
                go = poolList[count].gameObject;
                script = poolList[count];
            }
            else
            {
                go = GameObject.Instantiate(template.gameObject, Vector3.zero, Quaternion.identity, transform);
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                go.hideFlags = HideFlags.DontSave;
                script = go.GetComponent<CSSpriteRender>();
                poolList.Add(script);
            }

            script.sprite = sprite;
            // SpaceX goes between glyphs only.
            totalWidth = TotalWidth + sprite.bounds.size.x + (count > 0 ? SpaceX : 0);
            if (!go.activeSelf)
            {
                go.SetActive(true);
            }
            count = Count + 1;
        }
        // Hides entries from Count up that skipped characters left unused within the text length.
        for (var i = count; i < poolList.Count; i++)
            poolList[i].gameObject.SetActive(false);
        UpdatePos();
    }

    private void UpdatePos()
    {
        if (Count == 0)
        {
            return;
        }
        var offset = 0f;
        if (anchor == 0)
        {
            offset = -TotalWidth * 0.5f;
        }
        else if (anchor == 1)
        {
            offset = 0;
        }
        else if (anchor == 2)
        {
            offset = -TotalWidth;
        }
        var total = 0f;

        // Positions the first Count pool entries, the visible glyphs.
        for (var i = 0; i < Count; i++)
        {
            var item = poolList[i];
            // Assumes centered sprite pivots. Example: widths 10 and 20, SpaceX 2, anchor 2 give
            // TotalWidth 32 and offset -32, so the centers are -27 and -10 and the right edge ends
            // at 0.
            item.transform.localPosition = new Vector3(offset + total + item.sprite.bounds.size.x * 0.5F, 0, 0);
            total += item.sprite.bounds.size.x + SpaceX;
        }
    }

    public void Clear()
    {
        foreach (var item in poolList)
        {
            if (item != null)
            {
                DestroyImmediate(item.gameObject);
            }
        }
        poolList.Clear();
    }
}
