/*
 * Collects up to 200 grass interaction points per frame as transform matrices and hands them, with
 * a mesh and a material, to EffectCommonBuffer in LateUpdate. Start fills every matrix with the
 * same fixed 3x3 block and publishes this component as the static Instance. SetPos(Vector3) then
 * writes only the translation of the next free slot. Points must therefore be sent each frame
 * before LateUpdate, and OnDestroy removes the buffer under the same id and name and clears
 * Instance.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 弛名义集连续草地效果
    /// </summary>
    public class EffectGrassParticle : MonoBehaviour
    {
        public List<GrassEffectStruct> grassEffect;

        public Material material;
        /// <summary>
        /// Assigned in Start, so senders see null until then.
        /// </summary>
        public static EffectGrassParticle Instance;
        public MeshFilter meshFilter;

        /// <summary>
        /// Cap per frame; points sent after 200 in one frame are dropped.
        /// </summary>
        private const int matrixCount = 200;
        Matrix4x4[] matrix4s = new Matrix4x4[matrixCount];
        /// <summary>
        /// Number of slots filled so far this frame.
        /// </summary>
        private int curIndex;

        void Start()
        {
            // Every slot shares this one upper-left block; only the translation column differs per
            // point.
            Matrix4x4 m = Matrix4x4.identity;
            m.m00 = -0.19924f;
            m.m01 = -0.34641f;
            m.m02 = 0.01743f;
            m.m10 = 0.03486f;
            m.m11 = 0f;
            m.m12 = 0.39848f;
            m.m20 = -0.34509f;
            m.m21 = 0.2f;
            m.m22 = 0.03019f;
            m.m33 = 1f;

            for (int i = 0; i < matrixCount; i++)
            {
                matrix4s[i] = m;
            }
            curIndex = 0;

            Instance = this;
        }

        void LateUpdate()
        {
            // Submits only the first curIndex matrices, none when no points arrived. The counter is
            // then reset, so callers must resend points every frame.
            EffectCommonBuffer.Instance.AddCommandBuffer(10008L, "GrassEffectBuffer", meshFilter.sharedMesh,
                material, matrix4s, curIndex, null);
            curIndex = 0;
        }

        public void SetPos(Matrix4x4 matrix)
        {
        }

        public void SetPos(Vector3 pos)
        {
            if(curIndex >= matrixCount)
            {
                return;
            }
            // Only the translation column is overwritten, so the shared block set in Start stays
            // intact.
            matrix4s[curIndex].m03 = pos.x;
            matrix4s[curIndex].m13 = pos.y;
            matrix4s[curIndex].m23 = pos.z;
            curIndex++;
        }

        private void OnDestroy()
        {
            EffectCommonBuffer.Instance.RemoveCommandBuffer(10008L, "GrassEffectBuffer");
            curIndex = 0;
            Instance = null;
        }
    }
}
