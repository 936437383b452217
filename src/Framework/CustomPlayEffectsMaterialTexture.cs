/*
 * Animates a texture's tiling and offset through a MaterialPropertyBlock by writing one Vector4 to
 * the property's _ST id, with tiling in xy and offset in zw. Start resolves the id, rolls a random
 * offset base and writes the initial value. SetValue then scales tiling by its curves and shifts
 * offset by its curves on top of that same base, so Start must run before SetValue.
 */
using UnityEngine;


namespace Framework
{
    [System.Serializable]
    public class CustomPlayEffectsMaterialTexture : CustomPlayEffectsMateriaItem
    {
        [SerializeField]
        [Header("Offset初始值")]
        [Space(-5)]
        public Vector2 offsetInit;

        private float randomOffsetX;
        private float randomOffsetY;

        public override void Start(MaterialPropertyBlock lwPropertyBlock)
        {
            // The id is cached in key, so the lookup runs only once; a null name leaves key at -1.
            if (key == -1 && name != null)
            {
                key = Shader.PropertyToID(name + "_ST");
            }

            // Both axes draw from the single range randomOffsetInit, with x as the minimum and y
            // as the maximum. The result is rolled once per Start and reused by every later
            // SetValue through start.
            randomOffsetX = Random.Range(randomOffsetInit.x, randomOffsetInit.y);
            randomOffsetY = Random.Range(randomOffsetInit.x, randomOffsetInit.y);
            start = new Vector2(randomOffsetX, randomOffsetY);
            lwPropertyBlock.SetVector(key,
                new Vector4(tilingInit.x, tilingInit.y, start.x + offsetInit.x, start.y + offsetInit.y));
        }

        public override void SetValue(MaterialPropertyBlock lwPropertyBlock, float time)
        {
            // Tiling multiplies and offset adds. With tilingInit.x 1, a tiling X curve value of 2,
            // start.x 0.3, an offset X curve value of 0.2 and offsetInit.x 0.1, the x tiling is 2
            // and the x offset is 0.6.
            lwPropertyBlock.SetVector(key,
                new Vector4(tilingInit.x * tilingValuesX.Evaluate(time), tilingInit.y * tilingValuesY.Evaluate(time),
                    start.x + offsetValuesX.Evaluate(time) + offsetInit.x,
                    start.y + offsetValuesY.Evaluate(time) + offsetInit.y));
        }

        #region Texture

        [SerializeField]
        [Header("Offset X值变化曲线")]
        [Space(-5)]
        private AnimationCurve offsetValuesX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("Offset Y值变化曲线")]
        [Space(-5)]
        private AnimationCurve offsetValuesY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("tiling初始值")]
        [Space(-5)]
        public Vector2 tilingInit = new Vector2(1, 1);

        [SerializeField]
        [Header("tiling X值变化曲线")]
        [Space(-5)]
        private AnimationCurve tilingValuesX = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

        [SerializeField]
        [Header("tiling Y值变化曲线")]
        [Space(-5)]
        private AnimationCurve tilingValuesY = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

        [SerializeField]
        [Header("Offset 随机值范围")]
        [Space(-5)]
        public Vector2 randomOffsetInit = new Vector2(0, 0);

        private Vector4 start = Vector2.zero;

        #endregion
    }
}
