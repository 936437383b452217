/*
 * Keeps a character's shadow height matched to the ground under a target transform, and sinks the
 * shadow out of sight once the character is not alive. GetMatieril searches the shared materials
 * of the skinned renderer, or of the mesh renderer when there is none. When no shadow material is
 * found, it appends a new RoleShadow material. With detection on, this lookup runs every frame, so
 * the shadow material follows the renderer's current list. Heights at or below 0 give -0.4.
 */
using System.Collections.Generic;
using UnityEngine;


namespace Framework
{//角色影子
    public class RoleShadow : MonoBehaviour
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
        public bool detection = true;
        public Transform targetPosTrans;

        int prop_shadowHeight = Shader.PropertyToID("_ShadowHeight");//影子高度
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
            // Re-finding every frame picks up materials swapped onto the renderer since the last
            // frame.
            if (detection)
            {
                GetMatieril();
            }
            if (shadowMat == null) {
                GetMatieril();
                return;
            } 
            if (null == targetPosTrans) return;
            if (!alive)
            {
                SinkIntoGround();
                return;
            }
            if (tempPos == targetPosTrans.position) return;
            // Ground at or below 0, including the 0 returned without SceneTileData, puts the
            // shadow at -0.4.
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
            return material.FindPass("Shadow") != -1 && material.HasProperty(prop_shadowHeight);
        }

        /// <summary>
        /// 获取材质
        /// </summary>
        void GetMatieril()
        {
            // Cleared first so that a material no longer on the renderer isn't kept.
            shadowMat = null;
            List<Material> materialList = Temp<Material>.list;
            SkinnedMeshRenderer skinMeshRenderer = GetComponent<SkinnedMeshRenderer>();
            if (skinMeshRenderer == null)
            {
                // The object needs a SkinnedMeshRenderer or a MeshRenderer; with neither, this
                // line dereferences null.
                GetComponent<MeshRenderer>().GetSharedMaterials(materialList);
            }
            else
            {
                skinMeshRenderer.GetSharedMaterials(materialList); 
            }
            
            for (int i = 0; i < materialList.Count; i++)
            {
                Material mat = materialList[i];
                if (IsShadowMaterial(mat))
                {
                    shadowMat = mat;
                }
            }

            // The created material is added after the existing shared ones. For example, 2
            // materials become 3 with RoleShadow last.
            if (shadowMat == null)
            {
                CreateMaterial();
                materialList.Add(shadowMat);
                if (skinMeshRenderer)
                {
                    skinMeshRenderer.materials = materialList.ToArray();
                }
                else
                {
                    GetComponent<MeshRenderer>().materials = materialList.ToArray();
                } 
            }
            materialList.Clear();
        }

        private void CreateMaterial()
        {
            Material mat = new Material(ShaderEx.Find("FGQJ/Role/RoleShadow"));
            mat.name = "RoleShadow";
            // Half-transparent black.
            mat.SetColor("_ShadowCol", new Color(0, 0, 0, 0.5f));
            shadowMat = mat;
        }

        /// <summary>
        /// 模拟潜入地下attack
        /// </summary>
        void SinkIntoGround()
        {
            cellHeight = UpdateHeight();
            if (shadowMat)
            {
                curHeight = shadowMat.GetFloat(prop_shadowHeight);
            }
            tempHeight = curHeight;
            // Sinks 0.0015 per frame until the shadow is 2 or more below the ground, then jumps to
            // -100. For example, with ground at 0.5 and the shadow at -0.4, it keeps sinking until
            // it reaches -1.5.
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
