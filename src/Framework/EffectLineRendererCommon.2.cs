/*
 * Bends a hand-authored LineRenderer shape so that it spans two transforms, and re-jitters it
 * every updateTime seconds. PlayEffect snapshots the authored point positions into recordArr,
 * along with their end-to-end length. SetLineRendererValue pins the endpoints to the transforms.
 * It places each inner point by scaling its authored position on X by the current-to-authored
 * length ratio, rotating it by angles taken from the start-to-end direction, and adding a
 * per-point random offset. OnDisable puts the authored points back and clears the transforms, so
 * PlayEffect is needed again after re-enabling.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 射线特效
    /// </summary>
    [RequireComponent(typeof(LineRenderer))]
    public class EffectLineRendererCommon : MonoBehaviour
    {
        private LineRenderer lineRenderer;
        [Tooltip("最大值的随机范围")]
        public Vector3[] randomOffsetMax;
        [Tooltip("最小值的随机范围")]
        public Vector3[] randomOffsetMin;
        [Tooltip("每次跳动的间隔时间")]
        public float updateTime = 0.5f;

        /// <summary>
        /// Snapshot of the renderer's positions taken in PlayEffect; inner points are always
        /// rebuilt from it, never from the last jittered frame.
        /// </summary>
        private Vector3[] recordArr;
        private Vector3 recordCur = Vector3.zero;

        public Transform startTrans;
        public Transform endTrans;

        /// <summary>
        /// Authored end-to-end length; the current length divided by it stretches the shape, e.g. 5
        /// over 10 halves X.
        /// </summary>
        private float distanceStart;
        private float distanceCurrent;

        private Vector3 disPos;

        private Vector3 randValueMin;
        private Vector3 randValueMax;

        private Matrix4x4 tempMatrix;

        private void Awake()
        {
            lineRenderer = GetComponent<LineRenderer>();
        }

        public void PlayEffect(Transform startTrans, Transform endTrans)
        {
            if(startTrans == null || endTrans == null)
            {
                return;
            }
            this.startTrans = startTrans;
            this.endTrans = endTrans;

            // The snapshot is whatever the renderer holds now, which is the authored shape only
            // before the first PlayEffect or after OnDisable has restored it.
            recordArr = new Vector3[lineRenderer.positionCount];
            for(int i = 0; i < lineRenderer.positionCount; i++)
            {
                recordArr[i] = lineRenderer.GetPosition(i);
            }

            distanceStart = Vector3.Distance(recordArr[lineRenderer.positionCount - 1], recordArr[0]);
            SetLineRendererValue(startTrans, endTrans);
        }

        private void SetLineRendererValue(Transform startTrans, Transform endTrans)
        {
            if(startTrans == null || endTrans == null)
            {
                return;
            }
            lineRenderer.SetPosition(0, startTrans.position);
            lineRenderer.SetPosition(lineRenderer.positionCount - 1, endTrans.position);
            distanceCurrent = Vector3.Distance(startTrans.position, endTrans.position);
            // Must be set before GetNewPoint, which reads this field instead of its transform
            // parameters.
            disPos = endTrans.position - startTrans.position;
            for (int i = 1; i < lineRenderer.positionCount - 1; i++)
            {
                recordCur = recordArr[i] - recordArr[0];

                randValueMin = randomOffsetMin.Length > i ? randomOffsetMin[i] : Vector3.zero;
                randValueMax = randomOffsetMax.Length > i ? randomOffsetMax[i] : Vector3.zero;
                // The authored point plus its random offset goes through the rotate-and-scale
                // matrix, is negated as a whole when the target lies toward +X, and is then added
                // to the start position.
                lineRenderer.SetPosition(i, startTrans.position + (disPos.x > 0 ? -1 : 1)
                    * GetNewPoint(startTrans, endTrans, new Vector3(distanceCurrent / distanceStart, 1, 1)).MultiplyPoint
                    (recordArr[i] + new Vector3(Random.Range(randValueMin.x, randValueMax.x), Random.Range(randValueMin.y, randValueMax.y), Random.Range(randValueMin.z, randValueMax.z))));
            }
        }
        /// <summary>
        /// 获得矩阵
        /// </summary>
        /// <param name="startTrans">开始</param>
        /// <param name="endTrans">结束</param>
        /// <param name="scale">缩放</param>
        /// <returns>转换成此方向的矩阵</returns>
        private Matrix4x4 GetNewPoint(Transform startTrans, Transform endTrans, Vector3 scale)
        {
            // Yaw is the angle between +X and the horizontal direction, negated when Z is
            // positive; with disPos (3, 0, 3) that gives -45. Roll is the angle between +X and the
            // XY projection, signed by the product of the X and Y signs.
            return Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0f, (disPos.z > 0 ? -1 : 1) *
                        Vector3.Angle(Vector3.right, new Vector3(disPos.x, 0, disPos.z)), (disPos.x > 0 ? 1 : -1) * (disPos.y > 0 ? 1 : -1) *
                        Vector3.Angle(Vector3.right, new Vector3(disPos.x, disPos.y, 0))),
                        scale);
        }

        private void Update()
        {       
            if (startTrans == null || endTrans == null || recordArr == null)
            {
                return;
            }
            // The frame that passes updateTime only resets the timer; the re-jitter runs on that
            // same frame, and the count restarts from zero.
            if (timer < updateTime)
            {
                timer += Time.deltaTime;
            }
            else
            {
                timer = 0;
                SetLineRendererValue(startTrans, endTrans);
            }
        }
        private float timer;
        public void OnDisable()
        {
            timer = 0;
            if (lineRenderer != null && recordArr != null)
            {
                for (int i = 0; i < lineRenderer.positionCount; i++)
                {
                    // The restore loop follows the current positionCount, so it relies on the
                    // count being unchanged since the snapshot.
                    lineRenderer.SetPosition(i, recordArr[i]);
                }
            }
            startTrans = null;
            endTrans = null;
        }
    }
}
