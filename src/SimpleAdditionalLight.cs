/*
 * Feeds one point light to shaders through global properties. Enabling computes the light's world
 * position, its color scaled by intensity, and the attenuation terms once. Update keeps the
 * position current each frame, and disabling sets the enable flag to 0. Changes to range, color or
 * intensity take effect only when InitGloabalVariables runs again.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class SimpleAdditionalLight : MonoBehaviour
{
    public float range;   //(0.1,200)
    public Color color;
    public float intensity;  

    private Transform mTransform;

    private void OnEnable()
    {
        mTransform = transform;
        InitGloabalVariables();
    }

    private void OnDisable()
    {
        Shader.SetGlobalFloat("_SimpleAdditionalLightEnable", 0f);
    }

    public void InitGloabalVariables()
    {
        //提前计算一下range相关的向量，减少后面着色器计算

        float rangeSqr = range * range;
        // Fading begins at 80% of the range, so the squared terms use 0.64. Range 10 gives
        // fadeStart 64 and fadeRangeSqr -36, which makes the second attenuation term 100/36, about
        // 2.78.
        float fadeStart = 0.8f * 0.8f * rangeSqr;
        float fadeRangeSqr = fadeStart - rangeSqr;
        float lightRangeSqrOverFadeRangeSqr = -rangeSqr / fadeRangeSqr;
        float oneOverFadeRangeSqr = 1.0f / fadeRangeSqr;
        // Inverse squared range, with the divisor floored at 0.0001; range 10 gives 0.01.
        float num = 1f / Mathf.Max(0.0001f, range * range);
        // Intensity is applied in linear space, then the product is converted back to gamma.
        Color lightMapColor = (color.linear * intensity).gamma;

        // The two-argument constructor leaves the vector's z and w at 0.
        Vector4 lightMapAttenuation = new Vector4(num, lightRangeSqrOverFadeRangeSqr);
        // The fourth matrix column is the world position, and w is set to 1 to mark it as a point.
        Vector4 position = transform.localToWorldMatrix.GetColumn(3);
        position.w = 1f;


        Shader.SetGlobalFloat("_SimpleAdditionalLightEnable", 1f);
        Shader.SetGlobalVector("_SimpleAdditionalLightPos", position);
        Shader.SetGlobalColor("_SimpleAdditionalLightColor", lightMapColor);
        Shader.SetGlobalVector("_SimpleAdditionalLightAttenuation", lightMapAttenuation);
    }


    void Update()
    {
        Vector4 position = (Vector4)mTransform.position;
        position.w = 1f;
        Shader.SetGlobalVector("_SimpleAdditionalLightPos", position);
    }
}
