/*
 * Holds a role's shadow state: material, flags, cached position and heights, and the transform
 * that SetTarget assigns.
 */
using UnityEngine;
namespace Framework
{
    /// <summary>
    /// 角色的影子
    /// </summary>
    public class RoleShadow
    {
        public Material shadowMat;
        public bool alive = false;
        /// <summary>
        /// An auto-property with its own backing store, apart from the field alive.
        /// </summary>
        public bool Alive { get; set; }//定位之后将影子资源显示
        public bool detection = false;//true 影子需要同步主脚色的高度和位置
        public Vector3 tempPos;
        public float tempHeight;
        public float cellHeight;
        public float curHeight;
        public Transform targetPosTrans;
        public void SetTarget(Transform ts)
        {
            targetPosTrans = ts;
        }
    }
}
