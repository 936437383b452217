/*
 * Keeps one shared list of instanced draw entries, each keyed by an id plus a buffer name, and
 * records them into a single pooled CommandBuffer. AddCommandBuffer inserts a new entry or
 * overwrites a matching one, but does not re-record anything. RemoveCommandBuffer drops an entry
 * and then calls CommandBufferForDrawMeshInstanced, which clears the buffer and records one
 * DrawMeshInstanced call per remaining entry. When the list is empty, the buffer goes back to
 * CommandBufferPool and the public field becomes null, so anything that reads commandBuffer must
 * handle null.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace Framework
{
    public class EffectCommonBuffer
    {
        /// <summary>
        /// A single static instance, so every effect renderer adds its entries to the same list and
        /// the same buffer.
        /// </summary>
        public static EffectCommonBuffer Instance = new EffectCommonBuffer();
        List<BufferStruct> buffList = new List<BufferStruct>();
        public CommandBuffer commandBuffer;

        /// <summary>
        /// Only the shown RemoveCommandBuffer calls this. Entries added or updated by
        /// AddCommandBuffer reach commandBuffer only on the next call to this method.
        /// </summary>
        public void CommandBufferForDrawMeshInstanced()
        {
            // With no entries, the buffer is released instead of being kept empty, so the next
            // non-empty rebuild takes a fresh one from the pool.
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
            // A buffer that already exists is cleared and reused rather than taken again from the
            // pool, so its identity stays the same between rebuilds.
            if (commandBuffer != null)
                commandBuffer.Clear();
            else
                commandBuffer = CommandBufferPool.Get("EffectCommonBuffer");
            // Draws submesh 0 with shader pass 0, and only the first matrixscount matrices of each
            // entry's array.
            for (int i = 0; i < buffList.Count; i++)
                commandBuffer.DrawMeshInstanced(buffList[i].effectMesh, 0, buffList[i].material, 0, buffList[i].matrix4X4s, buffList[i].matrixscount, buffList[i].materialPropertyBlocks);
        }

        public void AddCommandBuffer(long id, string bufferName, Mesh effectMesh, Material material, Matrix4x4[] matrix4X4s, MaterialPropertyBlock materialPropertyBlocks)
        {
            // Uses the whole array length as the instance count, so matrix4X4s must not be null.
            AddCommandBuffer(id,bufferName, effectMesh, material, matrix4X4s, matrix4X4s.Length, materialPropertyBlocks);
        }

        /// <summary>
        /// The count lets a caller reuse a larger preallocated matrix array and draw only its first
        /// count matrices.
        /// </summary>
        public void AddCommandBuffer(long id, string bufferName, Mesh effectMesh, Material material, Matrix4x4[] matrix4X4s, int count, MaterialPropertyBlock materialPropertyBlocks)
        {
            bool isChange = false;
            for (int i = 0; i < buffList.Count; i++)
            {
                // An entry matches only when both the id and the name are equal. The same id under
                // another name gets its own entry and its own draw call.
                if (buffList[i].id == id && buffList[i].bufferName == bufferName)
                {
                    // BufferStruct is a class, so these assignments change the stored entry itself
                    // rather than a copy.
                    buffList[i].effectMesh = effectMesh;
                    buffList[i].material = material;
                    buffList[i].bufferName = bufferName;
                    buffList[i].matrix4X4s = matrix4X4s;
                    buffList[i].matrixscount = count;
                    buffList[i].materialPropertyBlocks = materialPropertyBlocks;
                    isChange = true;
                    break;
                }
            }

            if (!isChange)
            {
                BufferStruct bufferStruct = new BufferStruct() { id= id,bufferName = bufferName, effectMesh = effectMesh, material = material, materialPropertyBlocks = materialPropertyBlocks, matrix4X4s = matrix4X4s, matrixscount = count, };
                buffList.Add(bufferStruct);
            }
        }


        public void RemoveCommandBuffer(long id, string bufferName)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                if (buffList[i].id == id && buffList[i].bufferName == bufferName)
                {
                    // Only the first matching entry is removed. When nothing matches, the list is
                    // left as it was.
                    buffList.Remove(buffList[i]);
                    break;
                }
            }
            // Re-records the buffer even when nothing was removed.
            CommandBufferForDrawMeshInstanced();
        }

        class BufferStruct
        {
            public long id;
            public string bufferName;
            public Mesh effectMesh;
            public Material material;
            public Matrix4x4[] matrix4X4s;
            public int matrixscount;
            public MaterialPropertyBlock materialPropertyBlocks;
        }

    }
}
