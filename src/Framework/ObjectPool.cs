/*
 * Per-type stack of reusable T instances, shared across threads through a lock on the stack.
 */
using System.Collections.Generic;

namespace Framework
{
	public  static class ObjectPool<T> where T : new()
	{
		public static Stack<T> objects = new Stack<T>();

		public static T Alloc()
		{

			lock(objects)
			{
				if (objects.Count > 0)
				{
					return objects.Pop();
				}
			}
			T e = new T();
			// OnAlloc runs only on freshly constructed objects. An object popped from the pool is
			// returned without it.
			var poolObj = e as IPoolObject;
			if(poolObj != null)
				poolObj.OnAlloc();
			return e;
		}

		public static void Recycle(T obj)
		{
			var poolObj = obj as IPoolObject;
			if (poolObj != null)
			{
				// When OnRecycle returns false the object is dropped instead of pooled.
				if(!poolObj.OnRecycle()) return;
			}
			lock(objects)
			{
				objects.Push(obj);
			}
		}
	}
}
