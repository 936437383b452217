/*
 * Owns one effect's instancing material, mesh, matrices and property block, and pushes them into
 * EffectXiFengCiBuffer under the effect's id. InitMesh must run first: it creates the material and
 * matrix array that SetShareProPerperty, InitPos and UpdateCommandBuffer rely on.
 */
using UnityEngine;
using UnityEngine.Rendering;

namespace Framework
{
    public class EffectXiFengCiRender
    {
        private Camera renderCamera;
        private Material material;
        private Mesh effectMesh;

        private MaterialPropertyBlock materialPropertyBlocks = new MaterialPropertyBlock();

        private Matrix4x4[] matrix4X4s;

        public void InitMesh(Mesh mesh, int matrixCount)
        {
            if (material == null)
            {
                // The material and matrix array are built only on the first call, so a later
                // InitMesh with a different count keeps the old array length.
                material = new Material(ShaderEx.Find("FGQJ/Effect/XiFengCiRender"));
                matrix4X4s = new Matrix4x4[matrixCount];
                material.enableInstancing = true;
            }
            if (renderCamera == null)
            {
                renderCamera = Camera.main;
            }
            effectMesh = mesh;
        }

        public void UpdateCommandBuffer(string eid, EffectXiFengCi.XiFengCiProperty propertyList)
        {
            SetProperty(propertyList);
            EffectXiFengCiBuffer.Instance.AddCommandBuffer(eid, effectMesh, material, matrix4X4s, materialPropertyBlocks);
        }

        /// <summary>
        /// 释放相关资源
        /// </summary>
        /// <param name="eid"></param>
        public void ResetCommandBuffer(string eid)
        {
            EffectXiFengCiBuffer.Instance.RemoveCommandBuffer(eid);
        }

        public void SetShareProPerperty(Vector3 size, float rotationY, Texture texture, Color color, float clip)
        {
            if (material == null)
            {
                // Returns silently if InitMesh has not yet created the material.
                return;
            }
            material.SetVector("_Size", size);
            material.SetFloat("_StartRotationY", rotationY);
            material.SetTexture("_MainTex", texture);
            material.SetColor("_TintColor", color);
            material.SetFloat("_Clip", clip);
        }

        private void SetProperty(EffectXiFengCi.XiFengCiProperty propertyList)
        {
            // Per-instance values go in the property block, with index i matching matrix i; the
            // shared values stay on the material.
            materialPropertyBlocks.SetVectorArray("_Angle", propertyList.propertyAngle);
            materialPropertyBlocks.SetFloatArray("_EffectAlpha", propertyList.propertyAlpha);
            materialPropertyBlocks.SetVectorArray("_Pos", propertyList.propertyPos);
        }

        public void InitPos(Matrix4x4 matrixPos)
        {
            for (int i = 0; i < matrix4X4s.Length; i++)
            {
                // All matrices are identical, so instances differ only through the property-block
                // arrays.
                matrix4X4s[i] = matrixPos;
            }
        }
    }
}
