/*
 * Prepares one instanced effect draw and registers it with EffectCommonBuffer under an id/name
 * key. InitMesh builds the material once from shared settings and stores the mesh, and InitPos
 * stores the per-instance matrices. UpdateCommandBuffer then pushes whatever material, mesh,
 * matrices and property block are held at that moment, so InitMesh and InitPos must run first.
 * ResetCommandBuffer removes the entry again.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace Framework
{
    public class EffectTianKongZhiChengRender
    {
        /// <summary>
        /// One block per renderer. The entry in EffectCommonBuffer holds this same object, so a
        /// later SetProperty call changes what that entry draws.
        /// </summary>
        MaterialPropertyBlock materialPropertyBlocks = new MaterialPropertyBlock();
        Camera renderCamera;
        Material material;
        Mesh effectMesh;
        Matrix4x4[] matrix4X4s;

        public void InitMesh(Mesh mesh, EffectTianKongZhiCheng.TianKongZhiChengShareInfo shareInfo)
        {
            // The material is built only on the first call. Later calls with different shareInfo
            // only replace the mesh.
            if (material == null)
            {
                material = new Material(ShaderEx.Find("FGQJ/Effect/uvRotation"));
                material.enableInstancing = true;
                material.SetTexture("_MainTex", shareInfo.texture);
                material.SetColor("_Color", shareInfo.mainColor);
                material.SetFloat("_Cull", (float)shareInfo.cullMode);
                material.SetFloat("_Billboard_ON", 1);
                material.SetFloat("_SrcBlend", (float)shareInfo.srcBlendMode);
                material.SetFloat("_DstBlend", (float)shareInfo.dstBlendMode);
                material.renderQueue = shareInfo.renderQueue;
            }
            if (renderCamera == null)
                renderCamera = Camera.main;

            effectMesh = mesh;
        }

        public void UpdateCommandBuffer(long id, string bufferName, EffectTianKongZhiCheng.TianKongZhiChengProperty propertyList)
        {
            SetProperty(propertyList);
            // The count passed on is the full length of matrix4X4s, so InitPos must have been
            // called with a non-null array.
            EffectCommonBuffer.Instance.AddCommandBuffer(id, bufferName,effectMesh, material, matrix4X4s, materialPropertyBlocks);
        }

        public void ResetCommandBuffer(long id, string bufferName)
        {
            EffectCommonBuffer.Instance.RemoveCommandBuffer(id, bufferName);
        }

        void SetProperty(EffectTianKongZhiCheng.TianKongZhiChengProperty propertyList)
        {
            // When the color list is empty, the block keeps any per-instance _Color array it was
            // given earlier.
            if (propertyList.propertyColor.Count > 0)
                materialPropertyBlocks.SetVectorArray("_Color", propertyList.propertyColor.ToArray());
        }

        /// <summary>
        /// The array is stored, not copied, so editing it later changes the matrices seen by the
        /// registered entry.
        /// </summary>
        public void InitPos(Matrix4x4[] mtris)
        {
            matrix4X4s = mtris;
        }
    }
}
