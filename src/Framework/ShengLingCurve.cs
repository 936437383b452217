/*
 * Moves one projectile toward a target Transform or a fixed point in two phases and calls a
 * callback on arrival. SetTarget or SetTargetPos measures the starting distance and calls
 * InitTargetData, which picks a random orbit radius, speed, turn direction, vertical drift and
 * start angle, choosing the near or far settings by comparing the distance with compareDistance.
 * Update waits delay seconds, then circles transObj in its parent's local space for rotateTime
 * seconds. After that it either steers toward the target with a gradually turning heading, or,
 * when useBeizer is set and the distance is at least 2.5, it follows a Bezier curve and then a
 * straight line. OnDisable resets the flight state so the object can be launched again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace Framework
{
    public class ShengLingCurve : MonoBehaviour
    {

        [Tooltip("直线运动速度")]
        public float lineMoveSpeed = 6;
        private float changeDirRateFar = 80;          //远近程转换时候偏移权重


        [Tooltip("旋转时间")]
        public float rotateTime = 1;

        //最小半径
        [Tooltip("怪物离得近时的绕的最小圆半径")]
        public float minRadiumsNear = 1;
        //最大半径
        [Tooltip("怪物离得近时的绕的最大圆半径")]
        public float maxRadiumsNear = 2;
        //y值变化率
        [Tooltip("怪物离得近时y值增加速率")]
        public float yAddRateNear = 1.5f;
        //最小旋转速度
        [Tooltip("怪物离得近时最小速度")]
        public float rotateMinSpeedNear = 180;
        //最大旋转速度
        [Tooltip("怪物离得近时最大速度")]
        public float rotateMaxSpeedNear = 360;
        //随机角度范围
        [Tooltip("怪物离得近是的旋转角度范围")]
        public Vector2 nearRotateRange = new Vector2(45, 90);

        //比较距离
        [Tooltip("比较怪物远近的距离")]
        public float compareDistance = 6;

        //最小旋转速度
        [Tooltip("怪物离得远时的绕的最小速度")]
        public float rotateMinSpeedFar = 100;
        //最大旋转速度
        [Tooltip("怪物离得远时的绕的最大速度")]
        public float rotateMaxSpeedFar = 200;
        //y值变化率
        [Tooltip("怪物离得远时y值增加速率")]
        public float yAddRateFar = 3;
        //最小半径
        [Tooltip("怪物离得远时的绕的最小圆半径")]
        public float minRadiumsFar = 1;
        //最大半径
        [Tooltip("怪物离得远时的绕的最大圆半径")]
        public float maxRadiumsFar = 2;


        [Tooltip("换算由曲线变直线时的速度，越大，速度越小")]
        public float changeDirOverMitiply = 3;        //换方向过渡速度系数

        [Tooltip("终点的Y值偏差")]
        public float endPointYOffset = 1;


        //运动方向
        private Vector3 speedVector = Vector3.zero;
        //朝向目标方向
        private Vector3 targetVector = Vector3.zero;

        //中心点相对位置
        private Vector2 center2D;
        //当前动画显示物体
        public Transform transObj;

        //延迟出现的时间
        [Tooltip("延迟出现的时间")]
        public float delay = 0;

        //围绕方向
        private int rotateAroundDir;
        //初始化时随机一个角度
        private float randomAngle;
        //随机一个围绕运动半径，让它围绕圆形都有分布
        private float randomRadiums;

        //y值方向
        private int yDirect;
        //旋转速度
        private float rotateSpeed;
        //y值增加速率
        private float yAddRate;

        //是否使用贝塞尔曲线
        public bool useBeizer = false;

        //盛灵球与敌人之间的距离
        private float distance;

        //初始位置
        private Vector3 initPos = Vector3.zero;

        /// <summary>
        /// Called on every frame that an arrival test passes. Nothing here disables the object, so
        /// a caller that needs a single call must guard it.
        /// </summary>
        private Action actionSkill;

        //运动时间计时器
        private float timer;

        [Tooltip("目标")]
        public Transform targetTrans;
        /// <summary>
        /// With a target Transform, this is refreshed each frame from the target, with Y replaced
        /// by initPos.y.
        /// </summary>
        private Vector3 targetPos;


        //用于围绕运动转直线运动的判断
        private bool isFrist = true;

        //贝塞尔曲线控制点
        private Vector3 beizerStartPos = Vector3.zero;
        private Vector3 controlPos01 = Vector3.zero;
        private Vector3 controlPos02 = Vector3.zero;
        private bool isSecondStep = false;
        private bool isThirdStep = false;

        private float controlTime = 0;

        private Vector3 bezierPos = Vector3.zero;

        //是否朝上
        private bool isUp;

        //延迟调用计时
        private float startTimer;

        private Vector3 bezierEndPos;

        private Vector3 desPos;

        private Bezier bezier;

        private float bezierTime = 0;

        private float temp;

        //速度
        private float moveSpeed = 0;

        //该方法 setTarget setTargetPos 需要再单独写一个Script来调用，该脚本是当作一个单独预制体在运行方法调用
        public void SetTarget(Transform target, Action action)
        {
            targetTrans = target;
            // targetTrans must be non-null. The distance is measured before InitTargetData moves
            // this transform.
            distance = Vector3.Distance(transform.position, targetTrans.position);

            InitTargetData(action);
        }

        public void SetTargetPos(Vector3 pos, Action action)
        {
            targetPos = pos;

            distance = Vector3.Distance(transform.position, pos);

            InitTargetData(action);
        }

        private void InitTargetData(Action action)
        {
            actionSkill = action;

            //发射点发生变化
            initPos = transform.parent.localToWorldMatrix.MultiplyPoint(new Vector3(0,1, 0));
            //设置初始角度
            Vector3 targetAngle = new Vector3(0, 0, 0);
            // A far target gets a pitch of exactly 90. A near one gets a random pitch from
            // distance*10 up to 90; for example, a distance of 3 gives 30 to 90. At exactly
            // compareDistance the pitch is 90, while the radius, speed and Y settings below use
            // the near set, because they test with >.
            if (distance >= compareDistance)
                targetAngle = new Vector3(90, 0, 0);
            else
                targetAngle = new Vector3(UnityEngine.Random.Range(distance * 10, 90), 0, 0);
            //设置位置偏差
            transform.localPosition = new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(0.5f, 1.5f), UnityEngine.Random.Range(0.5f, 1.5f));
            transform.localEulerAngles = targetAngle;
            //围绕运动随机一个角度
            float randomAngle = UnityEngine.Random.Range(0f, 360f);
            randomRadiums = distance > compareDistance ? UnityEngine.Random.Range(minRadiumsFar, maxRadiumsFar) : UnityEngine.Random.Range(minRadiumsNear,
                                maxRadiumsNear);
            //角度变化速率
            rotateSpeed = distance > compareDistance ? UnityEngine.Random.Range(rotateMinSpeedFar, rotateMaxSpeedFar) : UnityEngine.Random.Range(
                               rotateMinSpeedNear, rotateMaxSpeedNear);
            // The orbit centre sits on a circle of radius randomRadiums at randomAngle, in local
            // X/Z.
            center2D = new Vector2(Mathf.Cos(Mathf.Deg2Rad * randomAngle), Mathf.Sin(Mathf.Deg2Rad * randomAngle)).normalized * randomRadiums;
            //随机旋转方向
            int dir0 = UnityEngine.Random.Range(0, 2);
            // Maps a random 0 to +1 and a random 1 to -1.
            rotateAroundDir = dir0 * -1 + (1 - dir0);
            //随机y值变化方向  
            dir0 = UnityEngine.Random.Range(0, distance > compareDistance ? 1 : 2);
            yDirect = dir0 * -1 + (1 - dir0);

            //根据距离得到y轴变化速率
            yAddRate = distance > compareDistance ? yAddRateFar : yAddRateNear;

            // Starting 180 degrees around from the centre angle makes the first orbit point
            // cos(a+180)*r + cos(a)*r = 0 on each axis. The orbit therefore begins at the parent's
            // local X/Z origin, where OnDisable leaves transObj.
            this.randomAngle = 180 + randomAngle;
        }

        void Update()
        {
            //延迟执行
            if (startTimer < delay)
            {
                startTimer += Time.deltaTime;
                return;
            }

            if (targetTrans != null && targetTrans.gameObject.activeInHierarchy)
            {
                //y坐标保持一致，不需要再获取发射点，因为发射者的位置在发射过程是固定的
                targetPos = new Vector3(targetTrans.position.x, initPos.y, targetTrans.position.z);
            }
            //用于计时判断，围绕运动是前半段动画，下半段是追踪
            if (timer < rotateTime)
            {
                // The point on the circle plus the centre gives X/Z, while Y builds up from the
                // previous frame. For example, yAddRateNear 1.5 with yDirect -1 at 60 fps lowers Y
                // by 0.025 per frame.
                transObj.localPosition = new Vector3(Mathf.Cos(Mathf.Deg2Rad * randomAngle), 0, Mathf.Sin(Mathf.Deg2Rad * randomAngle)) * randomRadiums + new Vector3(center2D.x, transObj.localPosition.y + yAddRate * yDirect * Time.deltaTime, center2D.y);
                // The angle is in degrees and rotateSpeed in degrees per second. At 270 with
                // rotateTime 1, the orbit covers about three quarters of a turn.
                randomAngle += rotateSpeed * Time.deltaTime * rotateAroundDir;
            }
            else
            {
                // distance is the value measured at launch, so the choice of path is fixed for the
                // whole flight.
                if (!useBeizer || distance < 2.5f) //离得比较近
                {
                    //正常的物体渐变到目标方向
                    if (isFrist)
                    {

                        Vector3 posRotate = new Vector3(Mathf.Cos(Mathf.Deg2Rad * randomAngle), 0, Mathf.Sin(Mathf.Deg2Rad * randomAngle)) * randomRadiums + new Vector3(center2D.x, transObj.localPosition.y + yAddRate * yDirect * Time.deltaTime, center2D.y);
                        posRotate = transObj.parent.localToWorldMatrix.MultiplyPoint(posRotate); //从父节点的局部位置转换到全局位置 
                        // The next orbit point is used to find the current heading, so the chase
                        // starts along the orbit's tangent instead of turning sharply.
                        speedVector = (posRotate - transObj.position).normalized;

                        //得到目标位置方向
                        SetTargetVector();
                        //得到角度差
                        float degree = Mathf.Acos(Vector3.Dot(speedVector, targetVector)) * Mathf.Rad2Deg;
                        //根据角度差得到权重值
                        changeDirRateFar = degree * 3;
                        isFrist = false;
                    }

                    //用于第二阶段逻辑执行
                    UpdateSecondStepMove();
                }
                else
                {
                    //贝塞尔曲线：只执行一次
                    if (isFrist)
                    {

                        Vector3 posRotate = new Vector3(Mathf.Cos(Mathf.Deg2Rad * randomAngle), 0, Mathf.Sin(Mathf.Deg2Rad * randomAngle)) * randomRadiums + new Vector3(center2D.x, transObj.localPosition.y + yAddRate * yDirect * Time.deltaTime, center2D.y);
                        posRotate = transObj.parent.localToWorldMatrix.MultiplyPoint(posRotate);
                        speedVector = (posRotate - transObj.position).normalized;

                        isFrist = false;

                        //y坐标是否在上端
                        isUp = transObj.localPosition.y > 0 ? true : false;

                        //起点位置
                        beizerStartPos = transObj.position;

                        //曲线运动方向
                        desPos = (targetPos - initPos).normalized;
                        // Y is zeroed after normalizing, so the length is below 1 when targetPos
                        // and initPos differ in height.
                        desPos = new Vector3(desPos.x, 0, desPos.z);
                        //曲线运动结束点
                        bezierEndPos = initPos + new Vector3(transObj.localPosition.x > 0 ? UnityEngine.Random.Range(0f, 0.1f) : UnityEngine.Random.Range(-0.1f, 0),
                                       isUp ? UnityEngine.Random.Range(0, 0.1f) : UnityEngine.Random.Range(-0.1f, 0), transObj.localPosition.z > 0 ? UnityEngine.Random.Range(0, 0.1f) : UnityEngine.Random.Range(-0.1f, 0)) + 5 * desPos;

                        //设置控制点及结束点
                        controlPos01 = transObj.position + speedVector * Vector3.Distance(transObj.position, bezierEndPos) * 1 / 4;
                        controlPos02 = initPos;
                        isSecondStep = true;

                        bezier = new Bezier(new List<Vector3>() { beizerStartPos, controlPos01, controlPos02, bezierEndPos });
                    }
                    //第二段+第三段
                    else if (isSecondStep)
                    {
                        SecondBezier();
                    }
                    else
                    {
                        //攻击到目标点的判定
                        if ((targetPos.x - transObj.position.x) * (targetPos.x - transObj.position.x) + (targetPos.z - transObj.position.z) *
                                (targetPos.z - transObj.position.z) <= 0.25f)
                        {
                            if (actionSkill != null)
                                actionSkill();
                            return;
                        }

                        // A constant heading, set when the curve finished, at lineMoveSpeed.
                        transObj.position = transObj.position + speedVector * lineMoveSpeed * Time.deltaTime;
                    }
                }
            }

            // Keeps counting after rotateTime, but it is compared only against rotateTime.
            timer += Time.deltaTime;
        }

        //贝塞尔曲线第二段和第三段控制点判断
        private void SecondBezier()
        {
            // Arrival is tested in X/Z only, during the curve as well as after it.
            if (bezier != null && Vector2.Distance(new Vector2(transObj.position.x, transObj.position.z), new Vector2(targetPos.x,
                    targetPos.z)) < 0.5f)
            {
                if (actionSkill != null)
                    actionSkill();
                return;
            }
            bezierPos = bezier.GetPoint(bezierTime);
            transObj.position = bezierPos;
            // When the curve ends, the straight phase aims directly at targetPos, height included.
            if (bezierTime >= 1)
            {
                isSecondStep = false;
                speedVector = (targetPos - transObj.position).normalized;
            }
            // Advancing by 2 per second makes the curve take about half a second, whatever its
            // length.
            bezierTime += 2 * Time.deltaTime;
        }

        //贝塞尔三次曲线
        private Vector3 BezierPoint(Vector3 startPos, Vector3 endPos, Vector3 controlPos1, Vector3 controlPos2, float t)
        {
            temp = 1 - t;

            // Cubic Bernstein form. At t = 0.5 the four points are weighted 0.125, 0.375, 0.375
            // and 0.125.
            return temp * temp * temp * startPos + 3 * t * temp * temp * controlPos1 + 3 * t * t * temp * controlPos2 + t * t * t * endPos;
        }

        //目标方向
        private void SetTargetVector()
        {
            // The aim point is raised by endPointYOffset above targetPos.
            targetVector = (targetPos + new Vector3(0, endPointYOffset, 0) - transObj.position).normalized;

        }

        //正常的物体渐变到目标方向
        private void UpdateSecondStepMove()
        {
            // Arrival here is a full 3D distance to the raised aim point.
            if (Vector3.Distance(transObj.position, targetPos + new Vector3(0, endPointYOffset, 0)) < 0.5f)
            {
                if (actionSkill != null)
                    actionSkill();
                return;
            }
            //计算当前朝向和终点的方向的差值
            SetTargetVector();
            //求出差异程度
            float degree = Vector3.Angle(speedVector, targetVector) / changeDirRateFar;
            //偏差判定
            if (Mathf.Abs(degree) > 0.1f)
            {
                //轨迹变换的过程中，速度变小
                moveSpeed = lineMoveSpeed / changeDirOverMitiply;
                // Dividing by degree makes each step larger as the gap closes. At 60 fps with
                // degree 0.33, the heading moves about 5% of the way per frame.
                speedVector = Vector3.Slerp(speedVector, targetVector, Time.deltaTime / degree).normalized;
            }
            else
            {
                moveSpeed = lineMoveSpeed;
                speedVector = targetVector;
            }


            //运动
            transObj.position = transObj.position + speedVector * moveSpeed * Time.deltaTime;
        }

        private void OnDisable()
        {
            controlPos01 = Vector3.zero;
            controlPos02 = Vector3.zero;
            // Putting transObj back at the local origin matches where the next orbit starts.
            // changeDirRateFar and speedVector are recomputed at the next phase switch, because
            // isFrist becomes true again.
            transObj.localPosition =Vector3.zero;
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
