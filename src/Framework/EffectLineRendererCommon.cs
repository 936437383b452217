/*
 * Draws a LineRenderer effect whose points are swept once by a DOTween float that runs from 0 to 1
 * over updateTime seconds. On each tween step, point i is interpolated between randomOffsetMin[i]
 * and randomOffsetMax[i] and placed relative to startTrans. From there a ray is cast back toward
 * startTrans, and the hit point becomes line position i; if nothing is hit within 100 units,
 * endTrans is used instead. isPlaying blocks a second tween until OnDisable kills the current one.
 */
using DG.Tweening;
using UnityEngine;

namespace Framework
{
    public class EffectLineRendererCommon : MonoBehaviour
    {
        public Vector3[] randomOffsetMax;
        public Vector3[] randomOffsetMin;
        public float updateTime;
        public Transform startTrans;
        public Transform endTrans;

        Tweener tweener;
        bool isPlaying = false;

        public void PlayEffect(Transform endTrans, Transform startTrans)
        {
            this.endTrans = endTrans;
            this.startTrans = startTrans;

            // A repeat call while the effect is playing still replaces both fields. The running
            // tween reads this.startTrans on every step, but its fallback point uses the endTrans
            // argument captured by the first call.
            if (isPlaying)
            {
                return;
            }

            LineRenderer lineRenderer = this.GetComponent<LineRenderer>();

            Vector3[] showPos = new Vector3[randomOffsetMax.Length];

            tweener = DOTween.To
                (
                    delegate (float f)
                    {
                        for (int i = 0; i < randomOffsetMax.Length; i++)
                        {
                            // Example: min (0,0,0), max (0,2,0) and f 0.5 give offset (0,1,0).
                            // With startTrans at the origin, the ray starts at (0,1,0) and points
                            // straight down.
                            showPos[i] = randomOffsetMin[i] + (randomOffsetMax[i] - randomOffsetMin[i]) * f;

                            showPos[i] = this.startTrans.position + showPos[i];

                            Ray ray = new Ray(showPos[i], this.startTrans.position - showPos[i]);
                            RaycastHit hit;
                            if (Physics.Raycast(ray, out hit, 100f))
                            {
                                lineRenderer.SetPosition(i, hit.point);
                            }
                            else
                            {
                                lineRenderer.SetPosition(i, endTrans.position);
                            }
                        }
                    },
                    0f,
                    1f,
                    updateTime
                );

            isPlaying = true;
        }

        public void OnDisable()
        {
            tweener?.Kill();
            isPlaying = false;
        }
    }
}
