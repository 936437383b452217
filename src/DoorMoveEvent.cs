/*
 * Slides a transform in a straight line between two local positions. Entering the area heads
 * toward to, and leaving heads back toward from. Move only sets a target and a direction. Update
 * then steps the position at moveSpeed units per second until it is within one frame's step of the
 * target, where it snaps.
 */
using DG.Tweening;
using Framework;
using UnityEngine;

public class DoorMoveEvent : SceneAreaActionBase
{
    public Transform moveTarget;
    public Vector3 from;
    public Vector3 to;
    public float moveSpeed;

    private Vector3 curPos;
    private Vector3 targetPos;
    private Vector3 originalMoveDir;
    private Vector3 moveDir;

    private bool sampling;

    void Awake()
    {
        curPos = from;
        originalMoveDir = (to - from).normalized;
    }

    private void Update()
    {
        if (sampling)
        {
            // Stops once the squared distance is at most the squared step. At speed 2 and 0.02 s
            // per frame the step is 0.04, so the door snaps within 0.04 units.
            curPos = curPos + moveDir * Time.deltaTime * moveSpeed;
            if ((curPos).SquareDistance(targetPos) <= Time.deltaTime * moveSpeed * Time.deltaTime * moveSpeed)
            {
                curPos = targetPos;
                sampling = false;
            }
            moveTarget.localPosition = curPos;
        }
    }

    void Move(bool reverse)
    {
        // A reversal mid-move starts from wherever curPos is now, because curPos is kept and not
        // reset.
        targetPos = reverse ? from : to;
        moveDir = reverse ? -originalMoveDir : originalMoveDir;
        sampling = true;
    }

    public override void OnObjectEnter(Transform t)
    {
        Move(false);
    }

    public override void OnObjectLeave(Transform t)
    {
        Move(true);
    }
}
