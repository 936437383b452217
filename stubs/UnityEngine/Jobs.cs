// Stand-in for Unity's job system (Unity.Jobs, UnityEngine.Jobs) and the Burst attribute: a scheduled
// job runs its Execute for each index at once, on the calling thread.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Jobs
{
    public struct JobHandle
    {
        /// <summary>Jobs have already run when they were scheduled.</summary>
        public void Complete() { }
    }

    public interface IJobParallelFor
    {
        void Execute(int index);
    }

    public static class IJobParallelForExtensions
    {
        /// <summary>
        /// Runs Execute for index 0 up to arrayLength - 1, in order, on the calling thread before
        /// returning, and ignores innerloopBatchCount. Unity only queues the job for worker
        /// threads, which run it later in batches and in no fixed order.
        /// </summary>
        public static JobHandle Schedule<T>(this T jobData, int arrayLength, int innerloopBatchCount, JobHandle dependsOn = default(JobHandle)) where T : struct, IJobParallelFor
        {
            dependsOn.Complete();
            for (int i = 0; i < arrayLength; i++) jobData.Execute(i);
            return default(JobHandle);
        }
    }
}

namespace UnityEngine.Jobs
{
    public struct TransformAccess
    {
        readonly Transform m_Transform;
        internal TransformAccess(Transform transform) { m_Transform = transform; }
        public Vector3 position { get { return m_Transform.position; } set { m_Transform.position = value; } }
    }

    public struct TransformAccessArray : IDisposable
    {
        List<Transform> m_Transforms;

        public TransformAccessArray(int capacity, int desiredJobCount = -1) { m_Transforms = new List<Transform>(capacity); }

        public int length { get { return m_Transforms.Count; } }
        public Transform this[int index] { get { return m_Transforms[index]; } }
        public void Add(Transform transform) { m_Transforms.Add(transform); }
        public void RemoveAtSwapBack(int index) { Unity.Collections.ListExtensions.RemoveAtSwapBack(m_Transforms, index); }
        public void Dispose() { m_Transforms = null; }
    }

    public interface IJobParallelForTransform
    {
        void Execute(int index, TransformAccess transform);
    }

    public static class IJobParallelForTransformExtensions
    {
        public static Unity.Jobs.JobHandle Schedule<T>(this T jobData, TransformAccessArray transforms, Unity.Jobs.JobHandle dependsOn = default(Unity.Jobs.JobHandle)) where T : struct, IJobParallelForTransform
        {
            dependsOn.Complete();
            for (int i = 0; i < transforms.length; i++) jobData.Execute(i, new TransformAccess(transforms[i]));
            return default(Unity.Jobs.JobHandle);
        }
    }
}

namespace Unity.Burst
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Assembly)]
    public class BurstCompileAttribute : Attribute { }
}
