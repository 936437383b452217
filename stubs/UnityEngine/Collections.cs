// Stand-in for Unity's Collections package (Unity.Collections): native arrays held as managed arrays.
using System;
using System.Collections.Generic;

namespace Unity.Collections
{
    public enum Allocator { Invalid, None, Temp, TempJob, Persistent }

    public struct NativeArray<T> : IDisposable where T : struct
    {
        internal T[] m_Array;

        public NativeArray(int length, Allocator allocator) { m_Array = new T[length]; }

        public int Length { get { return m_Array != null ? m_Array.Length : 0; } }
        public bool IsCreated { get { return m_Array != null; } }
        public T this[int index] { get { return m_Array[index]; } set { m_Array[index] = value; } }
        /// <summary>
        /// Dispose nulls only this copy's array, so other copies still read and write it; in Unity
        /// all copies share the one buffer that Dispose frees.
        /// </summary>
        public void Dispose() { m_Array = null; }

        public static void Copy(NativeArray<T> src, NativeArray<T> dst, int length) { Array.Copy(src.m_Array, dst.m_Array, length); }
        public static void Copy(NativeArray<T> src, int srcIndex, NativeArray<T> dst, int dstIndex, int length)
        {
            Array.Copy(src.m_Array, srcIndex, dst.m_Array, dstIndex, length);
        }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class ReadOnlyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class NativeDisableParallelForRestrictionAttribute : Attribute { }

    public static class ListExtensions
    {
        /// <summary>Moves the last element into index and drops the last slot.</summary>
        public static void RemoveAtSwapBack<T>(this List<T> list, int index)
        {
            int last = list.Count - 1;
            list[index] = list[last];
            list.RemoveAt(last);
        }
    }
}

namespace Unity.Collections.LowLevel.Unsafe
{
}
