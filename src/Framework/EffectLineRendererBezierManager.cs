/*
 * Hands a left-hand start, a right-hand start and a shared end to every EffectLineRendererBezier
 * under the two hand parents. Each frame it keeps three marker transforms on those points.
 * InitEffect does nothing unless all three arguments and both parents are set. The curve
 * components are looked up only at that call, so ones added later receive no transforms.
 */
using UnityEngine;
using DG.Tweening;

namespace Framework
{
    /// <summary>
    /// 贝塞尔曲线Manager
    /// </summary>
    public class EffectLineRendererBezierManager : MonoBehaviour
    {
        public Transform leftHandTransParent;
        public Transform rightHandTransParent;
        public Transform leftHandEffect;
        public Transform rightHandEffect;
        public Transform targetEffect;

        private Transform leftStart;
        private Transform rightStart;
        private Transform end;
        public void InitEffect(Transform leftStart, Transform rightStart, Transform end)
        {
            if (leftStart == null || rightStart == null || end == null || leftHandTransParent == null || rightHandTransParent == null)
            {
                return;
            }

            this.leftStart = leftStart;
            this.rightStart = rightStart;
            this.end = end;

            // GetComponentsInChildren also searches the parent itself and skips inactive children
            // by default, so curves that are inactive at this moment get no transforms.
            foreach (EffectLineRendererBezier bezier in leftHandTransParent.GetComponentsInChildren<EffectLineRendererBezier>())
            {
                bezier.InitEffect(leftStart, end);
            }

            foreach (EffectLineRendererBezier bezier in rightHandTransParent.GetComponentsInChildren<EffectLineRendererBezier>())
            {
                bezier.InitEffect(rightStart, end);
            }
        }

        private void Update()
        {
            // Until InitEffect succeeds, or once any followed transform is destroyed, the markers
            // stop moving.
            if (leftStart == null || rightStart == null || end == null)
            {
                return;
            }
            if (leftHandEffect != null)
            {
                leftHandEffect.position = leftStart.position;
            }
            if (rightHandEffect != null)
            {
                rightHandEffect.position = rightStart.position;
            }
            if (targetEffect != null)
            {
                targetEffect.position = end.position;
            }
        }
    }
}
