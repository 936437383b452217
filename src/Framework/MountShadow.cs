/*
 * Each frame writes the ground height under targetPosTrans into _ShadowHeight on this object's
 * skinned renderer material, and uses -100 when no SceneTileData instance exists.
 */
using UnityEngine;


namespace Framework
{//坐骑影子
    public class MountShadow : MonoBehaviour
    {
        int prop_shadowHeight = Shader.PropertyToID("_ShadowHeight");//影子高度
        private Material shadowMat;
        public Transform targetPosTrans;
        Vector3 tempPos;
        void Start()
        {
            // Reading material gives this renderer its own instance, so the height written in
            // Update affects only this mount.
            shadowMat = GetComponent<SkinnedMeshRenderer>().material;
        }

        /// <summary>
        /// 设置坐骑影子
        /// </summary>
        public void SetMountShadowHight()
        {
        }

        public void Update()
        {
            shadowMat.SetFloat(prop_shadowHeight, UpdateHeight());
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
            return -100;
        }
    }
}
