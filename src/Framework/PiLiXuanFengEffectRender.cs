/*
 * Wraps one submesh of a weapon mesh, and its material, for instanced after-image drawing. Init
 * prepares the material for blended, instanced rendering. Each UpdateCommandBuffer copies the
 * latest alphas into a property block and the matrices into a new array, then hands both to the
 * shared effect buffer under the effect's rid.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace Framework
{
    public class PiLiXuanFengEffectRender
    {
        private Material material;
        private Mesh effectMesh;
        private int subMeshIndex;

        private Matrix4x4[] matrix4X4s = new Matrix4x4[4];
        private MaterialPropertyBlock materialPropertyBlocks = new MaterialPropertyBlock();

        /// <summary>
        /// Changes the given material itself, so every other user of that material sees the new
        /// blend, queue and instancing settings.
        /// </summary>
        public void Init(Mesh mesh, int meshIndex, Material mat)
        {
            material = mat;
            material.SetInt("_SrcBlend", 5);
            material.SetInt("_DstBlend", 10);
            material.renderQueue = 3000;
            material.enableInstancing = true;
            effectMesh = mesh;
            subMeshIndex = meshIndex;
        }

        public void UpdateCommandBuffer(long rid, PiLiXuanFengProperty propertyList)
        {
            SetProperty(propertyList);
            PiLiXuanFengEffectBuffer.Instance.AddCommandBuffer(rid, effectMesh, subMeshIndex, material, matrix4X4s, materialPropertyBlocks);
        }

        /// <summary>
        /// Removes by rid alone, so it clears the first entry for this effect, which need not be
        /// this renderer's submesh.
        /// </summary>
        public void ResetCommandBuffer(long rid)
        {
            PiLiXuanFengEffectBuffer.Instance.RemoveCommandBuffer(rid);
        }

        /// <summary>
        /// Sets the values shared by all instances; does nothing before Init.
        /// </summary>
        public void SetShareProPerperty(Vector3 center, float radius, float rotateOnceInAngle,
                                                    Vector3 scale, Vector4 startRotation,Texture texture)
        {
            if (material == null)
            {
                return;
            }
            material.SetVector("_Center", center);
            material.SetFloat("_Radius", radius);
            material.SetFloat("_RotateOnceInAngle", rotateOnceInAngle);
            material.SetVector("_Scale", scale);
            material.SetVector("_ModelRotation", startRotation);
            material.SetTexture("_MainTex", texture);
        }

        /// <summary>
        /// ToArray yields a new array on each call, so the array already stored in the shared
        /// buffer is replaced rather than overwritten.
        /// </summary>
        private void SetProperty(PiLiXuanFengProperty propertyList)
        {
            materialPropertyBlocks.SetFloatArray("_EffectAlpha", propertyList.propertyAlpha);
            matrix4X4s = propertyList.metrices.ToArray();
        }
    }
}
