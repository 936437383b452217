/*
 * Flies one projectile toward a target in phases. After delay seconds it circles for rotateTime
 * seconds in the XZ plane of transObj's parent while drifting up or down. It then either steers
 * toward the target with a gradually turning velocity, or follows a cubic Bezier curve and then a
 * straight line. SetTarget or SetTargetPos must be called first, since they set the distance,
 * circle and callback that Update reads, and the distance selects the near or far settings. The
 * callback runs once the projectile is within 0.5 units of its target point, and OnDisable resets
 * the phase state for another launch.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace Framework
{
    public class XingYunHuoLianDanDao : MonoBehaviour
    {
        public Transform transObj;

        [Tooltip("目标")]
        public Transform targetTrans;

        [Tooltip("延迟出现的时间")]
        public float delay;

        [Tooltip("直线运动速度")]
        public float lineMoveSpeed = 6f;

        [Tooltip("旋转时间")]
        public float rotateTime = 1f;

        [Tooltip("怪物离得近时的绕的最小圆半径")]
        public float minRadiumsNear = 1f;

        [Tooltip("怪物离得近时的绕的最大圆半径")]
        public float maxRadiumsNear = 2f;

        [Tooltip("怪物离得近时y值增加速率")]
        public float yAddRateNear = 1.5f;

        [Tooltip("怪物离得近时最小速度")]
        public float rotateMinSpeedNear = 180f;

        [Tooltip("怪物离得近时最大速度")]
        public float rotateMaxSpeedNear = 360f;

        [Tooltip("怪物离得近是的旋转角度范围")]
        public Vector2 nearRotateRange = new Vector2(45f, 90f);

        [Tooltip("比较怪物远近的距离")]
        public float compareDistance = 6f;

        [Tooltip("怪物离得远时的绕的最小速度")]
        public float rotateMinSpeedFar = 100f;

        [Tooltip("怪物离得远时的绕的最大速度")]
        public float rotateMaxSpeedFar = 200f;

        [Tooltip("怪物离得远时y值增加速率")]
        public float yAddRateFar = 3f;

        [Tooltip("怪物离得远时的绕的最小圆半径")]
        public float minRadiumsFar = 1f;

        [Tooltip("怪物离得远时的绕的最大圆半径")]
        public float maxRadiumsFar = 2f;

        [Tooltip("换算由曲线变直线时的速度，越大，速度越小")]
        public float changeDirOverMitiply = 3f;

        [Tooltip("终点的Y值偏差")]
        public float endPointYOffset = 1f;

        public bool useBeizer;

        private Vector2 center2D;
        private int rotateAroundDir;
        private float randomAngle;
        private float randomRadiums;
        private int yDirect;
        private float rotateSpeed;
        private float yAddRate;
        private float distance;
        private Action actionSkill;
        private float timer;
        private Vector3 targetPos;
        private bool isSecondStep;
        private bool isThirdStep;
        private float controlTime;
        private bool isUp;
        private float startTimer;
        private Vector3 bezierEndPos;
        private Vector3 desPos;
        private Bezier bezier;
        private float bezierTime;
        private float temp;
        private float moveSpeed;

        private float changeDirRateFar = 80f;
        private Vector3 speedVector = Vector3.zero;
        private Vector3 targetVector = Vector3.zero;
        private Vector3 initPos = Vector3.zero;
        private bool isFrist = true;
        private Vector3 beizerStartPos = Vector3.zero;
        private Vector3 controlPos01 = Vector3.zero;
        private Vector3 controlPos02 = Vector3.zero;
        private Vector3 bezierPos = Vector3.zero;

        public void SetTarget(Transform target, Action action)
        {
            targetTrans = target;
            distance = Vector3.Distance(transform.position, targetTrans.position);
            InitTargetData(action, UnityEngine.Random.Range(0f, 360f));
        }

        public void SetTargetPos(Vector3 pos, Action action, float centerAngle)
        {
            targetPos = pos;
            distance = Vector3.Distance(transform.position, pos);
            InitTargetData(action, centerAngle);
        }

        private void InitTargetData(Action action, float centerAngle)
        {
            actionSkill = action;
            // Reference point one unit above the parent's origin, in world space; the tracked
            // target's height and the Bezier curve are anchored on it, and transform.parent must
            // exist.
            initPos = transform.parent.localToWorldMatrix.MultiplyPoint(new Vector3(0, 1, 0));
            var startEuler = new Vector3(0, 0, 0);
            if (distance >= compareDistance)
            {
                startEuler = new Vector3(90, 0, 0);
            }
            else
            {
                // Near targets get a random pitch from distance * 10 up to 90 degrees, so at
                // distance 3 it lies between 30 and 90; far targets always get 90.
                startEuler = new Vector3(UnityEngine.Random.Range(distance * 10, 90f), 0, 0);
            }
            transform.localPosition = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(0.5f, 1.5f), UnityEngine.Random.Range(0.5f, 1.5f));
            transform.localEulerAngles = startEuler;
            randomRadiums = distance > compareDistance ? UnityEngine.Random.Range(minRadiumsFar, maxRadiumsFar) : UnityEngine.Random.Range(minRadiumsNear, maxRadiumsNear);
            rotateSpeed = distance > compareDistance ? UnityEngine.Random.Range(rotateMinSpeedFar, rotateMaxSpeedFar) : UnityEngine.Random.Range(rotateMinSpeedNear, rotateMaxSpeedNear);
            center2D = new Vector2(Mathf.Cos(Mathf.Deg2Rad * centerAngle), Mathf.Sin(Mathf.Deg2Rad * centerAngle)).normalized * randomRadiums;
            var randomSign = UnityEngine.Random.Range(0, 2);
            // Maps 0 to +1 and 1 to -1, choosing the turning direction at random.
            rotateAroundDir = randomSign * -1 + (1 - randomSign);
            randomSign = UnityEngine.Random.Range(0, distance > compareDistance ? 1 : 2);
            // For far targets, Random.Range(0, 1) on ints only returns 0, so yDirect is always +1
            // and the projectile climbs; near targets climb or sink at random.
            yDirect = randomSign * -1 + (1 - randomSign);
            yAddRate = distance > compareDistance ? yAddRateFar : yAddRateNear;
            // Starting opposite the centre puts the first circle point at the local origin in XZ:
            // with centerAngle 0 and radius 1 the centre is (1, 0), and angle 180 gives (-1, 0) +
            // (1, 0) = (0, 0).
            randomAngle = 180 + centerAngle;
        }

        private void Update()
        {
            if (startTimer < delay)
            {
                startTimer += Time.deltaTime;
                return;
            }
            if (targetTrans != null && targetTrans.gameObject.activeInHierarchy)
            {
                // A live target is followed on the horizontal plane only, at the height of
                // initPos.
                targetPos = new Vector3(targetTrans.position.x, initPos.y, targetTrans.position.z);
            }
            if (timer < rotateTime)
            {
                // The circling position is rebuilt each frame from the angle, so x and z stay on
                // the circle while y accumulates yAddRate * yDirect per second.
                transObj.localPosition = new Vector3(Mathf.Cos(randomAngle * Mathf.Deg2Rad), 0, Mathf.Sin(randomAngle * Mathf.Deg2Rad)) * randomRadiums
                    + new Vector3(center2D.x, transObj.localPosition.y + yAddRate * yDirect * Time.deltaTime, center2D.y);
                randomAngle += rotateSpeed * Time.deltaTime * rotateAroundDir;
            }
            else if (!useBeizer || distance < 2.5f)
            {
                // Steering mode, used when Bezier is off or the target is under 2.5 units away. On
                // its first frame it takes the circle's tangent as the starting velocity and sets
                // changeDirRateFar to three times the angle still to turn.
                if (isFrist)
                {
                    var nextPos = new Vector3(Mathf.Cos(randomAngle * Mathf.Deg2Rad), 0, Mathf.Sin(randomAngle * Mathf.Deg2Rad)) * randomRadiums
                        + new Vector3(center2D.x, transObj.localPosition.y + yAddRate * yDirect * Time.deltaTime, center2D.y);
                    nextPos = transObj.parent.localToWorldMatrix.MultiplyPoint(nextPos);
                    speedVector = (nextPos - transObj.position).normalized;
                    SetTargetVector();
                    var turnAngle = Mathf.Acos(Vector3.Dot(speedVector, targetVector)) * Mathf.Rad2Deg;
                    // For a 60 degree turn this is 180, so turnRate starts at 60 / 180 = 1/3.
                    changeDirRateFar = turnAngle * 3;
                    isFrist = false;
                }
                UpdateSecondStepMove();
            }
            else if (isFrist)
            {
                // Bezier mode, first frame after circling: builds the curve and moves nothing this
                // frame.
                var nextPos = new Vector3(Mathf.Cos(randomAngle * Mathf.Deg2Rad), 0, Mathf.Sin(randomAngle * Mathf.Deg2Rad)) * randomRadiums
                    + new Vector3(center2D.x, transObj.localPosition.y + yAddRate * yDirect * Time.deltaTime, center2D.y);
                nextPos = transObj.parent.localToWorldMatrix.MultiplyPoint(nextPos);
                speedVector = (nextPos - transObj.position).normalized;
                isFrist = false;
                isUp = transObj.localPosition.y > 0;
                beizerStartPos = transObj.position;
                desPos = (targetPos - initPos).normalized;
                desPos = new Vector3(desPos.x, 0, desPos.z);
                // The end point is five units from initPos in the horizontal direction of the
                // target, nudged by up to 0.1 on each axis toward the side the projectile is on.
                bezierEndPos = initPos + new Vector3(
                    transObj.localPosition.x > 0 ? UnityEngine.Random.Range(0f, 0.1f) : UnityEngine.Random.Range(-0.1f, 0f),
                    isUp ? UnityEngine.Random.Range(0f, 0.1f) : UnityEngine.Random.Range(-0.1f, 0f),
                    transObj.localPosition.z > 0 ? UnityEngine.Random.Range(0f, 0.1f) : UnityEngine.Random.Range(-0.1f, 0f)) + 5 * desPos;
                // The first control point continues the circle tangent for a quarter of the
                // distance to the end, and the second bends the curve toward initPos.
                controlPos01 = transObj.position + speedVector * Vector3.Distance(transObj.position, bezierEndPos) / 4;
                controlPos02 = initPos;
                isSecondStep = true;
                bezier = new Bezier(new List<Vector3>() { beizerStartPos, controlPos01, controlPos02, bezierEndPos });
            }
            else if (isSecondStep)
            {
                SecondBezier();
            }
            else
            {
                // Straight phase: a squared horizontal distance of 0.25 or less means within 0.5
                // units. This branch returns before moving, so the callback runs again on every
                // later frame while the projectile stays there.
                if ((targetPos.x - transObj.position.x) * (targetPos.x - transObj.position.x) + (targetPos.z - transObj.position.z) * (targetPos.z - transObj.position.z) <= 0.25f)
                {
                    if (actionSkill != null)
                    {
                        actionSkill();
                    }
                    return;
                }
                // The direction was fixed when the curve ended and is not re-aimed at a moving
                // target.
                transObj.position += speedVector * lineMoveSpeed * Time.deltaTime;
            }
            timer += Time.deltaTime;
        }

        private void SecondBezier()
        {
            if (bezier != null && Vector2.Distance(new Vector2(transObj.position.x, transObj.position.z), new Vector2(targetPos.x, targetPos.z)) < 0.5f)
            {
                if (actionSkill != null)
                {
                    actionSkill();
                }
                return;
            }
            // bezierTime grows by 2 per second, so the curve takes about half a second. Once a
            // value of 1 or more has been used, the flight switches to the straight phase, aimed
            // at the target.
            bezierPos = bezier.GetPoint(bezierTime);
            transObj.position = bezierPos;
            if (bezierTime >= 1)
            {
                isSecondStep = false;
                speedVector = (targetPos - transObj.position).normalized;
            }
            bezierTime += 2 * Time.deltaTime;
        }

        private Vector3 BezierPoint(Vector3 startPos, Vector3 endPos, Vector3 controlPos1, Vector3 controlPos2, float t)
        {
            temp = 1 - t;
            // Cubic Bernstein form: t = 0 gives startPos, t = 1 gives endPos, and the two control
            // points shape the path between them.
            return temp * temp * temp * startPos + 3 * t * temp * temp * controlPos1 + 3 * t * t * temp * controlPos2 + t * t * t * endPos;
        }

        private void SetTargetVector()
        {
            // The aim point is endPointYOffset above targetPos, so steering arrives above the
            // horizontal target point.
            targetVector = (targetPos + new Vector3(0, endPointYOffset, 0) - transObj.position).normalized;
        }

        private void UpdateSecondStepMove()
        {
            if (Vector3.Distance(transObj.position, targetPos + new Vector3(0, endPointYOffset, 0)) < 0.5f)
            {
                if (actionSkill != null)
                {
                    actionSkill();
                }
                return;
            }
            SetTargetVector();
            // While the ratio of the remaining turn to changeDirRateFar is above 0.1, the
            // projectile slows to lineMoveSpeed / changeDirOverMitiply and turns by Slerp with
            // fraction dt / turnRate, which grows as the angle shrinks. In the 60 degree example,
            // turning continues until about 18 degrees remain; then the velocity snaps onto the
            // target at full speed.
            var turnRate = Vector3.Angle(speedVector, targetVector) / changeDirRateFar;
            if (Mathf.Abs(turnRate) > 0.1f)
            {
                moveSpeed = lineMoveSpeed / changeDirOverMitiply;
                speedVector = Vector3.Slerp(speedVector, targetVector, Time.deltaTime / turnRate).normalized;
            }
            else
            {
                moveSpeed = lineMoveSpeed;
                speedVector = targetVector;
            }
            transObj.position += speedVector * moveSpeed * Time.deltaTime;
        }

        private void OnDisable()
        {
            controlPos01 = Vector3.zero;
            controlPos02 = Vector3.zero;
            // Resets the position to the parent origin, with the delay, circle and Bezier timers
            // at zero and isFrist set, so the next SetTarget call starts a full flight.
            transObj.localPosition = Vector3.zero;
            timer = 0;
            isFrist = true;
            targetTrans = null;
            isSecondStep = false;
            isThirdStep = false;
            controlTime = 0;
            bezierTime = 0;
            startTimer = 0;
        }
    }
}
