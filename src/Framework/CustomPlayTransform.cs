/*
 * Drives a transform's local position, rotation and scale from per-axis curves over the playback
 * cycle of WaitAgaindUpdate. Update feeds Time.deltaTime into the base state machine, which calls
 * Run during the lifetime phase, and Run turns elapsed time into a fraction for SetValue.
 * AgainPlay rolls random position, rotation and scale offsets, and they stay fixed through every
 * loop until AgainPlay runs again, which each later OnEnable does. On disable, the enabled
 * channels return to their time-0 values and playback stops. When a CustomPlayEffects component is
 * present, its renderer mode decides how rotation is applied.
 */
using UnityEngine;


namespace Framework
{
    public class CustomPlayTransform : WaitAgaindUpdate
    {
        #region 坐标

        [SerializeField]
        [Header("是否开启 坐标")]
        [Space(-5)]
        public bool isOpenPosition = false;

        /// <summary>
        /// Position curves are sampled at the lifetime fraction and added to initPosition and
        /// randomPosition; the default flat-zero curve leaves the position at that sum.
        /// </summary>
        [SerializeField]
        [Header("坐标 X值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesPositionX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("坐标 Y值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesPositionY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("坐标 Z值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesPositionZ = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("初始值 坐标")]
        [Space(-5)]
        public Vector3 initPosition = Vector3.zero;

        /// <summary>
        /// Each random range holds the minimum in x and the maximum in y; the (0,0) default always
        /// rolls 0.
        /// </summary>
        [SerializeField]
        [Header("随机范围 坐标 X")]
        [Space(-5)]
        public Vector2 randomPositionX = new Vector2(0, 0);

        [SerializeField]
        [Header("随机范围 坐标 Y")]
        [Space(-5)]
        public Vector2 randomPositionY = new Vector2(0, 0);

        [SerializeField]
        [Header("随机范围 坐标 Z")]
        [Space(-5)]
        public Vector2 randomPositionZ = new Vector2(0, 0);

        #endregion

        #region 旋转

        private void Start()
        {
        }

        /// <summary>
        /// OnStart runs once per component because isStart blocks repeat calls; later enables go
        /// straight to AgainPlay from OnEnable.
        /// </summary>
        public override void OnStart()
        {
            if (isStart)
            {
                return;
            }

            isStart = true;
            _initRotation = Quaternion.Euler(initRotation);

            AgainPlay();
        }

        [SerializeField]
        [Header("初始值 旋转")]
        [Space(-5)]
        public Vector3 initRotation = Vector3.zero;

        [SerializeField]
        [Header("是否开启 旋转")]
        [Space(-5)]
        public bool isOpenRotation = false;

        [SerializeField]
        [Header("旋转 X值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesRotationX = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("旋转 Y值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesRotationY = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("旋转 Z值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesRotationZ = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 0));

        [SerializeField]
        [Header("随机范围 旋转 X")]
        [Space(-5)]
        public Vector2 randomRotationX = new Vector2(0, 0);

        [SerializeField]
        [Header("随机范围 旋转 Y")]
        [Space(-5)]
        public Vector2 randomRotationY = new Vector2(0, 0);

        [SerializeField]
        [Header("随机范围 旋转 Z")]
        [Space(-5)]
        public Vector2 randomRotationZ = new Vector2(0, 0);

        private Quaternion _initRotation;
        private bool isStart;

        #endregion


        #region 缩放

        [SerializeField]
        [Header("是否开启 缩放")]
        [Space(-5)]
        public bool isOpenScale = false;

        /// <summary>
        /// Scale curves default to a flat 1 because they multiply rather than add.
        /// </summary>
        [SerializeField]
        [Header("缩放 X值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesScaleX = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

        [SerializeField]
        [Header("缩放 Y值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesScaleY = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

        [SerializeField]
        [Header("缩放 Z值变化曲线")]
        [Space(-5)]
        private AnimationCurve valuesScaleZ = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 1));

        [SerializeField]
        [Header("初始值 缩放")]
        [Space(-5)]
        public Vector3 initScale = new Vector3(1, 1, 1);

        [SerializeField]
        [Header("随机范围 缩放 X")]
        [Space(-5)]
        public Vector2 randomScaleX = new Vector2(0, 0);

        [SerializeField]
        [Header("随机范围 缩放 Y")]
        [Space(-5)]
        public Vector2 randomScaleY = new Vector2(0, 0);

        [SerializeField]
        [Header("随机范围 缩放 Z")]
        [Space(-5)]
        public Vector2 randomScaleZ = new Vector2(0, 0);

        #endregion

        /// <summary>
        /// Each enabled channel is written on its own, and a disabled channel leaves whatever the
        /// transform already holds. isOnDisable matters only in Billboard mode, where NowDisable is
        /// called after the rotation is written.
        /// </summary>
        public void SetValue(float time, bool isOnDisable = false)
        {
            if (isOpenPosition)
            {
                // With initPosition (0,1,0), a rolled randomPosition (0.2,0,0) and curve values
                // (0,0.5,0), the local position is (0.2,1.5,0).
                transform.localPosition = randomPosition +  initPosition + new Vector3(valuesPositionX.Evaluate(time), valuesPositionY.Evaluate(time),
                    valuesPositionZ.Evaluate(time));
            }

            if (isOpenRotation)
            {
                // The component is looked up on every call, so adding or removing
                // CustomPlayEffects at runtime changes the rotation path on the next frame.
                CustomPlayEffects customPlayEffects = GetComponent<CustomPlayEffects>();
                if (customPlayEffects)
                {
                    switch (customPlayEffects.rendererMode)
                    {
                        // StretchedBillboard takes no rotation from this component.
                        case CustomPlayEffects.RendererMode.StretchedBillboard:
                            break;
                        case CustomPlayEffects.RendererMode.Mesh:
                            // The curve rotation is multiplied after the base rotation built from
                            // random plus initial Euler angles, so the curve angles turn about the
                            // already rotated local axes.
                            transform.localRotation = Quaternion.Euler(randomRotation + initRotation) *
                                                      Quaternion.Euler(valuesRotationX.Evaluate(time),
                                                          valuesRotationY.Evaluate(time),
                                                          valuesRotationZ.Evaluate(time));

                            break;
                        case CustomPlayEffects.RendererMode.Billboard:

                            // A billboard takes a single angle, so only the Z curve is sampled;
                            // the Euler Z of the combined rotation, which Unity reports between 0
                            // and 360, becomes billboardRotation.
                            customPlayEffects.billboardRotation =
                                (Quaternion.Euler(randomRotation + initRotation)*
                                                    Quaternion.Euler(0, 0,
                                                        valuesRotationZ.Evaluate(time))).eulerAngles.z;
                            
                            if (isOnDisable)
                            {
                                customPlayEffects.NowDisable();
                            }
                            
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // Without CustomPlayEffects, the transform is rotated the same way as in Mesh
                    // mode.
                    transform.localRotation = Quaternion.Euler(randomRotation + initRotation) *
                                              Quaternion.Euler(valuesRotationX.Evaluate(time), valuesRotationY.Evaluate(time),
                                                  valuesRotationZ.Evaluate(time));
                }

            }

            if (isOpenScale)
            {
                // Each axis is (random + initial) times the curve value: initScale.x 1,
                // randomScale.x 0.2 and a curve value of 1.5 give 1.8.
                transform.localScale = new Vector3((randomScale.x + initScale.x) * valuesScaleX.Evaluate(time),
                    (randomScale.y + initScale.y) * valuesScaleY.Evaluate(time),
                    (randomScale.z + initScale.z) * valuesScaleZ.Evaluate(time));
            }
        }

        /// <summary>
        /// OnUpdate does nothing while isRun is false, so this call is harmless after End.
        /// </summary>
        private void Update()
        {
            OnUpdate(Time.deltaTime);
        }


        public override void Run()
        {
            // The base UpdateRun calls Run only while nowTime is below m_LifeTime, which keeps per
            // in [0,1). For example, a 2-second lifetime at nowTime 0.5 samples the curves at
            // 0.25.
            float per = nowTime / m_LifeTime;
            SetValue(per, false);
        }

        /// <summary>
        /// Restarts from the delay phase with fresh random offsets. The closing OnUpdate(0) passes
        /// through UpdateWait: with m_Delay 0 it switches to UpdateRun and calls EndWait, which
        /// runs UpdateRun(0) and writes the time-0 pose in the same frame. With a positive delay,
        /// nothing is written until the delay has elapsed.
        /// </summary>
        public override void AgainPlay()
        {
            isRun = true;
            func = UpdateWait;
            nowTime = 0;

            randomPosition = new Vector3(Random.Range(randomPositionX.x, randomPositionX.y),
                Random.Range(randomPositionY.x, randomPositionY.y),
                Random.Range(randomPositionZ.x, randomPositionZ.y));

            randomRotation = new Vector3(Random.Range(randomRotationX.x, randomRotationX.y),
                Random.Range(randomRotationY.x, randomRotationY.y),
                Random.Range(randomRotationZ.x, randomRotationZ.y));

            randomScale = new Vector3(Random.Range(randomScaleX.x, randomScaleX.y),
                Random.Range(randomScaleY.x, randomScaleY.y),
                Random.Range(randomScaleZ.x, randomScaleZ.y));

            OnUpdate(0);
        }

        /// <summary>
        /// The first enable goes through OnStart, and every later enable restarts through AgainPlay
        /// with new random offsets.
        /// </summary>
        private void OnEnable()
        {
            if (!isStart)
            {
                OnStart();
            }
            else
            {
                AgainPlay();
            }

            
        }

        /// <summary>
        /// Stops playback but keeps func in its current phase, so setting IsRun true later resumes
        /// that phase from time 0.
        /// </summary>
        public override void End()
        {
            isRun = false;
            nowTime = 0;
        }

        private void OnDestroy()
        {
            End();
        }

        private void OnDisable()
        {
           
            // Enabled channels return to their time-0 values before stopping, so the object does
            // not keep its last animated pose while inactive.
            SetValue(0, true);
            
            End();
        }

        /// <summary>
        /// These offsets are rolled by AgainPlay and are overwritten on every restart, even though
        /// they are public.
        /// </summary>
        public Vector3 randomPosition;
        public Vector3 randomRotation;
        public Vector3 randomScale;

        /// <summary>
        /// Runs once when the delay ends, after func has already been switched to UpdateRun.
        /// func(0) therefore applies the first lifetime frame at time 0 right away instead of
        /// waiting for the next Update.
        /// </summary>
        public override void EndWait()
        {
            if (func != null)
            {
                func(0);
            }
        }
    }
}
