/*
 * DisableEffect hides the arrow and light objects and starts fading the trail's _TintColor alpha
 * from startColor.a toward zero in Update. OnDisable shows the objects again, restores startColor
 * and stops the fade, so the effect can run again on the next enable.
 */
using UnityEngine;

namespace Framework {
    public class ArrowDisableEffect : MonoBehaviour
    {

        [Tooltip("渐隐消失的拖尾")]
        public ParticleSystemRenderer trailObj;

        [Tooltip("需要消失的箭")]
        public GameObject arrow;

        [Tooltip("消失的过渡时间")]
        public float fadeTime = 1;

        public GameObject lightObj;
        public Color startColor = new Color(1f, 1f, 1f, 0.5f);
        bool startFade;
        float colorAlpha;
        public void DisableEffect()
        {
            if (arrow != null)
            {
                arrow.SetActive(false);
            }
            if (lightObj != null)
            {
                lightObj.SetActive(false);
            }
            startFade = true;
            colorAlpha = startColor.a;
        }

        // Update is called once per frame
        void Update()
        {
            if (startFade) {

                // The alpha falls by a fixed step per frame, not per second. With fadeTime 1 and
                // startColor.a 0.5 the step is 0.01, so the fade lasts 50 frames at any frame
                // rate.
                colorAlpha -= startColor.a / (50 * fadeTime);
                // Once the alpha reaches zero it is clamped, and the tint is no longer written on
                // this or later frames.
                if (colorAlpha <= 0)
                {
                    colorAlpha = 0;
                    return;
                }
                if (trailObj != null)
                {
                    trailObj.material.SetColor("_TintColor",
                        new Color(startColor.r, startColor.g, startColor.b, colorAlpha));
                }

            }
            
        }

        private void OnDisable()
        {
            if (arrow != null)
            {
                arrow.SetActive(true);
            }
            if (lightObj != null)
            {
                lightObj.SetActive(true);
            }
            if (trailObj != null)
            {
                // Accessing .material on the trail renderer uses its own material instance, so the
                // restored colour affects only this trail.
                trailObj.material.SetColor("_TintColor", startColor);
            }
            startFade = false;
        }
    }
}
