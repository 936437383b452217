/*
 * Makes a LineRenderer flicker by jittering each point around its authored position. Awake records
 * every point's position and pairs it with a per-axis jitter half-width from offset. Each jitter
 * rebuilds a point as that base plus a random vector, so the movement never accumulates. Endpoints
 * re-roll every randomTime and inner points every countingTime, and disabling collapses the line.
 */
using UnityEngine;

namespace Framework
{
/// <summary>
/// Holds the base position of one line point and the half-width of its random jitter on each axis.
/// </summary>
[System.Serializable]
public class Tornado
{
    public Vector3 pos;
    public Vector3 offset;
}

[RequireComponent(typeof(LineRenderer))]
public class EffectTornado : MonoBehaviour
{
    [Tooltip("顶上和底下跳动频率")]
    public float randomTime = 0.2f;

    [Tooltip("中间点跳动频率")]
    public float countingTime = 0.1f;

    [Tooltip("随机偏移信息")]
    public Vector3[] offset;

    private float timer;
    private float timec;
    private LineRenderer lineRenderer;
    private Vector3 tempPos;
    private Vector3 tempRandom;
    Tornado[] infoList;


    private void Awake()
    {
        lineRenderer = GetComponent<LineRenderer>();
        // offset needs at least positionCount entries, or indexing it throws in Awake. Positions
        // are captured here, before any reset, so they keep the authored shape.
        infoList = new Tornado[lineRenderer.positionCount];
        for (int i = 0; i < lineRenderer.positionCount; i++)
        {
            infoList[i] = new Tornado();
            infoList[i].pos = lineRenderer.GetPosition(i);
            infoList[i].offset = offset[i];
        }
    }

    private void OnEnable()
    {
        timer = randomTime;
        timec = countingTime;
        tempPos = infoList[0].pos;
        tempRandom = infoList[0].offset;
        // With pos (0,1,0) and offset (0.1,0,0.1), the point lands with x and z within ±0.1 and y
        // exactly 1.
        lineRenderer.SetPosition(0, tempPos + new Vector3(Random.Range(-tempRandom.x, tempRandom.x), Random.Range(-tempRandom.y, tempRandom.y), Random.Range(-tempRandom.z, tempRandom.z)));
        tempPos = infoList[infoList.Length - 1].pos;
        tempRandom = infoList[infoList.Length - 1].offset;
        lineRenderer.SetPosition(infoList.Length - 1, tempPos + new Vector3(Random.Range(-tempRandom.x, tempRandom.x), Random.Range(-tempRandom.y, tempRandom.y), Random.Range(-tempRandom.z, tempRandom.z)));
        for (int i = 1; i < lineRenderer.positionCount - 1; i++)
        {
            tempPos = infoList[i].pos;
            tempRandom = infoList[i].offset;
            lineRenderer.SetPosition(i, tempPos + new Vector3(Random.Range(-tempRandom.x, tempRandom.x), Random.Range(-tempRandom.y, tempRandom.y), Random.Range(-tempRandom.z, tempRandom.z)));
        }
    }

    private void Update()
    {
        // Timers fall in fixed 0.02 steps per frame, so the default countingTime of 0.1 refreshes
        // the inner points every 5 frames.
        timer -= 0.02f;
        timec -= 0.02f;
        if (timer <= 0f)
        {
            tempPos = infoList[0].pos;
            tempRandom = infoList[0].offset;
            lineRenderer.SetPosition(0, tempPos + new Vector3(Random.Range(-tempRandom.x, tempRandom.x), Random.Range(-tempRandom.y, tempRandom.y), Random.Range(-tempRandom.z, tempRandom.z)));
            tempPos = infoList[infoList.Length - 1].pos;
            tempRandom = infoList[infoList.Length - 1].offset;
            lineRenderer.SetPosition(infoList.Length - 1, tempPos + new Vector3(Random.Range(-tempRandom.x, tempRandom.x), Random.Range(-tempRandom.y, tempRandom.y), Random.Range(-tempRandom.z, tempRandom.z)));
        }
        if (timec <= 0f)
        {
            for (int i = 1; i < lineRenderer.positionCount - 1; i++)
            {
                tempPos = infoList[i].pos;
                tempRandom = infoList[i].offset;
                lineRenderer.SetPosition(i, tempPos + new Vector3(Random.Range(-tempRandom.x, tempRandom.x), Random.Range(-tempRandom.y, tempRandom.y), Random.Range(-tempRandom.z, tempRandom.z)));
            }
        }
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
    /// Collapses the drawn line onto setPos while infoList keeps the base positions, so the next
    /// jitter restores the shape. The zeroed timers make the next Update re-roll every point.
    /// </summary>
    public void ResetEffect(Vector3 setPos)
    {
        for (int i = 0; i < lineRenderer.positionCount; i++)
        {
            lineRenderer.SetPosition(i, setPos);
        }
        timer = 0f;
        timec = 0f;
    }

    #endregion
}
}
