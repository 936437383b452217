/*
 * Animates a weapon object in a horizontal circle around this transform for a set time, and draws
 * delayed, faded copies of its mesh as instanced after-images. Play finds the first skinned or
 * plain mesh renderer under this object, builds one effect renderer per submesh and starts the
 * loop. Update then moves the weapon and pushes after-image matrices and alphas to the shared
 * effect buffer every framePerUpdate frames. Positions are tracked in turns, where 1 is a full
 * circle, starting from this transform's yaw. The callback fires once when the duration ends, and
 * disabling or destroying the object removes its buffer entries under the same rid.
 */
using System;
using UnityEngine;
using XLua;
using System.Security.Cryptography;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Framework
{
    [LuaCallCSharp]
    public class EffectPiLiXuanFengWeapon : MonoBehaviour
    {
        [Tooltip("需要旋转的物体")]
        public GameObject rotateObject;

        [Tooltip("半径")]
        public float radius = 1.5f;

        [Tooltip("圆心")]
        public Vector3 center = Vector3.zero;

        /// <summary>
        /// Current revolution position in turns; whole turns only add full circles, since the value
        /// goes through sin and cos of 2π times itself.
        /// </summary>
        [Tooltip("旋转位置")]
        float RevolutionPos;

        [Tooltip("初始公转位置")]
        [Range(0, 1)]
        public float startRevolutionPos;

        [Tooltip("初始自转角度")]
        public float startSelfRotation;

        /// <summary>
        /// With 90, the weapon spins once about itself for every quarter circle it travels.
        /// </summary>
        [Tooltip("公转多少度自转一周")]
        public float RotateOnceInAngle = 90;

        [Tooltip("持续时间")]
        public float duration = 1f;

        [Tooltip("公转速度")]
        public float revolutionSpeed = 1f;

        /// <summary>
        /// With 3, the weapon and after-images refresh on one frame out of every three, while the
        /// timer still advances every frame.
        /// </summary>
        [Tooltip("每几帧刷新一次")]
        public float framePerUpdate = 1f;

        [Tooltip("残影信息")]
        public PiLiXuanFengInspectorInfo[] propertyInfo;

        /// <summary>
        /// Scratch lists that are rebuilt on every refresh and handed to each effect renderer.
        /// </summary>
        private PiLiXuanFengProperty propertyList = new PiLiXuanFengProperty();

        private float curAngle = 0f;
        private float selfRotateAngle = 0f;
        private float rx;
        private float ry;
        private float startValue;

        public delegate void CallBack();
        private CallBack callBack;

        private PiLiXuanFengEffectRender[] PLXFRenderers = null;
        private float timer = 0f;
        /// <summary>
        /// Key for this effect's entries in the shared effect buffer; set by Play.
        /// </summary>
        private long rid;
        private bool isStart = false;
        private float curFrame;
        private float startShadowValue;
        private float durationFactor;
        private float revolutionSpeedFactor;
        private Vector3 modelSize;

        private void InitEffect(Mesh mesh, Material[] mats)
        {
            InitData();
            // Each submesh i is paired with mats[i]; a submesh without a material is not drawn.
            PLXFRenderers = new PiLiXuanFengEffectRender[mats.Length];
            for (int i = 0; i < mesh.subMeshCount && i < mats.Length; i++)
            {
                PLXFRenderers[i] = new PiLiXuanFengEffectRender();
                PLXFRenderers[i].Init(mesh, i, mats[i]);
            }
            isStart = true;
        }        

        /// <summary>
        /// Both duration and revolution speed are multiplied by speedUpRate. With duration 1,
        /// revolutionSpeed 1 and a rate of 2, the weapon runs for 2 seconds at 2 turns per second,
        /// 4 turns in all. If no mesh is found, the method logs a warning and returns before it
        /// stores the callback or rid and before it starts.
        /// </summary>
        public void Play(long rid, float speedUpRate, CallBack call)
        {
            this.durationFactor = duration * speedUpRate;
            revolutionSpeedFactor = revolutionSpeed * speedUpRate;
            SkinnedMeshRenderer smr = GetComponentInChildren<SkinnedMeshRenderer>();
            Mesh mesh = null;
            Material[] mats = null;
            GameObject modelObj = null;
            if (smr != null)
            {
                modelObj = smr.gameObject;
                mesh = smr.sharedMesh;
                mats = smr.materials;
            }
            else
            {
                MeshRenderer mr = GetComponentInChildren<MeshRenderer>();
                if (mr == null)
                {
                    Debug.LogWarning("霹雳回旋斩特效错误,武器未挂载");
                    return;
                }
                modelObj = mr.gameObject;
                MeshFilter mf = modelObj.GetComponent<MeshFilter>();
                if (mf == null)
                {
                    Debug.LogWarning("霹雳回旋斩特效错误,武器" + modelObj.name + "缺失MeshFilter组件");
                    return;
                }
                mesh = mf.sharedMesh;
                mats = mr.materials;
            }
            // World scale of the model, reapplied to every after-image matrix so the copies match
            // the weapon's size.
            modelSize = modelObj.transform.lossyScale;
            if (mesh == null)
            {
                Debug.LogWarning("霹雳回旋斩特效错误,武器" + modelObj.name + "缺失Mesh");
                return;
            }
            callBack = call;
            this.rid = rid;
            InitEffect(mesh, mats);
        }        

        /// <summary>
        /// Setting curFrame to framePerUpdate makes the first Update after a later Play refresh at
        /// once.
        /// </summary>
        private void OnDisable()
        {
            isStart = false;
            curFrame = framePerUpdate;
            ResetPLXFRenderers();
        }

        private void OnDestroy()
        {
            isStart = false;
            ResetPLXFRenderers();            
        }

        /// <summary>
        /// RemoveCommandBuffer drops only the first entry for rid per call, so one call per live
        /// renderer clears up to one entry per submesh.
        /// </summary>
        private void ResetPLXFRenderers()
        {
            if (PLXFRenderers == null)
            {
                return;
            }
            for (int i = 0; i < PLXFRenderers.Length; i++)
            {
                if (PLXFRenderers[i] != null)
                {
                    PLXFRenderers[i].ResetCommandBuffer(rid);
                }
            }
        }

        /// <summary>
        /// Converts the yaw into turns (yaw 90 gives 0.25) and adds startRevolutionPos, so the
        /// start lies on the side the transform faces plus the offset; startShadowValue keeps this
        /// origin for the weapon and all after-images.
        /// </summary>
        private void InitData()
        {
            startValue = transform.eulerAngles.y / 360;
            RevolutionPos = startValue + startRevolutionPos;

            timer = 0;

            startShadowValue = RevolutionPos;
        }

        /// <summary>
        /// isStart stays true after the duration ends, so delayed after-images keep playing out;
        /// only OnDisable and OnDestroy clear it.
        /// </summary>
        private void Update()
        {
            if (!isStart)
            {
                return;
            }
            if (curFrame >= framePerUpdate)
            {
                UpdateWeapon();
                UpdateShadowInfo();
                curFrame = 1f;
            }
            else
            {
                curFrame++;
            }
            timer += Time.deltaTime;
        }

        private void UpdateWeapon()
        {
            // Once the duration has passed, the weapon stays at its last pose and the callback
            // runs once; it is then cleared so later frames do not repeat it.
            if (timer >= durationFactor)
            {
                if (callBack != null)
                {
                    callBack();
                    callBack = null;
                }
                return;
            }
            RevolutionPos = startShadowValue + timer * revolutionSpeedFactor;
            float dx = RevolutionPos * 2f * Mathf.PI;
            // Self-spin is the degrees revolved since the start, wrapped into RotateOnceInAngle
            // and scaled to a full turn. With RotateOnceInAngle 90, 45 degrees of travel gives 45
            // % 90 / 90 * 360 = 180, plus startSelfRotation.
            float pos = (RevolutionPos - startValue - startRevolutionPos) * 360 % RotateOnceInAngle / RotateOnceInAngle * 360 + startSelfRotation;
            // Sin on X and cos on Z: 0 turns lies on +Z from the center, and 0.25 turns lies on
            // +X.
            float rx = radius * Mathf.Sin(dx);
            float ry = radius * Mathf.Cos(dx);
            rotateObject.transform.position = transform.position + new Vector3(rx + center.x, center.y, ry + center.z);
            rotateObject.transform.eulerAngles = new Vector3(0, pos + 90, 90);
        }

        /// <summary>
        /// With the same origin and speed as the weapon, at timer 0.5 an after-image with delayTime
        /// 0.2 and speed 2 sits 0.6 turns past the start.
        /// </summary>
        private void UpdateShadowInfo()
        {
            propertyList.propertyAlpha.Clear();
            propertyList.metrices.Clear();
            for (int i = 0; i < propertyInfo.Length; i++)
            {
                // Each after-image replays the weapon's path delayed by delayTime; outside its
                // window it gets no matrix and no alpha, so alpha i stays with matrix i.
                if (timer > propertyInfo[i].delayTime && timer < propertyInfo[i].delayTime + durationFactor)
                {
                    float value = startShadowValue + (timer - propertyInfo[i].delayTime) * revolutionSpeedFactor;
                    Matrix4x4 m4 = CalculateTRS(value);
                    propertyList.metrices.Add(m4);
                    propertyList.propertyAlpha.Add(1 - propertyInfo[i].passAlpha);
                }
            }
            // Every submesh renderer gets the same matrices and alphas, so all parts of the model
            // move together.
            for (int i = 0; i < PLXFRenderers.Length; i++)
            {
                if (PLXFRenderers[i] != null)
                {
                    PLXFRenderers[i].UpdateCommandBuffer(rid, propertyList);
                }
            }
        }

        /// <summary>
        /// Builds an after-image's world matrix as translate, then rotate, then scale, from the
        /// same circle and spin formulas as UpdateWeapon.
        /// </summary>
        Matrix4x4 CalculateTRS(float revolutionPos)
        {
            float dx = revolutionPos * 2f * Mathf.PI;
            float pos = (revolutionPos - startValue - startRevolutionPos) * 360 % RotateOnceInAngle / RotateOnceInAngle * 360 + startSelfRotation;
            float rx = radius * Mathf.Sin(dx);
            float ry = radius * Mathf.Cos(dx);
            Vector3 p = transform.position + new Vector3(rx + center.x, center.y, ry + center.z);
            Vector3 r = new Vector3(0, pos, 90);
            return Matrix4x4.Translate(p) * Matrix4x4.Rotate(Quaternion.Euler(r)) * Matrix4x4.Scale(modelSize);
        }

        /// <summary>
        /// Places the weapon on the circle at curAngle radians and sets its local yaw from
        /// selfRotateAngle.
        /// </summary>
        void SetPos()
        {
            rx = radius * Mathf.Sin(curAngle);
            ry = radius * Mathf.Cos(curAngle);
            rotateObject.transform.position = transform.position + new Vector3(rx + center.x, center.y, ry + center.z);
            rotateObject.transform.localEulerAngles = new Vector3(0, selfRotateAngle, 0);
        }
    }
}
