/*
 * Keeps returned byte arrays in stacks keyed by length so callers can reuse them instead of
 * allocating. Get rounds the request up to a power of two by default, pops a cached array of
 * exactly that length under a lock, or else allocates one. Recycle pushes an array back under its
 * Length. Arrays come back with whatever bytes they held, since neither method clears them.
 */
using System;
using System.Collections.Generic;

namespace Framework
{
    public static class BufferPool
    {
        private static Dictionary<int, Stack<Byte[]>> m_Size2Buffers = new Dictionary<int, Stack<Byte[]>>();

        public static Byte[] Get(int size, bool powOf2 = true)
        {
            // Zero gives the shared empty array and Recycle ignores empty arrays, so zero-length
            // buffers never enter the pool.
            if (size == 0) return Array.Empty<byte>();
            // Rounds up to a power of two: one less, every bit below the highest set, plus one, so
            // 5 becomes 8, 8 stays 8 and 100 becomes 128.
            if (powOf2)
            {
                size--;
                size |= (size >> 1);
                size |= (size >> 2);
                size |= (size >> 4);
                size |= (size >> 8);
                size |= (size >> 16);
                size++;
            }
            lock (m_Size2Buffers)
            {
                Stack<Byte[]> buffers;
                if (m_Size2Buffers.TryGetValue(size, out buffers) && buffers.Count > 0)
                    return buffers.Pop();
            }
            // Allocation happens outside the lock, so threads that miss the pool do not wait on
            // each other.
            return new byte[size];
        }

        public static void Recycle(Byte[] buffer)
        {
            if (buffer == null || buffer.Length == 0) return;
            // Buffers are keyed by their real length, so one taken with powOf2 false only serves a
            // later Get for that exact length.
            int size = buffer.Length;
            lock (m_Size2Buffers)
            {
                Stack<Byte[]> buffers;
                if (!m_Size2Buffers.TryGetValue(size, out buffers))
                {
                    buffers = new Stack<byte[]>();
                    m_Size2Buffers.Add(size, buffers);
                }
                buffers.Push(buffer);
            }
        }
    }
}
