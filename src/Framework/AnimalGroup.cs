/*
 * Spawns a group of animals around this object and runs them through a repeating timed cycle.
 * Start registers the group with AnimalManager, instantiates animalCount random prefabs inside a
 * box around the group and gives each one a reference back to this group. Update advances a shared
 * timer: past disappearStartTime foodActive is raised, past disappearEndTime every animal is
 * deactivated (and optionally re-scattered), and past duration the timer resets and the animals
 * reappear, unless the group is hidden. With fadeIn each cycle ramps the material alpha from 0 to
 * 1 over fadeTime, and with followFriend the group is moved above the main player at the start of
 * a cycle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public class AnimalGroup : MonoBehaviour
    {
        [Tooltip("群的周期时间")]
        public float duration;

        [Tooltip("群开始消失时间")]
        public float disappearStartTime;

        [Tooltip("群消失时间")]
        public float disappearEndTime;

        [Tooltip("个体的大小随机范围")]
        public Vector2 randomScale;

        /// <summary>
        /// When true, each animal that is hidden at disappearEndTime also gets a new random
        /// position and rotation inside the spawn box.
        /// </summary>
        [Tooltip("是否重置位置")]
        public bool isResetPos = false;

        /// <summary>
        /// True inside each cycle's window from disappearStartTime to disappearEndTime; Start and
        /// the hiding step set it back to false.
        /// </summary>
        [HideInInspector]
        public bool foodActive = false;

        /// <summary>
        /// Added to the player's Y when followFriend places the group.
        /// </summary>
        [Tooltip("相对于人物高度的偏移")]
        public float heightOffset;

        [Tooltip("淡入效果")]
        public bool fadeIn = true;

        /// <summary>
        /// Seconds for alpha to go from 0 to 1; it is used as a divisor, so it should not be zero.
        /// </summary>
        [Tooltip("淡入过程时间")]
        public float fadeTime = 1;

        [Tooltip("动物个数")]
        public int animalCount;

        [Tooltip("动物预设")]
        public GameObject[] animalPrefab;

        /// <summary>
        /// Half-width of the spawn box: X and Z offsets are drawn from [-rangeXZ, rangeXZ], and Y
        /// offsets likewise from rangeY.
        /// </summary>
        [Tooltip("范围XZ")]
        public float rangeXZ;

        [Tooltip("范围Y")]
        public float rangeY;

        [Tooltip("最大运动速度")]
        public float maxSpeed;

        [Tooltip("最大角速度")]
        public float maxTurnSpeed;

        [Tooltip("最大变换幅度")]
        public float maxAcceleration;

        [Tooltip("随机方向的权重")]
        public float randWeight;

        [Tooltip("最小CD")]
        public float minCD;

        [Tooltip("最大CD")]
        public float maxCD;

        [Tooltip("检测的友群距离")]
        public float findFriendDis;

        [Tooltip("友群中心点权重")]
        public float toFriendsCenterWeight;

        [Tooltip("与友方保持的距离")]
        public float keepFriendDis;

        [Tooltip("与友方保持距离的权重")]
        public float keepFriendDisWeight;

        [Tooltip("所有友方速度平均值的权重")]
        public float keepFriendSpeedWeight;

        [Tooltip("接近出生点速度的权重")]
        public float keepCreaterWeight;

        [Tooltip("Y轴接近出生点速度的权重")]
        public float keepCreaterWeightY;

        [Tooltip("消失的方向")]
        public GameObject[] foodTrans;

        [Tooltip("消失方向的权重")]
        public float predationWeight;

        [HideInInspector]
        [Tooltip("敌人的Tag")]
        public string enemyTag;

        [HideInInspector]
        [Tooltip("检测敌人的距离")]
        public float escapeDis;

        [HideInInspector]
        [Tooltip("检测敌人的权重")]
        public float escapeWeight;

        [Tooltip("是否跟随主角")]
        public bool followFriend;


        /// <summary>
        /// Set once alpha has reached 1 so that later frames in the cycle skip the material writes;
        /// cleared when a new cycle starts.
        /// </summary>
        private bool fadeEnd = false;

        /// <summary>
        /// While true the timer keeps growing past duration and no new cycle begins, so animals
        /// that are already hidden stay hidden.
        /// </summary>
        public bool isHide = false;

        public bool IsHide
        {
            get
            {
                return isHide;
            }
            set
            {
                isHide = value;
            }
        }

        [HideInInspector]
        public List<Animal> animalGroup;

        /// <summary>
        /// Seconds since the current cycle began; it is zero after Start and after each cycle
        /// restart.
        /// </summary>
        float timer;

        // Use this for initialization
        void Start()
        {
            // The group registers before it applies groupActive, so later AnimalManager calls also
            // reach it. Deactivating itself here does not stop the rest of Start, so the animals
            // are still spawned.
            AnimalManager.AddAnimalGroup(this);
            this.gameObject.SetActive(AnimalManager.groupActive);
            this.timer = 0;

            this.foodActive = false;

            this.animalGroup = new List<Animal>();
            for (int i = 0; i < animalCount; i++)
            {
                // Integer Random.Range excludes its maximum, so every prefab index can be picked;
                // an empty animalPrefab array makes the indexing below throw.
                int aa = Random.Range(0, animalPrefab.Length);
                // One random factor is used for all three axes, so each animal keeps its
                // proportions.
                float bb = Random.Range(randomScale.x, randomScale.y);
                // Example: rangeXZ 5 and rangeY 1 with the group at (0,10,0) give X and Z in
                // [-5,5] and Y in [9,11]. Each instance gets a random rotation and a newly added
                // Animal component.
                Animal group = Instantiate(animalPrefab[aa],
                    this.transform.position + new Vector3(
                        Random.Range(-rangeXZ, rangeXZ),
                        Random.Range(-rangeY, rangeY),
                        Random.Range(-rangeXZ, rangeXZ)),
                    Random.rotation).AddComponent<Animal>();
                // SetParent keeps the world position, and the scale set next is relative to the
                // group.
                group.transform.SetParent(this.transform);
                group.transform.localScale = new Vector3(bb, bb, bb);
                group.animalGroup = this;
                group.gameObject.SetActive(true);
                this.animalGroup.Add(group);
            }

            if (fadeIn)
            {
                for (int j = 0; j < animalGroup.Count; j++)
                {
                    // Accessing .material gives each renderer its own material instance, so the
                    // per-animal alpha changes made later do not touch the shared asset.
                    animalGroup[j].GetComponentInChildren<SkinnedMeshRenderer>().material.SetFloat("_Cull", 0);
                }
            }

        }//void Start()

        /// <summary>
        /// The player position seen on the previous frame; Vector3.zero means the player was at the
        /// origin or had not been seen yet.
        /// </summary>
        Vector3 lastPos = Vector3.zero;

        // Update is called once per frame
        void Update()
        {
            
            // Without foodTrans entries or with a zero duration, the timer never advances and the
            // animals stay in their spawn state.
            if(foodTrans == null || foodTrans.Length == 0 || this.duration == 0)
            {
                return;
            }

            if (this.followFriend)
            {
                if(CSMainPlayerAction.Instance == null || CSMainPlayerAction.Instance.mainPlayerTrans == null)
                {
                    return;
                }
                // Timer is zero on the first frame and on the frame after each restart, so the
                // group snaps above the player once per cycle.
                if(timer == 0)
                {
                    this.transform.position = CSMainPlayerAction.Instance.mainPlayerTrans.position + new Vector3(0, heightOffset, 0);
                }
                // Covers a player that first reports the origin and later a real position: the
                // group snaps again as soon as a nonzero position follows a zero one.
                if(lastPos == Vector3.zero && CSMainPlayerAction.Instance.mainPlayerTrans.position != Vector3.zero)
                {
                    this.transform.position = CSMainPlayerAction.Instance.mainPlayerTrans.position + new Vector3(0, heightOffset, 0);
                }
                lastPos = CSMainPlayerAction.Instance.mainPlayerTrans.position;
            }

            // Example: with start 8, end 10 and duration 12, the flag rises just after 8 s, the
            // animals hide just after 10 s and reappear just after 12 s.
            if (timer > disappearStartTime
                && !foodActive)
            {
                this.foodActive = true;
            }

            // Because the block above raises the flag again on the next frame, this block runs on
            // every frame from disappearEndTime until the restart, re-scattering the animals each
            // time when isResetPos is set.
            if(timer > disappearEndTime
                && foodActive)
            {
                this.foodActive = false;
                for (int i = 0; i < animalGroup.Count; i++)
                {
                    animalGroup[i].gameObject.SetActive(false);

                    if (isResetPos)
                    {
                        animalGroup[i].transform.position = this.transform.position + new Vector3(
                        Random.Range(-rangeXZ, rangeXZ),
                        Random.Range(-rangeY, rangeY),
                        Random.Range(-rangeXZ, rangeXZ));
                        animalGroup[i].transform.rotation = Random.rotation;
                    }
                }
            }

            // The restart does not advance the timer on this frame. With fadeIn, the alpha drops
            // to 0 so that the ramp below starts again.
            if (timer > duration
                && !isHide)
            {
                this.timer = 0;

                for (int i = 0; i < animalGroup.Count; i++)
                {
                    animalGroup[i].gameObject.SetActive(true);
                    if (fadeIn)
                    {
                        SetMaterialAphal(animalGroup[i].gameObject, 0);
                        fadeEnd = false;
                    }
                }

                
            }
            else
            {
                timer += Time.deltaTime;
                if (fadeIn)
                {
                    // After the ramp has finished, this return skips the per-animal material
                    // writes for the rest of the cycle.
                    if(timer > fadeTime && fadeEnd)
                    {
                        return;
                    }
                    if(timer > fadeTime)
                    {
                        fadeEnd = true;
                    }
                    // The alpha is the elapsed share of fadeTime, capped at 1; for example,
                    // fadeTime 2 and timer 0.5 give 0.25.
                    float value = (timer / fadeTime) > 1 ? 1 : (timer / fadeTime);
                    for (int i = 0; i < animalGroup.Count; i++)
                    {
                        SetMaterialAphal(animalGroup[i].gameObject, value);
                    }
                }
            }

        }//void Update()

        /// <summary>
        /// 设置透明度
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="vaule"></param>
        void SetMaterialAphal(GameObject obj, float vaule)
        {
            // The true argument lets the lookup find inactive children too. Only the alpha of the
            // first SkinnedMeshRenderer's material colour changes; the RGB values are kept.
            Material mat = obj.GetComponentInChildren<SkinnedMeshRenderer>(true).material;
            Color color = mat.color;
            color.a = vaule;
            mat.color = color;
        }

        private void OnDestroy()
        {
            // Removes the group so that AnimalManager's loops stop reaching a destroyed object.
            AnimalManager.RemoveAnimalGroup(this);
        }

    }//class AnimalGroup
}//namespace Framework
