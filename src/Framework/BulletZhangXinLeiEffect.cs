/*
 * Draws a lightning-style beam between a start and an end point with two sets of LineRenderers,
 * laid out again every frame from Update. InitEffect picks the transforms to follow, falling back
 * to this component's own startTrans/endTrans moved to given default positions, and Update then
 * feeds their positions to UpdateEffect until either is gone. Each big line is an arch that peaks
 * near the start and is jittered every frame. Each small line rides on the first big line's points
 * with a clamped random offset that changes only when the countdown in time runs out. ResetEffect
 * collapses all points onto one spot and zeroes that countdown.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 子弹-掌心雷
    /// </summary>
    public class BulletZhangXinLeiEffect : MonoBehaviour
    {
        /// <summary>
        /// Per-axis range of each random step added to the small lines' running offset.
        /// </summary>
        [Tooltip("小的特效线随机半径")]
        public float random = 0.3f;
        /// <summary>
        /// Per-axis jitter added to every inner point of every big line, rolled again each frame.
        /// </summary>
        [Tooltip("大的特效线随机半径")]
        public float randomBig = 0.1f;
        [Tooltip("手上的特效")]
        public GameObject zhangxinBall;
        [Tooltip("目标特效")]
        public GameObject targetBall;
        [Tooltip("目标特效2")]
        public GameObject targetBall2;
        /// <summary>
        /// Clamp applied to each axis of the accumulated small-line offset, so the walk never
        /// drifts more than this from the first big line.
        /// </summary>
        [Tooltip("小的线相邻点最大高度差")]
        public float smallDeltaBigMax = 0.5f;
        /// <summary>
        /// Seconds between re-rolls of the small lines' inner points; in between, only their two
        /// endpoints follow the start and target.
        /// </summary>
        [Tooltip("小的线的中间点的跳动频率")]
        public float countingTime = 0.2f;

        [Tooltip("小的线的RenderLine")]
        public LineRenderer[] renderSmall;
        [Tooltip("大的线的RenderLine")]
        public LineRenderer[] renderBig;

        //中间值抖动临时记录
        private float time;
        /// <summary>
        /// Start-to-target vector; big-line inner point i sits at i/(positionCount-1) of it before
        /// lifting and jitter.
        /// </summary>
        Vector3 deltaPos = Vector3.zero;

        [Tooltip("大的线的高度限制")]
        public float heightLimit = 2f;
        [Tooltip("大的线的长度限制")]
        public float lengthLimit = 9;
        [Range(0.1f, 0.9f), Tooltip("最大高度的X值距离人物占总长度的百分比")]
        public float maxPercent = 0.3f;

        /// <summary>
        /// 手上的特效结点
        /// </summary>
        public Transform startTrans;
        /// <summary>
        /// 目标的特效结点
        /// </summary>
        public Transform endTrans;

        /// <summary>
        /// Transforms actually followed, either the caller's or this component's own fallback
        /// nodes.
        /// </summary>
        private Transform usingStartTrans;
        private Transform usingEndTrans;

        /// <summary>
        /// Reset once per UpdateEffect call, not per small line, so the random walk carries on from
        /// one small line into the next.
        /// </summary>
        private Vector3 smallDeltaValue = Vector3.zero;


        /// <summary>
        /// With a null argument, the matching startTrans or endTrans field is used and moved to the
        /// default position, so that field must be assigned for the fallback to work.
        /// </summary>
        public void InitEffect(Transform startT, Transform endT, Vector3 defaultStart, Vector3 defaultEnd)
        {
            if(startT != null)
            {
                usingStartTrans = startT;
            }
            else
            {
                usingStartTrans = startTrans;
                usingStartTrans.position = defaultStart;
            }

            if(endT != null)
            {
                usingEndTrans = endT;
            }
            else
            {
                usingEndTrans = endTrans;
                usingEndTrans.position = defaultEnd;
            }
        }

        private void Update()
        {
            // Before InitEffect, or once a followed transform is destroyed, the lines keep their
            // last positions.
            if(usingStartTrans == null || usingEndTrans == null)
            {
                return;
            }
            UpdateEffect(usingStartTrans.position, usingEndTrans.position);
        }


        private float ymax;
        private float distance;
        private float deltaY;
        private float maxX;

        /// <summary>
        /// 刷新效果
        /// </summary>
        /// <param name="startPos">开始位置</param>
        /// <param name="targetPos">目标位置</param>
        public void UpdateEffect(Vector3 startPos, Vector3 targetPos)
        {
            deltaPos = targetPos - startPos;
            distance = Vector3.Distance(startPos, targetPos);
            smallDeltaValue = Vector3.zero;
            // Max over a one-element array returns that element, so ymax is not floored at zero:
            // with heightLimit 2 and lengthLimit 9, distance 4.5 gives 1, distance 9 gives 0 and
            // distance 18 gives -2, bending the arch below the straight line.
            ymax = Mathf.Max(new float[] { heightLimit - heightLimit / lengthLimit * distance });

            if (zhangxinBall)
            {
                zhangxinBall.transform.position = startPos;
            }
            if (targetBall)
            {
                targetBall.transform.position = targetPos;
            }
            if (targetBall2)
            {
                targetBall2.transform.position = targetPos;
            }
            // Counts down in seconds; the small lines are re-rolled on the frame it reaches zero
            // or less.
            time -= Time.deltaTime;
            #region 大的线的位置刷新
            for (int index = 0; index < renderBig.Length; index++)
            {
                renderBig[index].SetPosition(0, startPos);
                renderBig[index].SetPosition(renderBig[index].positionCount - 1, targetPos);

                for (int i = 1; i < renderBig[index].positionCount - 1; i++)
                {
                    // Index of the arch peak; 10 points with maxPercent 0.3 give ceil(3) = 3, so
                    // points 1 to 3 rise along SmoothStep to ymax.
                    maxX = Mathf.CeilToInt(renderBig[index].positionCount * maxPercent);
                    if (i <= maxX)
                    {
                        deltaY = Mathf.SmoothStep(0f, ymax, i * 1f / maxX);
                    }
                    else
                    {
                        // The fall divides by lengthLimit - maxX, not by the point count; with
                        // lengthLimit 9 and maxX 3, point 6 gets t = 0.5 (half height) and point 8
                        // gets t = 5/6. SmoothStep clamps t, so any point past lengthLimit sits on
                        // the straight line.
                        deltaY = Mathf.SmoothStep(ymax, 0f, (i - maxX) * 1f / (lengthLimit - maxX));
                    }
                    // Straight-line position, plus the arch height on world Y, plus per-axis
                    // jitter in ±randomBig.
                    renderBig[index].SetPosition(i, startPos + i * deltaPos / (renderBig[index].positionCount - 1) + new Vector3(0f, deltaY, 0f) + 
                        new Vector3(Random.Range(-randomBig, randomBig), Random.Range(-randomBig, randomBig), Random.Range(-randomBig, randomBig)));
                }
            }
            #endregion
            #region 小的线的位置刷新
            for (int index = 0; index < renderSmall.Length; index++)
            {
                renderSmall[index].SetPosition(0, startPos);
                renderSmall[index].SetPosition(renderSmall[index].positionCount - 1, targetPos);

                if (time <= 0)
                {
                    for (int i = 1; i < renderSmall[index].positionCount - 1; i++)
                    {
                        smallDeltaValue += new Vector3(Random.Range(-random, random), Random.Range(-random, random), Random.Range(-random, random));
                        smallDeltaValue = new Vector3(Mathf.Clamp(smallDeltaValue.x, -smallDeltaBigMax, smallDeltaBigMax),
                            Mathf.Clamp(smallDeltaValue.y, -smallDeltaBigMax, smallDeltaBigMax),
                            Mathf.Clamp(smallDeltaValue.z, -smallDeltaBigMax, smallDeltaBigMax));
                        // Reads the first big line at the same index, which was just set above, so
                        // renderBig needs at least one line with at least as many points as each
                        // small line.
                        renderSmall[index].SetPosition(i, renderBig[0].GetPosition(i) + smallDeltaValue);
                    }
                }
            }
            #endregion
      
            if (time <= 0)
            {
                // Reset only after all small lines are done, so they all re-roll on the same
                // frame.
                time = countingTime;
            }
        }

        /// <summary>
        /// 重置效果的位置
        /// </summary>
        /// <param name="setPos">需要设置的位置</param>
        public void ResetEffect(Vector3 setPos)
        {
            //大的位置重置
            for (int index = 0; index < renderBig.Length; index++)
            {
                for (int i = 0; i < renderBig[index].positionCount; i++)
                {
                    renderBig[index].SetPosition(i, setPos);
                }
            }
            //小的位置重置
            for (int index = 0; index < renderSmall.Length; index++)
            {
                for (int i = 0; i < renderSmall[index].positionCount; i++)
                {
                    renderSmall[index].SetPosition(i, setPos);
                }
            }
            // Zero makes the next UpdateEffect re-roll the small lines at once, because time goes
            // negative after subtracting the frame time.
            time = 0;
        }
    }
}
