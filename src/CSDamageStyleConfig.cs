/*
 * Holds a serializable array of damage-number styles in an asset created from the
 * UI/DamageHUDConfig menu; each style pairs a sprite atlas with alpha, scale and move curves and
 * some layout numbers.
 */
using UnityEngine;
using System;

/// <summary>
/// 伤害飘字配置文件
/// </summary>

[CreateAssetMenu(fileName = "DamageConfig", menuName = "UI/DamageHUDConfig")]
public class CSDamageStyleConfig : ScriptableObject
{
    public CSDamageStyle[] styles;
}

[Serializable]
public class CSDamageStyle
{

    public CSSpriteAtlas atlas;
    public AnimationCurve AlphaCurve;
    public AnimationCurve ScaleCurve;
    public AnimationCurve MoveCurve;
    
    public float InitScale = 1.2f;
    public float DurationTime = 3;

    public float OffsetX;
    public float OffsetY;
    public float GapTime;
    public int SpriteGap;  //文字之间的间隙

    [Header("Fill 方向 0:Center 1:Left 2 Right")]
    public int AlignType;
}
