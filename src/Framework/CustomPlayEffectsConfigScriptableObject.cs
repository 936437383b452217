/*
 * A ScriptableObject asset that ties one shader to a list of configurable property entries. Each
 * entry has a display name, the shader property name, a property type and, for ranges, the limits
 * to use.
 */
using System;
using UnityEngine;

namespace Framework
{
[Serializable]
public class CustomPlayEffectsConfigItem
{
    [Space(5), Header("版面显示的字段名称")]
    public string displayName;

    [Space(5), Header("sheder里的字段名称")]
    public string name;

    [Space(5), Header("范围，在为Range时处理")]
    public Vector2 rangeLimit = new Vector2(0, 1);

    [Space(5), Header("sheder里的字段类型")]
    public PropType propType;
    public enum PropType
    {
        Color,
        Vector,
        Float,
        Range,
        Texture,
        /// <summary>
        /// The assignment kinds start at 10, so their stored values are 10 to 13 and are kept apart
        /// from the five plain kinds.
        /// </summary>
        ColorAssignment = 10,
        VectorAssignment,
        FloatAssignment,
        RangeAssignment
    }
}

[CreateAssetMenu(menuName = "创建自定义特效播放器配置", fileName = "play_Effects_config")]
public class CustomPlayEffectsConfigScriptableObject : ScriptableObject
{
    [Space(-5), Header("对应材质")]
    public Shader shader;

    [Space(-5), Header("配置列表")]
    public CustomPlayEffectsConfigItem[] items = new CustomPlayEffectsConfigItem[0];
}
}
