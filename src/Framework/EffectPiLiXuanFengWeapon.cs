/*
 * Spins a set of effect pieces around a center point for a limited time and then destroys them.
 * Play records each piece's start time, sets damage ranges, and installs per-piece callbacks on
 * its UpdateTweenTool. The update callback calls FrameUpdate, which puts the piece on a circle of
 * the given radius at an angle that grows with elapsed time and also turns rotateObject. A
 * coroutine per piece destroys it after three quarters of its lifetime.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace Framework
{
    /// <summary>
    /// 霹雳旋风武器特效
    /// </summary>
    public class EffectPiLiXuanFengWeapon : MonoBehaviour
    {
        public delegate CallBack CallBack();

        /// <summary>
        /// 旋转weapon
        /// </summary>
        public GameObject rotateObject;

        /// <summary>
        /// 半径
        /// </summary>
        public float radius;

        /// <summary>
        /// 旋转中心
        /// </summary>
        public Vector3 center;

        /// <summary>
        /// （公转下）以前进方向的法线为轴，旋转一个角度
        /// </summary>
        public float RotateOnceInAngle;

        /// <summary>
        /// 开始公转位置（弧度）
        /// </summary>
        public float startRevolutionPos;

        /// <summary>
        /// 自转开始角度
        /// </summary>
        public float startSelfRotation;

        /// <summary>
        /// 持续时长
        /// </summary>
        public float duration;

        /// <summary>
        /// 公转速度（圈/秒）
        /// </summary>
        public float revolutionSpeed;

        /// <summary>
        /// 每帧更新系数（秒）
        /// </summary>
        public float framePerUpdate;

        /// <summary>
        /// 特效属性，具体可调试参数
        /// </summary>
        public PiLiXuanFengInspectorInfo[] propertyInfo;

        /// <summary>
        /// Holds the Time.time at which Play started each piece; FrameUpdate subtracts it to get
        /// elapsed time. A piece missing here is treated as having elapsed duration minus its
        /// lifetime.
        /// </summary>
        private Dictionary<GameObject, float> startTimes = new Dictionary<GameObject, float>();

        public void Play(long BuffInstanceId, float dotWeaponRange, CallBack callBack)
        {
            //每次扩大1和1.25倍伤害范围
            GetComponent<DoTQieGeFanWei>().Distance = dotWeaponRange * 2.25f;


            // The root collider range is set from center after the root's Distance becomes 2.25
            // times dotWeaponRange; each piece below gets the plain dotWeaponRange instead.
            DotWeaponHelper.setDoTColliderRange(BuffInstanceId, gameObject, center);

            foreach (PiLiXuanFengInspectorInfo pinfo in propertyInfo)
            {
                // A positive per-piece duration overrides the shared timing. With pinfo.duration 3
                // and radiusRate 2, the piece lives 3 s at speed scale 2. Without it, duration 4
                // and speedRate 0.5 give a 2 s life at scale 0.5.
                bool singleDuration = pinfo.duration > 0;

                UpdateTweenTool tweenTool = pinfo.updateObject.GetComponent<UpdateTweenTool>();

                // Captured before the rotation change below; FrameUpdate writes this original
                // value back on every update.
                Vector3 rotEular = pinfo.updateObject.transform.localEulerAngles;

                float rate = pinfo.speedRate;

                startTimes[pinfo.updateObject] = Time.time;

                tweenTool.enabled = true;
                //伤害范围大小控制
                DoTQieGeFanWei dotRange = pinfo.updateObject.GetComponent<DoTQieGeFanWei>();

                if (dotRange != null)
                {
                    dotRange.Distance = dotWeaponRange;
                    DotWeaponHelper.setDoTColliderRange(BuffInstanceId, pinfo.updateObject);
                }

                tweenTool.UpdateCallBack = delegate (float status)
                {
                    FrameTowards(rotEular, pinfo.updateObject, rotateObject, singleDuration ? pinfo.duration : duration * rate, singleDuration ? pinfo.radiusRate : rate);
                };

                tweenTool.UpdatePosCallBack = delegate ()
                {
                    // The null check covers callbacks that arrive after the coroutine has
                    // destroyed the piece, since a destroyed GameObject compares equal to null in
                    // Unity.
                    if (pinfo.updateObject != null)
                    {
                        pinfo.updateObject.transform.localPosition = Vector3.zero;
                    };
                };

                pinfo.updateObject.transform.localEulerAngles = new Vector3(rotEular.x, rotEular.y, rotEular.z + (rotateObject.transform.localEulerAngles.z - startSelfRotation));

                //延时删除
                IEnumerator coroutine = TimeDestory(singleDuration ? pinfo.duration : duration * rate, pinfo.updateObject);
                // The piece is destroyed at 0.75 of the same lifetime that drives its motion, for
                // example after 1.5 s for a 2 s lifetime.
                StartCoroutine(coroutine);
            }
        }

        public void FrameTowards(Vector3 rotEular, GameObject showObject, GameObject rotateObject, float lifeTime, float speedScale)
        {
            if (showObject != null)
            {
                FrameUpdate(rotEular, showObject, rotateObject, lifeTime, speedScale);
            }
        }

        void FrameUpdate(Vector3 rotEular, GameObject showObject, GameObject rotateObject, float lifeTime, float speedScale)
        {
            // Read before the piece is moved, so the axis comes from its right vector as it was at
            // the start of this update.
            Vector3 relative = showObject.transform.right.normalized;

            //每帧运动过程中，相对原点的高度随旋转中的转弯而变化，需要将物体位置矫正到同一水平面(y轴保持相同)
            //（这个实现只是为了正确性考虑，实际上obj刚生成时vector3.zero已经是处于水平面上了）
            Vector3 pos = center - showObject.transform.position;
            pos.y = 0;
            showObject.transform.Translate(pos, Space.World);

            float angle = 0f;
            // currTime is the time since the piece started. Once it reaches lifeTime, angle stays 0
            // and startRevolutionPos is not added.
            float startTime;
            float currTime = startTimes.TryGetValue(showObject, out startTime) ? Time.time - startTime : duration - lifeTime;
            if (currTime < lifeTime)
            {
                // Example: revolutionSpeed 0.5 turns per second, 1 s elapsed, speedScale 1 and
                // startRevolutionPos 0 give 180 degrees, so the piece sits at center plus
                // (-radius, 0, 0). startRevolutionPos is added to the degree value before the
                // conversion to radians.
                angle = (revolutionSpeed * 360 * currTime * speedScale) + startRevolutionPos;
            }
            angle *= Mathf.Deg2Rad;

            Vector3 offset = new Vector3(radius * Mathf.Cos(angle), 0, radius * Mathf.Sin(angle));
            showObject.transform.position = center + offset;

            //物体沿(先绕y然后)绕自身切线旋转(旋转轴有论证问题，不用数学推导而用实验使同步就不遇到这类问题了)

            relative = Vector3.Cross(relative, Vector3.up);//与公转的切线方向垂直
            // Converts the radian angle back to degrees because AngleAxis takes degrees.
            Quaternion angleAxis = Quaternion.AngleAxis(angle / Mathf.Deg2Rad, Vector3.up);//公转的大小
            relative = angleAxis * relative;//切线绕着y轴公转angle度

            relative = -relative;
            //relative可以理解为切线方向，会随着公转而变化的
            Quaternion angleAxis2 = Quaternion.AngleAxis(RotateOnceInAngle, relative);//以relative为轴，旋转rotateOnceAngle度
            showObject.transform.localRotation = angleAxis2;

            showObject.transform.localEulerAngles = rotEular;//重新设置原角度确保波光角度不会变成水面的情况（坐标震荡使得波光角度变色的罪魁祸首）

            //武器特效的武器本身额外旋转
            rotateObject.transform.Rotate(Vector3.forward, 360f * framePerUpdate);
        }

        /// <summary>
        /// Waits 0.75 of lifeTime, then destroys the piece unless it is already gone.
        /// </summary>
        IEnumerator TimeDestory(float lifeTime, GameObject destoryObject)
        {
            yield return new WaitForSeconds(lifeTime * 0.75f);

            if (destoryObject != null)
            {
                GameObject.Destroy(destoryObject);
            }
        }
    }
}
