/*
 * Shows a list of scene objects one after another on a timer. After firstDelay, each entry waits
 * its own delay and is switched on. A separate coroutine then switches it off after its display
 * time, so display times can overlap later entries. After the last entry the routine waits
 * cycleInterval and repeats while loop is true.
 */
using UnityEngine;
using UnityEngine.Rendering;
using Framework;
using UnityEngine.AI;
using System.Collections.Generic;
using System.Collections;


public class NodeShowCtr :MonoBehaviour {

    [Header("序列设置")]
    [Tooltip("节点序列数组，按顺序控制多个节点的显示")]
    public NodeSequence[] nodes;

    [Header("循环设置")]
    [Tooltip("整个序列开始前的首次延迟时间（秒）")]
    public float firstDelay = 1f;
    [Tooltip("一个完整循环结束后，到下一个循环开始的间隔时间（秒）")]
    public float cycleInterval = 10f;
    [Tooltip("是否循环执行节点显示序列")]
    public bool loop = true;

    void Start()
    {
        StartCoroutine(SequenceRoutine());
    }

    IEnumerator SequenceRoutine()
    {
        // 初始延迟（使第一个循环的效果与后续循环一致）
        yield return new WaitForSeconds(firstDelay);
        // loop is tested only after the cycle interval, so turning it off mid-cycle still lets
        // that cycle and its wait finish.
        do
        {
            // The nodes array is read afresh at the start of each cycle, so changes made between
            // cycles apply to the next one.
            foreach (var nodeSeq in nodes)
            {
                // 等待前一个节点展示后的延迟
                yield return new WaitForSeconds(nodeSeq.delayAfterPrevious);

                // Entries with no object still spend their delay, which keeps the timing of the
                // entries after them.
                if (nodeSeq.node != null)
                {
                    // 显示节点
                    nodeSeq.node.SetActive(true);
                    // 停留指定时间后隐藏
                    StartCoroutine(HideAfterDelay(nodeSeq.node, nodeSeq.displayTime));
                }
            }

            // 完成一个完整循环后，等待下一个循环前的间隔
            yield return new WaitForSeconds(cycleInterval);
        }
        while (loop);
    }

    IEnumerator HideAfterDelay(GameObject node, float delay)
    {
        yield return new WaitForSeconds(delay);
        node.SetActive(false);
    }

    // 自定义数据结构，用于描述每个节点的显示顺序和时间
    [System.Serializable]
    public class NodeSequence
    {
        [Tooltip("要控制的节点对象")]
        public GameObject node;
        [Tooltip("在前一个节点显示后，延迟多少秒显示当前节点")]
        public float delayAfterPrevious;
        [Tooltip("当前节点显示的时间长度（秒）")]
        public float displayTime = 3f;
    }
}
