/*
 * Shared framework enums for A* node states, health bar fill styles, serialize direction, sound
 * loading stages, rich-text unit kinds and hyperlink styles.
 */
namespace Framework
{
    /// <summary>
    /// Being internal, the A* node states are visible only inside this assembly.
    /// </summary>
    internal enum AStarNodeState
    {
        Init,
        Open,
        Close,
    }

    public enum BloodFillType
    {
        Scale9,
        RectScroll,
    }

    public enum SerializeType
    {
        read,
        write,
        append,
    }

    public enum SoundObjectState
    {
        Loading,
        Loaded,
        Playing,
    }

    public enum UIFontUnitType
    {
        UnitType_Char,
        UnitType_Icon,
        UnitType_Gif,
        UnitType_Link,
        UnitType_Space,
        UnitType_Enter,
    }

    public enum UIHyperlinkType
    {
        None,
        Underline,
        Underline_Flash,
    }
}
