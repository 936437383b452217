/*
 * Draws jittering lightning lines with one or more LineRenderers. Each line runs from a random
 * start point at height startY to a random end point whose height is drawn from endYRandom, both
 * shifted by desPos. The points in between are spread along that segment and pushed sideways at
 * random. Update re-rolls the endpoints every randomTime and the inner points every countingTime,
 * and disabling collapses every point to Vector3.zero.
 */
using UnityEngine;

namespace Framework
{
public class EffectLongJuanFeng : MonoBehaviour
{
    [Tooltip("特效线随机半径")]
    public float random = 0.3f;

    [Tooltip("特效偏移")]
    public Vector3 desPos = Vector3.zero;

    [Tooltip("起始端Y")]
    public float startY;

    [Tooltip("起始端坐标随机范围")]
    public float randomStartPosRange;

    [Tooltip("末端Y")]
    public Vector2 endYRandom;

    [Tooltip("末端坐标随机范围")]
    public float randomEndPosRange;

    [Tooltip("顶上和底下随机频率")]
    public float randomTime = 0.2f;

    [Tooltip("闪电跳动频率")]
    public float countingTime = 0.1f;

    [Tooltip("LineRender闪电")]
    public LineRenderer[] renders;

    [Tooltip("偏移")]
    private Vector3 deltaPos = Vector3.zero;

    [Tooltip("高度限制")]
    public float heightLimit = 2;
    
        /// <summary>
        /// These countdowns drive endpoint refresh and inner-point refresh, falling in the fixed
        /// 0.02 steps that Update subtracts.
        /// </summary>
        private float timer;
        private float timec;

        private void OnEnable()
        {
            timer = randomTime;
            timec = countingTime;
            for (int i = 0; i < renders.Length; i++)
            {
                // startPos and endPos are shared scratch fields that are overwritten for each
                // renderer in turn.
                startPos = new Vector3(UnityEngine.Random.Range(-randomStartPosRange, randomStartPosRange), startY, UnityEngine.Random.Range(-randomStartPosRange, randomStartPosRange));
                endPos = new Vector3(UnityEngine.Random.Range(-randomEndPosRange, randomEndPosRange), UnityEngine.Random.Range(endYRandom.x, endYRandom.y), UnityEngine.Random.Range(-randomEndPosRange, randomEndPosRange));
                renders[i].SetPosition(0, startPos + desPos);
                renders[i].SetPosition(renders[i].positionCount - 1, endPos + desPos);
                // Only indices 1 through positionCount-2 are jittered, so the two ends keep the
                // rolled points exactly.
                for (int j = 1; j < renders[i].positionCount - 1; j++)
                {
                    renders[i].SetPosition(j, GetLineRandomPoint(startPos + desPos, endPos + desPos, (float)j / (float)renders[i].positionCount, true));
                }
            }
        }

        private Vector3 startPos;
        private Vector3 endPos;
        /// <summary>
        /// Takes the point at fraction per along the segment and moves it by a random offset whose
        /// X and Z lie within ±random. Y is chosen so that the offset is perpendicular to the
        /// segment, meaning its dot product with end minus start is zero; for a segment of (1,1,0)
        /// and nx 0.2, dy is -0.2. A near-flat segment gets dy 0, and heightLimit clamps dy in
        /// either direction.
        /// </summary>
        private Vector3 GetLineRandomPoint(Vector3 startPos, Vector3 endPos, float per, bool isStart)
        {
            Vector3 p = Vector3.Lerp(startPos, endPos, per);
            float nx = UnityEngine.Random.Range(-random, random);
            float nz = UnityEngine.Random.Range(-random, random);
            Vector3 sub = endPos - startPos;
            float dy = Mathf.Approximately(sub.y, 0f) ? 0f : -(sub.x * nx + sub.z * nz) / sub.y;
            float ny = p.y + Mathf.Clamp(dy, -heightLimit, heightLimit);
            return new Vector3(p.x + nx, ny, p.z + nz);
        }

        void Update()
        {
            // The countdown falls by a fixed 0.02 each frame rather than by Time.deltaTime. With
            // the default randomTime of 0.2, the endpoints therefore re-roll every 10 frames
            // whatever the frame rate.
            timer -= 0.02f;
            timec -= 0.02f;
            for (int i = 0; i < renders.Length; i++)
            {
                if (timer <= 0f)
                {
                    startPos = new Vector3(UnityEngine.Random.Range(-randomStartPosRange, randomStartPosRange), startY, UnityEngine.Random.Range(-randomStartPosRange, randomStartPosRange));
                    endPos = new Vector3(UnityEngine.Random.Range(-randomEndPosRange, randomEndPosRange), UnityEngine.Random.Range(endYRandom.x, endYRandom.y), UnityEngine.Random.Range(-randomEndPosRange, randomEndPosRange));
                    renders[i].SetPosition(0, startPos + desPos);
                    renders[i].SetPosition(renders[i].positionCount - 1, endPos + desPos);
                }
                if (timec <= 0f)
                {
                    for (int j = 1; j < renders[i].positionCount - 1; j++)
                    {
                        // Inner points are rebuilt from the renderer's current endpoints, which
                        // already include desPos, so no offset is added here.
                        renders[i].SetPosition(j, GetLineRandomPoint(renders[i].GetPosition(0), renders[i].GetPosition(renders[i].positionCount - 1), (float)j / (float)renders[i].positionCount, true));
                    }
                }
            }
            // Timers are reset only after the loop, so every renderer sees the same expired timer
            // within a frame.
            if (timer <= 0f)
            {
                timer = randomTime;
            }
            if (timec <= 0f)
            {
                timec = countingTime;
            }
        }
        #region 改为对象池之后，在回收之前重置特效

        private void OnDisable()
        {
            ResetEffect(Vector3.zero);
        }
        /// <summary>
        /// Collapses every point of every line onto setPos and zeroes both timers, so the next
        /// Update re-rolls both the endpoints and the inner points at once.
        /// </summary>
        public void ResetEffect(Vector3 setPos)
        {
            for (int i = 0; i < renders.Length; i++)
                for (int j = 0; j < renders[i].positionCount; j++)
                {
                    renders[i].SetPosition(j, setPos);
                }
            timer = 0f;
            timec = 0f;
        }

        #endregion
    
}
}
