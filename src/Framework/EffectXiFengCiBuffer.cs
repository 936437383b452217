/*
 * Collects one instanced draw per registered effect in a single process-wide list and records them
 * all into one pooled CommandBuffer. Effects add or refresh their entry by id each frame and
 * remove it when they stop. The list only reaches the command buffer when
 * CommandBufferForDrawMeshInstanced is called, which re-records every entry from scratch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace Framework
{
    /// <summary>
    /// 统一刷新替换器
    /// </summary>
    public class EffectXiFengCiBuffer
    {
        /// <summary>
        /// 缓存队列
        /// </summary>
        private List<BufferStruct> buffList = new List<BufferStruct>();

        public CommandBuffer commandBuffer;

        /// <summary>
        /// Single shared instance; every EffectXiFengCiRender writes to this one list.
        /// </summary>
        public static EffectXiFengCiBuffer Instance = new EffectXiFengCiBuffer();

        private class BufferStruct
        {
            public string eid;
            public Mesh effectMesh;
            public Material material;
            public Matrix4x4[] matrix4X4s;
            public MaterialPropertyBlock materialPropertyBlocks;
        }

        public void CommandBufferForDrawMeshInstanced()
        {
            // With nothing to draw, the buffer is returned to the pool and dropped, and the next
            // non-empty call fetches a new one.
            if (buffList.Count == 0)
            {
                if (commandBuffer != null)
                {
                    commandBuffer.Clear();
                    CommandBufferPool.Release(commandBuffer);
                    commandBuffer = null;
                }
                return;
            }
            if (commandBuffer != null)
            {
                commandBuffer.Clear();
            }
            else
            {
                commandBuffer = CommandBufferPool.Get("XiFengCiEffect");
            }
            for (int i = 0; i < buffList.Count; i++)
            {
                // Each entry draws submesh 0 with shader pass 0, one instance per matrix, taking
                // per-instance arrays from its property block.
                commandBuffer.DrawMeshInstanced(buffList[i].effectMesh, 0, buffList[i].material, 0, buffList[i].matrix4X4s, buffList[i].matrix4X4s.Length, buffList[i].materialPropertyBlocks);
            }
        }

        /// <summary>
        /// Stores references to the caller's arrays and block; an existing eid is overwritten in
        /// place, so the list holds at most one entry per id.
        /// </summary>
        public void AddCommandBuffer(string eid, Mesh effectMesh, Material material, Matrix4x4[] matrix4X4s, MaterialPropertyBlock materialPropertyBlocks)
        {
            var isHave = false;
            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i].eid == eid)
                {
                    buffList[i].effectMesh = effectMesh;
                    buffList[i].material = material;
                    buffList[i].matrix4X4s = matrix4X4s;
                    buffList[i].materialPropertyBlocks = materialPropertyBlocks;
                    isHave = true;
                    break;
                }
            }
            if (!isHave)
            {
                var buffStruct = new BufferStruct()
                {
                    eid = eid,
                    effectMesh = effectMesh,
                    material = material,
                    materialPropertyBlocks = materialPropertyBlocks,
                    matrix4X4s = matrix4X4s,
                };
                buffList.Add(buffStruct);
            }
        }

        public void RemoveCommandBuffer(string eid)
        {
            // Removes the first matching entry; an unknown id leaves the list unchanged.
            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i].eid == eid)
                {
                    buffList.Remove(buffList[i]);
                    break;
                }
            }
        }
    }
}
