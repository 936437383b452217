/*
 * Reuses network package objects of type T: Get pops a pooled one or makes a new one, and Recycle
 * resets a package before keeping it.
 */
using System;
using System.Collections.Generic;

namespace Framework
{
    public class NetPackagePool<T> : INetPackagePool where T : INetPackage, new()
    {
        public int maxCount = 100;
        private Stack<INetPackage> m_Pool = new Stack<INetPackage>();
        public INetPackage Get()
        {
            if (m_Pool.Count > 0)
            {
                lock (m_Pool)
                {
                    if (m_Pool.Count > 0)
                    {
                        return m_Pool.Pop();
                    }
                }
            }
            return new T();
        }

		public void Recycle(INetPackage package)
		{
            package.Reset();
            // Once the pool holds maxCount packages, further recycled ones are dropped.
            if(m_Pool.Count < maxCount)
            {
                lock (m_Pool)
                {
                    m_Pool.Push(package);
                }
            }
		}
	}
}
