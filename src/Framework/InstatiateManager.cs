using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Makes instances of prefabs loaded through ResourceManager. Each instance holds its load
    /// request through DisposeOnDestroy, so destroying it releases the prefab. Recycled instances
    /// wait, inactive, under the pool parent and are reused for the same path.
    /// </summary>
    public static class InstatiateManager
    {
        /// <summary>
        /// Counts only async instances, through CheckInstantiateCount; the sync Instantiate calls
        /// are never held back by it.
        /// </summary>
        public static int maxInstantiatePerFrame = 10;
        /// <summary>
        /// Keyed by the load path. A stack can hold instances destroyed elsewhere after they were
        /// recycled; Reuse drops those.
        /// </summary>
        static Dictionary<string, Stack<GameObject>> m_Pool = new Dictionary<string, Stack<GameObject>>();
        static int m_CurrentFrame = -1;
        static int m_CurrentInstantiate = 0;

        public static GameObject Instantiate(string path, Transform parent, bool worldPositionStays, float cacheTime)
        {
            GameObject go = Reuse(path, parent, worldPositionStays);
            if (go)
                return Activate(go);
            InstantiateRequest request = Create(path, false, cacheTime);
            request.Instantiate(parent, worldPositionStays);
            return Result(request);
        }

        public static GameObject Instantiate(string path, Vector3 position, Quaternion rotation, Transform parent, float cacheTime)
        {
            // The pose is set right after, so the world position is kept while reparenting.
            GameObject go = Reuse(path, parent, true);
            if (go)
            {
                // The pose is set while the instance is still inactive, so it is enabled already
                // in place.
                go.transform.SetPositionAndRotation(position, rotation);
                return Activate(go);
            }
            InstantiateRequest request = Create(path, false, cacheTime);
            request.Instantiate(position, rotation, parent);
            return Result(request);
        }

        public static InstantiateRequest InstantiateAsync(string path, Transform parent, bool worldPositionStays, float cacheTime)
        {
            GameObject go = Reuse(path, parent, worldPositionStays);
            // A pooled instance still carries the request it was first made with, so that request
            // is returned, with the instance already made.
            if (go)
                return Holder(Activate(go));
            InstantiateRequest request = Create(path, true, cacheTime);
            // The instance is made only after the load is done and the per-frame cap allows it,
            // and never if the request is disposed first.
            ResourceManager.Coroutine(DoInstantiate(request, () => request.Instantiate(parent, worldPositionStays)));
            return request;
        }

        public static InstantiateRequest InstantiateAsync(string path, Vector3 position, Quaternion rotation, Transform parent, float cacheTime)
        {
            GameObject go = Reuse(path, parent, true);
            if (go)
            {
                go.transform.SetPositionAndRotation(position, rotation);
                return Holder(Activate(go));
            }
            InstantiateRequest request = Create(path, true, cacheTime);
            ResourceManager.Coroutine(DoInstantiate(request, () => request.Instantiate(position, rotation, parent)));
            return request;
        }

        /// <summary>
        /// Instances not made here have no pool to go back to and are destroyed.
        /// </summary>
        public static void Recycle(GameObject go, Transform poolParent)
        {
            if (!go)
                return;
            DisposeOnDestroy holder = go.GetComponent<DisposeOnDestroy>();
            InstantiateRequest request = holder ? holder.disposable as InstantiateRequest : null;
            // An instance with no live request has no prefab held for it, so it is destroyed
            // rather than pooled.
            if (request == null || request.disposed)
            {
                Object.Destroy(go);
                return;
            }
            go.SetActive(false);
            // False keeps the local transform, so Reuse can reparent it the same way a new
            // instance would be.
            go.transform.SetParent(poolParent, false);
            Stack<GameObject> stack;
            if (!m_Pool.TryGetValue(request.path, out stack))
            {
                stack = new Stack<GameObject>();
                m_Pool.Add(request.path, stack);
            }
            stack.Push(go);
        }

        public static void DestoryPool()
        {
            // Destroying each instance releases its prefab through DisposeOnDestroy; the destroy
            // itself happens at the end of the frame.
            foreach (Stack<GameObject> stack in m_Pool.Values)
            {
                foreach (GameObject go in stack)
                {
                    if (go)
                        Object.Destroy(go);
                }
            }
            m_Pool.Clear();
        }

        /// <summary>
        /// A pooled instance of path, moved under parent and still inactive, or null.
        /// </summary>
        static GameObject Reuse(string path, Transform parent, bool worldPositionStays)
        {
            Stack<GameObject> stack;
            if (m_Pool.TryGetValue(path, out stack))
            {
                // Destroyed entries are popped and dropped until a live one turns up; the stack
                // may end up empty.
                while (stack.Count > 0)
                {
                    GameObject go = stack.Pop();
                    if (go)
                    {
                        go.transform.SetParent(parent, worldPositionStays);
                        return go;
                    }
                }
            }
            return null;
        }

        static GameObject Activate(GameObject go)
        {
            go.SetActive(true);
            return go;
        }

        static InstantiateRequest Holder(GameObject go)
        {
            // Only called on objects from Reuse, which only holds what Recycle found to carry an
            // InstantiateRequest.
            return (InstantiateRequest)go.GetComponent<DisposeOnDestroy>().disposable;
        }

        /// <summary>
        /// The temporary load request is released once the instantiate request holds the task.
        /// </summary>
        static InstantiateRequest Create(string path, bool async, float cacheTime)
        {
            BaseRequest load = async ? ResourceManager.LoadAssetAsync(path, typeof(GameObject), cacheTime)
                : ResourceManager.LoadAsset(path, typeof(GameObject), cacheTime);
            InstantiateRequest request = new InstantiateRequest(load);
            // Keep this after the constructor: the new request must take hold of the task before
            // the load request lets it go.
            load.Dispose();
            return request;
        }

        /// <summary>
        /// A sync instance that could not be made leaves nothing holding the request, so it is
        /// released here.
        /// </summary>
        static GameObject Result(InstantiateRequest request)
        {
            GameObject go = request.gameObject;
            if (!go)
                request.Dispose();
            return go;
        }

        static IEnumerator DoInstantiate(InstantiateRequest request, System.Action instantiate)
        {
            // Each wait also ends when the request is disposed, so a request disposed while
            // loading or queued never instantiates.
            while (!request.disposed && !request.task.isDone)
                yield return null;
            while (!request.disposed && !CheckInstantiateCount())
                yield return null;
            if (!request.disposed)
                instantiate();
        }

        /// <summary>
        /// At most maxInstantiatePerFrame async instances are made in one frame.
        /// </summary>
        static bool CheckInstantiateCount()
        {
            // This is the count before this call adds to it.
            ResourceManager.instance.instanceCount = m_CurrentInstantiate;
            // The first call in a new frame starts the count at 1. With the cap at 10, the 11th
            // waiting instance in a frame is made next frame.
            if (m_CurrentFrame != Time.frameCount)
            {
                m_CurrentFrame = Time.frameCount;
                m_CurrentInstantiate = 1;
                return true;
            }
            if (m_CurrentInstantiate < maxInstantiatePerFrame)
            {
                m_CurrentInstantiate++;
                return true;
            }
            return false;
        }
    }
}
