/*
 * Serializable data for curve-driven effects: a curve paired with the property name it drives, and
 * delay, pass value and pass alpha settings for a transition on an object.
 */
using Framework;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 每个元素的曲线行为
    /// </summary>
    [System.Serializable]
    public struct TerrinClickAction
    {
        public AnimationCurve curve;
        public string propertyName; // 作用到什么属性上
                                    //PropertyName限定为：frameTimeAlpha frameTimeVoffset frameTimeBoffset
    }
    /// <summary>
    /// 附加到物体上的过场的行为
    /// </summary>
    [System.Serializable]
    public struct PiLiXuanFengInspectorInfo
    {
        public float delayTime;
        public float passValue;
        public float passAlpha;
    }
}
