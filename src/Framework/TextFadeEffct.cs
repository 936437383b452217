/*
 * Fades a CanvasRenderer's alpha linearly. DoFade spreads the change over the number of frames
 * countTime covers at the current deltaTime, and Update applies one step per frame, keeping the
 * byte targetAlph as the running value.
 */
using UnityEngine;
using System.Collections;

namespace Framework
{
    /// <summary>
    /// 透明度渐变
    /// </summary>
    public class TextFadeEffct : MonoBehaviour
    {														
        public byte targetAlph;

        private CanvasRenderer m_Renderer;

        private bool startDoing;
        private float farme;
        private float frameCount;
        private float currentFade;

        private float changeValue;
        private float endFade;

        void Start()
        {
            m_Renderer = GetComponent<CanvasRenderer>();
            m_Renderer.SetAlpha(targetAlph / 255f);
        }

        public void DoFade(float targetFade, float countTime)
        {
            if (countTime <= 0)
                return;

            targetFade = targetFade > 1 ? 1 : targetFade;
            targetFade = targetFade < 0 ? 0 : targetFade;

            endFade = targetFade;

            // Example: countTime 0.5 at deltaTime 0.125 gives 4 frames, so fading 1 to 0 steps by
            // -0.25. The 5th Update finds farme 5 > 4, ends the fade and sets the end value
            // exactly.
            frameCount = Mathf.Floor(countTime / Time.deltaTime);
            currentFade = targetAlph / 255f;
            changeValue = targetFade - currentFade;
            changeValue /= frameCount;

            farme = 0;
            startDoing = true;
        }

        void Update()
        {
            if (startDoing)
            {
                currentFade += changeValue;
                // The byte cast truncates, so in-between alphas round down.
                targetAlph = (byte)((currentFade) * 255);


                farme++;
                if (farme > frameCount)
                {
                    startDoing = false;
                    farme = 0;
                    targetAlph = (byte)((endFade) * 255);
                }

                m_Renderer.SetAlpha((targetAlph) / 255f);
            }
        }

        private void OnDisable()
        {
            startDoing = false;
        }

        IEnumerator FadeChange(float targetFade, float countTime)
        {
            while (farme < frameCount - 1)
            {
                yield return null;
            }
        }

    }

}
