/*
 * Draws a quadratic Bezier curve on the attached LineRenderer between two followed transforms,
 * recomputing all splitPoint + 1 positions each frame. The control point is the start position
 * plus the fixed controllPoint offset plus a vertical bump. That bump is rolled again within
 * yRandomRange whenever timer reaches rate. InitEffect supplies the transforms. OnDisable flattens
 * the line to the origin and drops them, so InitEffect is needed again after re-enabling.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 贝塞尔曲线
    /// </summary>
    [RequireComponent(typeof(LineRenderer))]
    public class EffectLineRendererBezier : MonoBehaviour
    {
        /// <summary>
        /// 需要划分的数量
        /// </summary>
        public int splitPoint = 20;
        /// <summary>
        /// 刷新频率
        /// </summary>
        public float rate = 0.5f;
        /// <summary>
        /// 控制点坐标
        /// </summary>
        public Vector3 controllPoint;
        /// <summary>
        /// 开始坐标
        /// </summary>
        private Transform startTrans;
        /// <summary>
        /// 结束坐标
        /// </summary>
        private Transform endTrans;

        /// <summary>
        /// 控点y轴上浮范围
        /// </summary>
        public Vector2 yRandomRange;

        private LineRenderer lineRenderer;
        private float timer;
        private Vector3 CPoint;

        private List<Vector3> pointList = new List<Vector3>();

        private Vector3 tempVector;

        private void Start()
        {
            if (lineRenderer == null)
            {
                lineRenderer = GetComponent<LineRenderer>();
                // Sized once from splitPoint; the loop in UpdateEffect writes indices 0 to
                // splitPoint, matching this count.
                lineRenderer.positionCount = splitPoint + 1;
            }
        }

        public void InitEffect(Transform start, Transform end)
        {
            startTrans = start;
            endTrans = end;
        }

        void UpdateEffect(Vector3 startPoint, Vector3 endPoint)
        {
            // Advances by a fixed 0.02 per call rather than by frame time, so rate counts calls:
            // rate 0.5 re-rolls the bump about every 25 frames.
            timer += 0.02f;
            if (lineRenderer == null)
            {
                lineRenderer = GetComponent<LineRenderer>();
                lineRenderer.positionCount = splitPoint + 1;
            }
            if (timer >= rate)
            {
                timer = 0;
                // Kept until the next roll; it is zero before the first one.
                tempVector = new Vector3(0, Random.Range(yRandomRange.x, yRandomRange.y), 0);
            }

            CPoint = startPoint + controllPoint + tempVector;

            pointList.Clear();
            pointList.Add(startPoint);
            pointList.Add(CPoint);
            pointList.Add(endPoint);

            for (int i = 0; i <= splitPoint; i++)
            {
                // t runs from 0 to 1 inclusive; with splitPoint 20, i = 10 gives t = 0.5, which
                // weights start, control and end by 0.25, 0.5 and 0.25.
                lineRenderer.SetPosition(i, BezierPoint(startPoint, endPoint, CPoint, i * 1f / splitPoint));
            }
        }
        Vector3 BezierPoint(Vector3 startPos, Vector3 endPos, Vector3 controlPos, float t)
        {
            // The curve passes through the start and end points but only bends toward the control
            // point.
            return (1 - t) * (1 - t) * startPos + 2 * t * (1 - t) * controlPos + t * t * endPos;
        }

        void Update()
        {
            if (startTrans == null || endTrans == null)
            {
                return;
            }
            UpdateEffect(startTrans.position, endTrans.position);
        }

        private void OnDisable()
        {
            timer = 0;
            if (lineRenderer != null)
            {
                for (int i = 0; i < lineRenderer.positionCount; i++)
                {
                    // Every point is put on the origin, so nothing visible stays behind while
                    // disabled.
                    lineRenderer.SetPosition(i, Vector3.zero);
                }
            }
            startTrans = null;
            endTrans = null;
        }
    }
}
