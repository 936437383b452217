/*
 * Turns a transform's local Euler x angle toward 45 degrees once the shared drawbridge flag is
 * raised. When it gets within one frame's step it snaps to the target and clears the flag. Awake
 * arms the turn and Update advances it each frame.
 */
using UnityEngine;

namespace Framework
{
    public class DrawbridgeRotateEvent : MonoBehaviour
    {
        public Transform rotateTarget;
        public Vector3 from;
        public Vector3 to;
        public float rotateSpeed;

        private Vector3 curLocalRot;
        private Vector3 targetLcoalRot;

        private Vector3 rotateDir;
        private bool sampling = false;
        private void Awake()
        {
            Rotate(false);
        }

        void Update()
        {
            if (sampling) {
                // Once curLocalRot has moved off zero, the turn keeps going even if the flag is
                // cleared elsewhere.
                if (DrawbridgeEvent.IsEcptoma || curLocalRot != Vector3.zero)
                {
                    curLocalRot += rotateDir * Time.deltaTime * rotateSpeed;
                    // C# % keeps the dividend's sign, so each angle stays within (-360, 360).
                    curLocalRot.x = curLocalRot.x % 360;
                    curLocalRot.y = curLocalRot.y % 360;
                    curLocalRot.z = curLocalRot.z % 360;
                    // Compared against the square of one frame's step. For example, speed 90 at
                    // 0.02 s gives a 1.8 degree step, so it snaps when within about 1.8 degrees.
                    if (curLocalRot.SquareDistance(targetLcoalRot) <= Time.deltaTime * rotateSpeed * Time.deltaTime * rotateSpeed)
                    { // 近似结束位置，直接让它到位，省去过渡过程
                        curLocalRot = targetLcoalRot;
                        sampling = false;
                        // Clearing the shared flag leaves any other bridge already turning to
                        // finish.
                        DrawbridgeEvent.IsEcptoma = false;
                    }
                    rotateTarget.localEulerAngles = curLocalRot;
                }
            }
        }

        private void Rotate(bool reverse) {
            targetLcoalRot = new Vector3(45, 0, 0);
            rotateDir = new Vector3(1, 0, 0);
            sampling = true;
        }
    }
}
