/*
 * Turns a SpriteRenderer into a horizontal fill bar: fillAmount, clamped to 0..1, scales the width
 * taken from originSize, and for anchor 1 it also shifts the position so the left edge stays put.
 */
using UnityEngine;
[RequireComponent(typeof(SpriteRenderer))]
[ExecuteInEditMode]
public class CSSpriteRender : MonoBehaviour
{
    public SpriteRenderer spriteRender;
    [Header("0:Center 1:Left(Sprie Editor中的设置是center)")] public int anchor;
    public Vector3 originLocalPosition = Vector2.zero;

    public Vector2 originSize = Vector2.one;

    [HideInInspector] [SerializeField] private float mfillAmount = 1;


    [HideInInspector] [SerializeField] public Sprite mSprite;



    private void Awake()
    {
        if(spriteRender == null)
        {
            spriteRender = GetComponent<SpriteRenderer>();
            spriteRender.drawMode = SpriteDrawMode.Sliced;
        }
        // Size changes only show in sliced or tiled draw mode, and Sliced is set only when the
        // renderer is fetched here.
        spriteRender.size = originSize;
    }

    public float fillAmount
    {
        get
        {
            return mfillAmount;
        }
        set
        {
            if (mfillAmount == value)
            {
                return;
            }
            mfillAmount = value;
            // The clamp comes after the equality check, so setting 1.5 stores 1 and still refills.
            mfillAmount = Mathf.Clamp(mfillAmount, 0, 1f);

            Fill();
        }
    }

    public Sprite sprite
    {
        get
        {
            return mSprite;
        }
        set
        {
            if (mSprite == value)
            {
                return;
            }
            mSprite = value;
            spriteRender.sprite = mSprite;
        }
    }

    public void Fill()
    {
        switch (anchor)
        {
            case 0:
                spriteRender.size = new Vector2(originSize.x * mfillAmount, originSize.y);
                break;
            case 1:
                spriteRender.size = new Vector2(originSize.x * mfillAmount, originSize.y);
                // Example: with originSize.x 100 and fill 0.4, the width becomes 40 and x moves by
                // -30, so the left edge stays at originLocalPosition.x - 50.
                transform.localPosition = new Vector3(originLocalPosition.x - originSize.x * (1 - mfillAmount) * 0.5F, originLocalPosition.y, originLocalPosition.z);
                break;
        }
    }
}
