// Stand-in for the Unity engine (a host program, not rebuilt): the BatchRendererGroup of Unity 2021
// (UnityEngine.Rendering), a plain holder of the batches the code gives it. Nothing is drawn or culled.
// Like the engine, AddBatch copies the property block and returns the batch's index, and RemoveBatch
// moves the last batch into the freed index.
using System;
using System.Collections.Generic;
using Unity.Collections;
using Unity.Jobs;

namespace UnityEngine.Rendering
{
    public struct BatchCullingContext { }

    public class BatchRendererGroup : IDisposable
    {
        public delegate JobHandle OnPerformCulling(BatchRendererGroup rendererGroup, BatchCullingContext cullingContext);

        /// <summary>One batch as added: what a test reads.</summary>
        public class Batch
        {
            public Mesh mesh;
            public Material material;
            public Bounds bounds;
            public int instanceCount;
            public NativeArray<Matrix4x4> matrices;
            public MaterialPropertyBlock properties = new MaterialPropertyBlock();
        }

        /// <summary>The groups not yet disposed, for a test to read.</summary>
        public static readonly List<BatchRendererGroup> groups = new List<BatchRendererGroup>();

        public readonly List<Batch> batches = new List<Batch>();
        readonly OnPerformCulling m_Culling;

        public BatchRendererGroup(OnPerformCulling cullingCallback)
        {
            m_Culling = cullingCallback;
            groups.Add(this);
        }

        public int AddBatch(Mesh mesh, int subMeshIndex, Material material, int layer, ShadowCastingMode castShadows,
            bool receiveShadows, bool invertCulling, Bounds bounds, int instanceCount, MaterialPropertyBlock customProps,
            GameObject associatedSceneObject)
        {
            Batch b = new Batch { mesh = mesh, material = material, bounds = bounds, instanceCount = instanceCount,
                matrices = new NativeArray<Matrix4x4>(instanceCount, Allocator.Persistent) };
            if (customProps != null)
                foreach (KeyValuePair<int, object> v in customProps.m_Values) b.properties.m_Values[v.Key] = v.Value;
            batches.Add(b);
            return batches.Count - 1;
        }

        public NativeArray<Matrix4x4> GetBatchMatrices(int index) { return batches[index].matrices; }

        public int GetNumBatches() { return batches.Count; }

        public void RemoveBatch(int index)
        {
            batches[index].matrices.Dispose();
            ListExtensions.RemoveAtSwapBack(batches, index);
        }

        public void Dispose()
        {
            batches.Clear();
            groups.Remove(this);
        }
    }
}
