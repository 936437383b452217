/*
 * Drives an instanced effect: each update after enabling releases initPerFrame more of totalCount
 * instances at random points on a disc of the given radius in the local XY plane. Each released
 * instance then moves toward one point on the +Z axis, the apex of a cone whose half-angle is
 * angle. Update rebuilds three parallel per-instance lists (position, rotation quaternion, alpha)
 * and hands them to an EffectXiFengCiRender, which registers them under this object's instance ID
 * in the shared EffectXiFengCiBuffer. Awake must run before OnEnable, since OnEnable uses the
 * renderer that Awake creates; disabling or destroying removes the entry.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Framework
{
    public class EffectXiFengCi : MonoBehaviour
    {
        [Tooltip("材质Mesh")]
        public Mesh mesh;

        [Tooltip("总共生成个数")]
        public int totalCount;
        
        [Tooltip("每帧随机出个数")]
        public int initPerFrame;

        [Tooltip("半径")]
        public float radius = 2;

        // 角度 小 扇形
        [Range(0.1f, 179.9f)]
        [Tooltip("角度")]
        public float angle = 12;

        [Tooltip("速度")]
        public float speed = 20;

        [Tooltip("初始旋转Y的角度")]
        public float startRotationY = 0;

        [Tooltip("裁剪")]
        public float clip = 10;

        [Tooltip("大小")]
        public Vector3 size = Vector3.one;

        [Tooltip("材质图片")]
        public Texture texture;

        [Tooltip("材质颜色叠加")]
        public Color TintColor = Color.white;

        private Vector3 piovtPoint = Vector3.zero;

        public class XiFengCiProperty
        {
            public List<Vector4> propertyAngle = new List<Vector4>();
            public List<float> propertyAlpha = new List<float>();
            public List<Vector4> propertyPos = new List<Vector4>();
        }

        /// <summary>
        /// Per-instance state: angle is a rotation quaternion stored as (w, x, y, z); isInited
        /// marks an instance that has been given a start point, and isFinished marks one that has
        /// reached the pivot.
        /// </summary>
        [System.Serializable]
        public struct XiFengCiInspectorInfo
        {
            public Vector4 angle;
            public Vector3 pos;
            public bool isInited;
            public bool isFinished;
        }

        private XiFengCiProperty xifengciProperty = new XiFengCiProperty();
        private float timer = 0f;
        private int curFrame = 0;
        private bool isStart = false;
        private int initIndex = 0;

        private XiFengCiInspectorInfo[] propertyInfo;

        private EffectXiFengCiRender xifenci;

        private string effectId = "";

        private Matrix4x4[] matrix4X4s;

        private void Awake()
        {
            // The instance ID is the key in the shared buffer list, so each effect has its own entry.
            effectId = GetInstanceID().ToString();
            InitData();
        }

        private void InitData()
        {
            // Cone apex on local +Z: radius 2 and angle 45 give tan 1, so the pivot is (0, 0, 2).
            // This is computed only in Awake, so later edits to radius or angle are not picked up.
            piovtPoint = new Vector3(0, 0, radius / Mathf.Tan(Mathf.Deg2Rad * angle));
            propertyInfo = new XiFengCiInspectorInfo[totalCount];
            matrix4X4s = new Matrix4x4[totalCount];
            xifenci = new EffectXiFengCiRender();
            xifenci.InitMesh(mesh, totalCount);

            // Size, start rotation, texture, tint and clip are common to all instances, so they go
            // on the material rather than into the per-instance block.
            xifenci.SetShareProPerperty(size, startRotationY, texture, TintColor, clip);
        }
        private float randomRadius = 0f;
        private float randomAngle = 0f;


        private Vector3 normlizeVector;
        private Vector3 crossValue;
        private float tempAngle;

        private void Update()
        {
            if (!isStart) return;
            xifengciProperty.propertyPos.Clear();
            xifengciProperty.propertyAngle.Clear();
            xifengciProperty.propertyAlpha.Clear();
            for (int i = 0; i < propertyInfo.Length; i++)
            {
                // Instances are released in batches by index: when curFrame is 2 and initPerFrame
                // is 5, indices 0 to 9 are active. curFrame is 0 on the first update, so nothing
                // appears until the second.
                if (i < curFrame * initPerFrame)
                {
                    if (!propertyInfo[i].isInited)
                    {
                        randomRadius = Random.Range(0, radius);
                        randomAngle = Random.Range(0, Mathf.PI * 2);
                        propertyInfo[i].pos = new Vector3(randomRadius * Mathf.Sin(randomAngle), randomRadius * Mathf.Cos(randomAngle), 0);
                        // The rotation is fixed once, from the start point toward the pivot, and
                        // kept while the instance travels along that straight line.
                        propertyInfo[i].angle = LookAt(propertyInfo[i].pos, piovtPoint, new Vector3(0, 0, 1));

                        xifengciProperty.propertyPos.Add(propertyInfo[i].pos);
                        xifengciProperty.propertyAngle.Add(propertyInfo[i].angle);
                        xifengciProperty.propertyAlpha.Add(0);
                        propertyInfo[i].isInited = true;
                    }
                    else
                    {
                        if (!propertyInfo[i].isFinished)
                        {
                            // MoveTowards returns the pivot exactly once it is within one step, so
                            // the equality test below does end the motion.
                            propertyInfo[i].pos = Vector3.MoveTowards(propertyInfo[i].pos, piovtPoint, speed * Time.deltaTime);
                            if (propertyInfo[i].pos == piovtPoint)
                            {
                                propertyInfo[i].isFinished = true;
                            }
                        }
                        xifengciProperty.propertyPos.Add(propertyInfo[i].pos);
                        xifengciProperty.propertyAngle.Add(propertyInfo[i].angle);
                        if (propertyInfo[i].isFinished)
                        {
                            xifengciProperty.propertyAlpha.Add(0);
                        }
                        else
                        {
                            xifengciProperty.propertyAlpha.Add(1);
                        }
                    }
                }
                else
                {
                    // Unreleased and finished instances are still written with zero alpha, so
                    // every array stays totalCount long on every frame.
                    xifengciProperty.propertyPos.Add(Vector4.zero);
                    xifengciProperty.propertyAngle.Add(propertyInfo[i].angle);
                    xifengciProperty.propertyAlpha.Add(0);
                }
            }
            // The shared buffer replaces the entry keyed by effectId, so calling this every frame
            // does not add duplicates.
            xifenci.UpdateCommandBuffer(effectId, xifengciProperty);
            curFrame += 1;

            timer += Time.deltaTime;
        }

        /// <summary>
        /// 计算点和目标点相互看的四元数
        /// </summary>
        /// <param name="startPos"></param>
        /// <param name="targetPos"></param>
        /// <param name="compareVector"></param>
        /// <returns></returns>
        private Vector4 LookAt(Vector3 startPos, Vector3 targetPos, Vector3 compareVector)
        {
            //x 轴的方向
            normlizeVector = (targetPos - startPos).normalized;
            //y 轴的方向
            crossValue = new Vector3(normlizeVector.y * compareVector.z - compareVector.y * normlizeVector.z, normlizeVector.z * compareVector.x - compareVector.z * normlizeVector.x,
                normlizeVector.x * compareVector.y - compareVector.x * normlizeVector.y).normalized;
            //转动角度
            tempAngle = Mathf.Acos(normlizeVector.x * compareVector.x + normlizeVector.y * compareVector.y + normlizeVector.z * compareVector.z);

            // Axis-angle quaternion that turns the start-to-target direction onto compareVector:
            // the axis comes from their cross product and the angle from the arccos of their dot
            // product, with the cosine term first. An instance at (0, 2, 0) aiming at (0, 0, 2)
            // has direction (0, -0.707, 0.707), so the angle is 45 degrees about -X.
            return new Vector4(Mathf.Cos(tempAngle / 2), Mathf.Sin(tempAngle / 2) * crossValue.x, Mathf.Sin(tempAngle / 2) * crossValue.y, Mathf.Sin(tempAngle / 2) * crossValue.z);
        }

        private void OnDisable()
        {
            isStart = false;
            if (xifenci != null)
                xifenci.ResetCommandBuffer(effectId);
        }

        private void OnDestroy()
        {
            isStart = false;
            if (xifenci != null)
                xifenci.ResetCommandBuffer(effectId);
        }

        private void OnEnable()
        {
            // A fresh array clears every flag, so each enable replays the effect with new random
            // start points.
            propertyInfo = new XiFengCiInspectorInfo[totalCount];
            timer = 0;
            curFrame = 0;
            // All matrices take the transform at enable time; this class does not update them if
            // the object moves later.
            xifenci.InitPos(transform.localToWorldMatrix);
            isStart = true;
        }
    }
}
