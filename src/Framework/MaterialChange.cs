/*
 * Adds and removes an extra outline material on the skinned renderers under a character, tints all
 * their materials, and appends or trims materials on a mesh renderer. Outline handling edits each
 * renderer's materials array and relies on the outline being the last entry. Attaching appends the
 * outline, and detaching drops the last slot only if its shader name contains "OutLine". The
 * MeshRenderer helpers edit sharedMaterials instead.
 */
using UnityEngine;
namespace Framework
{
    /// <summary>
    /// 动态添加删除角色材质
    /// </summary>
    public class MaterialChange
    {
        /// <summary>
        /// 给角色添加描边材质
        /// </summary>
        /// <param name="skeleton">角色对象</param>
        /// <param name="color">描边颜色值</param>
        /// <param name="FactorScale">描边宽度</param>
        /// <param name="renderQueue">渲染顺序:为了让描边效果总在身体装备最外层,要把渲染序号设置的大一点,与透明声音阴影效果一致用3000</param>
        public static void AttachOutLine(GameObject skeleton, Color color, float FactorScale, int renderQueue = 3000, string shaderName = "FGQJ/Role/OutLine")
        {
            if (!skeleton) return;
    		var skins = skeleton.GetComponentsInChildren<SkinnedMeshRenderer>();
            for (int i = 0; i < skins.Length; i++) { 
                // Renderers whose parent's name contains "wing", in any letter case, get no
                // outline; a renderer at the root gets one.
                if(! skins[i].transform.parent || ! skins[i].transform.parent.name.ToLower().Contains("wing"))
                    AddOutLine(skins[i], color, FactorScale, renderQueue, shaderName);
            }
        }
        /// <summary>
        /// 添加描边材质
        /// </summary>
        private static void AddOutLine(SkinnedMeshRenderer skin, Color color, float FactorScale, int renderQueue, string shaName)
        {
            // Any existing material whose shader name contains "OutLine" counts as an outline
            // already present, so repeat calls add nothing.
            bool findMat = false;
            // Reading materials gives this renderer its own material instances, so outline and
            // color changes stay on this renderer.
            Material[] mats = skin.materials;
            for (int i = 0; i < mats.Length; i++)
            {
                if (mats[i].shader.name.Contains("OutLine"))
                {
                    findMat = true;
                }
            }
            if (findMat == true) return;
            // Copies the existing slots into an array one longer and puts the new outline last.
            // For example, 2 materials become 3 with the outline at index 2. RemoveOutLine depends
            // on that last position.
            Material[] newMat = new Material[mats.Length + 1];
            for (int i = 0; i < newMat.Length - 1; i++)
            {
                newMat[i] = mats[i];
            }
            newMat[newMat.Length - 1] = new Material(ShaderEx.Find(shaName));
            newMat[newMat.Length - 1].SetColor("_OutLineColor", color);
            newMat[newMat.Length - 1].SetFloat("_OutLineFactor", FactorScale);
            newMat[newMat.Length - 1].renderQueue = renderQueue;
            skin.materials = newMat;
        }
        /// <summary>
        /// Visits every skinned renderer, including those under wing parents that AttachOutLine
        /// skips. A renderer whose last material is not an outline is left unchanged.
        /// </summary>
        public static void DisAttachOutLine(GameObject skeleton) {
            if (!skeleton) return;
            SkinnedMeshRenderer[] skins = skeleton.GetComponentsInChildren<SkinnedMeshRenderer>();
            foreach (var item in skins) {
                RemoveOutLine(item);
            }
        }
        private static void RemoveOutLine(SkinnedMeshRenderer skin) {
            bool findMat = false;
            Material[] mats = skin.materials;
            // Only the last slot is checked, so an outline that later gained materials after it
            // stays in place; an empty array returns here.
            if (mats.Length > 0 && mats[mats.Length - 1].shader.name.Contains("OutLine"))
            {
                findMat = true;
            }
            if (findMat == false) return;
            // For example, 3 materials with the outline last leave the first 2.
            Material[] newMat = new Material[mats.Length - 1];
            for (int i = 0; i < newMat.Length; i++)
            {
                newMat[i] = mats[i];
            }
            skin.materials = newMat;
        }

        /// <summary>
        /// 修改角色材质颜色值
        /// </summary>
        /// <param name="skeleton">角色对象</param>
        /// <param name="color">颜色值</param>
        public static void SetMaterialMainColor(GameObject skeleton, Color color)
        {
            if (skeleton == null) return;
            SkinnedMeshRenderer[] skins = skeleton.GetComponentsInChildren<SkinnedMeshRenderer>();
            if (skins != null)
                for (int i = 0; i < skins.Length; i++)
                {
                    ChangeMainColor(skins[i], color);
                }
        }
        /// <summary>
        /// Sets _Color on every material of the renderer, including an attached outline material.
        /// </summary>
        private static void ChangeMainColor(SkinnedMeshRenderer skin, Color color)
        {
            Material[] mats = skin.materials;
            if (mats != null)
                for (int i = 0; i < mats.Length; i++)
                {
                    mats[i].SetColor("_Color", color);
                }
        }
        /// <summary>
        /// Appends material to the renderer's shared list unless a present material already uses
        /// the same shader name.
        /// </summary>
        public static void AttachNewMaterial(MeshRenderer renderer, Material material)
        {
            Material[] materials = new Material[renderer.sharedMaterials.Length + 1];
            for (int i = 0; i < renderer.sharedMaterials.Length; i++)
            {
                // A match found part way returns before sharedMaterials is assigned, so the
                // half-filled array is dropped and the renderer keeps its list.
                if (renderer.sharedMaterials[i].shader.name.Equals(material.shader.name))
                    return;

                materials[i] = renderer.sharedMaterials[i];
            }
            materials[materials.Length - 1] = material;
            renderer.sharedMaterials = materials;
        }
        /// <summary>
        /// Keeps only the first count shared materials. For example, 3 materials with count 2 keep
        /// slots 0 and 1. A count equal to or above the length changes nothing.
        /// </summary>
        public static void ResetMaterialCount(MeshRenderer renderer, int count)
        {
            if (count < renderer.sharedMaterials.Length)
            {
                Material[] materials = new Material[count];
                for (int i = 0; i < count; i++)
                {
                    materials[i] = renderer.sharedMaterials[i];
                }
                renderer.sharedMaterials = materials;
            }
        }
    }
}
