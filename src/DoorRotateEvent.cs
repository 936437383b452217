/*
 * Turns a transform between two local Euler angle sets. Entering heads toward to, and leaving
 * heads back toward from. Update steps all three angles at rotateSpeed degrees per second along
 * the straight line between them, then snaps to the target once within one frame's step.
 */
using Framework;
using UnityEngine;

public class DoorRotateEvent : SceneAreaActionBase
{
    public Transform rotateTarget;
    public Vector3 from;
    public Vector3 to;
    public float rotateSpeed;

    private Vector3 curLocalRot;
    private Vector3 targetLcoalRot;
    private Vector3 originalRotateDir;
    private Vector3 rotateDir;

    private bool sampling;

    void Awake()
    {
        curLocalRot = from;
        originalRotateDir = (to - from).normalized;
    }

    private void Update()
    {
        if (sampling)
        {
            curLocalRot = curLocalRot + rotateDir * Time.deltaTime * rotateSpeed;
            // The remainder keeps each component between -360 and 360. The stop test compares
            // these values directly with the target angles.
            curLocalRot.x = curLocalRot.x % 360;
            curLocalRot.y = curLocalRot.y % 360;
            curLocalRot.z = curLocalRot.z % 360;
            // Stops once the squared distance over all three angles is at most the squared step.
            // At 90 degrees per second and 0.02 s frames, the door snaps within 1.8 degrees.
            if ((curLocalRot).SquareDistance(targetLcoalRot) <= Time.deltaTime * rotateSpeed * Time.deltaTime * rotateSpeed)
            {
                curLocalRot = targetLcoalRot;
                sampling = false;
            }
            rotateTarget.localEulerAngles = curLocalRot;
        }
    }

    void Rotate(bool reverse)
    {
        targetLcoalRot = reverse ? from : to;
        rotateDir = reverse ? -originalRotateDir : originalRotateDir;
        sampling = true;
    }

    public override void OnObjectEnter(Transform t)
    {
        Rotate(false);
    }

    public override void OnObjectLeave(Transform t)
    {
        Rotate(true);
    }
}
