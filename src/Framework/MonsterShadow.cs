/*
 * Drives the _ShadowHeight value of a shadow material on this object's skinned renderer so the
 * shadow follows the ground height under a target transform. Start finds the material and sets a
 * default of -0.4. Update retries the lookup while none is found and recomputes the height only
 * when the target has moved. Once Alive is false, Update lowers the shadow a little each frame
 * instead. Ground height comes from the SceneTileData instance, and is 0 when that is absent.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Framework
{//怪物影子
    public class MonsterShadow : MonoBehaviour
    {
        [System.NonSerialized]
        public Material shadowMat;
        [System.NonSerialized]
        public Vector3 tempPos;
        [System.NonSerialized]
        public float tempHeight;
        [System.NonSerialized]
        public float cellHeight;//遁地前地表高度
        [System.NonSerialized]
        public float curHeight;//遁地前人物的高度
        public bool alive = true;
        public Transform targetPosTrans;

        int prop_shadowHeight = Shader.PropertyToID("_ShadowHeight");//影子高度
        /// <summary>
        /// 人物的活着状态
        /// </summary>
        public bool Alive
        {
            set
            {
                alive = value;
            }
            get
            {
                return alive;
            }
        }

        void Start()
        {
            GetMatieril();
            tempPos = Vector3.zero;
            SetHeight(-0.4f);
        }

        void Update()
        {
            if (!this.gameObject.activeSelf) return;
            if (shadowMat == null) {
                GetMatieril();
                return;
            } 
            // Until SetTarget supplies a transform, nothing past this point runs.
            if (null == targetPosTrans) return;
            if (!alive)
            {
                SinkIntoGround();
                return;
            }
            // tempPos is written by UpdateHeight, so a target that hasn't moved skips the ground
            // lookup.
            if (tempPos == targetPosTrans.position) return;
            // Heights at or below 0, including the 0 returned without SceneTileData, fall back to
            // -0.4.
            SetHeight(UpdateHeight() <= 0 ? -0.4f : UpdateHeight());
        }

        /// <summary>
        /// 更新影子高度数据
        /// </summary>
        float UpdateHeight()
        {
            tempPos = targetPosTrans.position;
            if (SceneTileData.instance)
            {
                return SceneTileData.instance.GetHeight(tempPos.x, tempPos.z);
            }
            return 0;
        }

        /// <summary>
        /// 设置影子高度
        /// </summary>
        void SetHeight(float height)
        {
            if (shadowMat)
            {
                shadowMat.SetFloat(prop_shadowHeight, height);
            }
        }

        /// <summary>
        /// 是否是影子材质
        /// </summary>
        bool IsShadowMaterial(Material material)
        {
            // A material qualifies only if its shader has a pass named Shadow and exposes
            // _ShadowHeight.
            return material.FindPass("Shadow") != -1 && material.HasProperty(prop_shadowHeight);
        }

        /// <summary>
        /// 获取材质
        /// </summary>
        void GetMatieril()
        {
            // The borrowed Temp list is cleared at the end, so it holds nothing once this returns.
            List<Material> materialList = Temp<Material>.list;

            // These are this renderer's own material instances, so a height written to one stays
            // on this renderer.
            materialList.AddRange(GetComponent<SkinnedMeshRenderer>().materials);
            // When several materials qualify, the last one found wins.
            for (int i = 0; i < materialList.Count; i++)
            {
                Material mat = materialList[i];
                if (IsShadowMaterial(mat))
                {
                    shadowMat = mat;
                }
            }
            materialList.Clear();
        }

        /// <summary>
        /// 模拟潜入地下attack
        /// </summary>
        void SinkIntoGround()
        {
            // UpdateHeight also refreshes tempPos, so a revived target is re-measured only after
            // it moves again.
            cellHeight = UpdateHeight();
            if (shadowMat)
            {
                curHeight = shadowMat.GetFloat(prop_shadowHeight);
            }
            tempHeight = curHeight;
            // Lowers the height by 0.0015 per frame until it is 2 or more below the ground, then
            // jumps it to -100. For example, with ground at 1.0 and the shadow at -0.4, the gap of
            // 1.4 keeps it sinking until it reaches -1.0, then it goes to -100 and stays there.
            if (cellHeight - curHeight < 2)
            {
                tempHeight -= 0.0015f;
                SetHeight(tempHeight);
            }
            else
            {
                SetHeight(-100);
            }
        }

        /// <summary>
        /// 设置地面遮罩对象
        /// </summary>
        /// <param name="trans">Trans.</param>
        public void SetTarget(Transform trans)
        {
            // A null transform leaves the current target in place.
            if (null != trans)
            {
                targetPosTrans = trans;
            }
        }
    }
}
