/*
 * Collects instanced draws from all effects in one shared list and rebuilds a single command
 * buffer from it. Effect renderers upsert an entry keyed by rid and submesh index on each refresh
 * and remove entries by rid when their effect stops. CommandBufferForDrawMeshInstanced then clears
 * and refills the buffer with one DrawMeshInstanced per entry, or returns the buffer to the pool
 * once the list is empty.
 */
using UnityEngine;
using UnityEngine.Rendering;
using System.Collections.Generic;

namespace Framework
{
    /// <summary>
    /// Per-instance data for one refresh; both lists are filled together, one alpha and one matrix
    /// per visible after-image.
    /// </summary>
    public class PiLiXuanFengProperty
    {
        public List<float> propertyAlpha = new List<float>();
        public List<Matrix4x4> metrices = new List<Matrix4x4>();
    }

    public class PiLiXuanFengEffectBuffer
    {
        /// <summary>
        /// Shared by every effect renderer, so all effects draw through one command buffer.
        /// </summary>
        public static PiLiXuanFengEffectBuffer Instance = new PiLiXuanFengEffectBuffer();
        /// <summary>
        /// Null until the first rebuild with entries, and set back to null when released to the
        /// pool.
        /// </summary>
        public CommandBuffer commandBuffer;

        private List<BufferStruct> buffList = new List<BufferStruct>();

        public void CommandBufferForDrawMeshInstanced()
        {
            //先把之前剔除掉的渲染从rendering context释放掉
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

            // Clear drops the previous rebuild's draws so they are not issued twice.
            if (commandBuffer != null)
            {
                commandBuffer.Clear();
            }
            else
            {
                commandBuffer = CommandBufferPool.Get("PiLiXuanFengEffect");
            }

            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i] != null && buffList[i].effectMesh != null)
                {
                    // Pass -1 draws every pass of the material; the instance count is the whole
                    // matrix array, and the per-instance alphas come from the property block.
                    commandBuffer.DrawMeshInstanced(buffList[i].effectMesh, buffList[i].subMeshIndex, buffList[i].material, -1, buffList[i].matrix4X4s, buffList[i].matrix4X4s.Length, buffList[i].materialPropertyBlocks);
                }
                
            }
        }

        /// <summary>
        /// Upserts on the pair (rid, subMeshIndex). An existing entry takes the new array and block
        /// in place; otherwise a new entry is added. References are stored, and the renderer
        /// supplies a fresh matrix array on each call.
        /// </summary>
        public void AddCommandBuffer(long rid, Mesh effectMesh, int subMeshIndex, Material material, Matrix4x4[] matrix4X4s, MaterialPropertyBlock materialPropertyBlocks)
        {
            bool isFind = false;
            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i].rid == rid && buffList[i].subMeshIndex == subMeshIndex)
                {
                    buffList[i].effectMesh = effectMesh;
                    buffList[i].subMeshIndex = subMeshIndex;
                    buffList[i].material = material;
                    buffList[i].matrix4X4s = matrix4X4s;
                    buffList[i].materialPropertyBlocks = materialPropertyBlocks;
                    isFind = true;
                    break;
                }
            }
            if (!isFind)
            {
                BufferStruct bs = new BufferStruct();
                bs.rid = rid;
                bs.effectMesh = effectMesh;
                bs.subMeshIndex = subMeshIndex;
                bs.material = material;
                bs.materialPropertyBlocks = materialPropertyBlocks;
                bs.matrix4X4s = matrix4X4s;
                buffList.Add(bs);
            }
        }

        /// <summary>
        /// Removes only the first entry with this rid, so an effect with several submeshes needs
        /// one call per submesh.
        /// </summary>
        public void RemoveCommandBuffer(long rid)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i].rid == rid)
                {
                    buffList.Remove(buffList[i]);
                    break;
                }
            }
        }

        /// <summary>
        /// A class rather than a struct, so the upsert can change an entry's fields through the
        /// list indexer.
        /// </summary>
        private class BufferStruct
        {
            public long rid;
            public Mesh effectMesh;
            public int subMeshIndex;
            public Material material;
            public Matrix4x4[] matrix4X4s;            
            public MaterialPropertyBlock materialPropertyBlocks;            
        }
    }
}
