/*
 * Animates a four-component shader vector through a MaterialPropertyBlock as init plus one curve
 * per component. Start only resolves the property id, so nothing is written until SetValue runs.
 */
using UnityEngine;


namespace Framework
{
    [System.Serializable]
    public class CustomPlayEffectsMaterialVector : CustomPlayEffectsMateriaItem
    {
        [SerializeField]
        [Header("初始值")]
        [Space(-5)]
        public Vector4 init;

        public override void Start(MaterialPropertyBlock lwPropertyBlock)
        {
            // The id is looked up once and cached in key; unlike the texture variant, no _ST
            // suffix is added.
            if (key == -1 && name != null)
            {
                key = Shader.PropertyToID(name);
            }
        }

        public override void SetValue(MaterialPropertyBlock lwPropertyBlock, float time)
        {
            // The curves add per component: init (1,0,0,1) with an X curve reading 0.5 and the
            // other curves at 0 gives (1.5,0,0,1).
            lwPropertyBlock.SetVector(key,
                init + new Vector4(valuesX.Evaluate(time), valuesY.Evaluate(time), valuesZ.Evaluate(time),
                    valuesW.Evaluate(time)));
        }

        #region Vector

        [SerializeField]
        [Header("X值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("Y值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("Z值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesZ = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("W值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesW = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        #endregion
    }
}
