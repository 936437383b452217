/*
 * Caches loaded assets as shared tasks keyed by path and type, so repeated Load calls for the same
 * pair reuse one AssetTask and each call gets its own BaseRequest. Load registers a new task in
 * both taskes and m_TaskMap, then starts it at once or through a coroutine that waits for a
 * per-frame slot from CheckLoadBundleCount. Update, called each frame, runs UpdateTaskes at most
 * once per updateCacheInterval seconds, releasing tasks whose count has fallen to 1 and whose
 * cache time has run out. The list and the map are always changed together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using System;
using System.IO;
namespace Framework
{
    public static class AssetMananger
    {
        public static float shortCacheTime = 60;
        public static float longCacheTime = 600;

        /// <summary>
        /// Minimum gap in seconds between cache sweeps; with 1, a sweep at time 10 blocks the next
        /// one until time 11.
        /// </summary>
        public static float updateCacheInterval = 1;
        static float m_LastUpdateCache = 0;

        /// <summary>
        /// Cap on asynchronous load starts that CheckLoadBundleCount lets through in one frame.
        /// </summary>
        public static int maxLoadAsyncPerFrame = 10;

        public static List<AssetTask> taskes = new List<AssetTask>();
        static Dictionary<TaskKey, AssetTask> m_TaskMap = new Dictionary<TaskKey, AssetTask>();

      

        private struct TaskKey : IEquatable<TaskKey>
        {
            public string path;
            public Type type;

            public TaskKey(string path, Type type)
            {
                this.path = path;
                this.type = type;
            }

            public bool Equals(TaskKey other)
            {
                return path == other.path && type == other.type;

            }

            public override int GetHashCode()
            {
                // Hashing only the path puts one path loaded as different types into the same
                // bucket; Equals still tells them apart by type.
                return path.GetHashCode();
            }
        }

        public static void Update()
        {
            UpdateTaskes();
        }

       
        public static BaseRequest Load(string path, bool async, Type type, float cacheTime = -1)
        {
            AssetTask task = FindTask(path, type);
            if (task == null)
            {
                task = AssetTask.Create(path, type);
                taskes.Add(task);
                m_TaskMap.Add(new TaskKey(path, type), task);
                // An existing task is never restarted asynchronously; a synchronous request on it
                // calls Load(false) so the asset is ready when Load returns.
                if (async)
                    ResourceManager.Coroutine(DoLoadAsync(task));
                else
                    task.Load(false);
            }
            else if (!async)
            {
                task.Load(false);
            }
            // The cache time is applied on every call, whether the task is new or reused.
            task.SetCache(cacheTime);
            // The request constructor retains the task, so each returned request holds one
            // reference until it is disposed.
            return new BaseRequest(task);
        }

        static IEnumerator DoLoadAsync(AssetTask task)
        {
            while (!CheckLoadBundleCount())
            {
                yield return null;
            }
            task.Load(true);

        }

        static int m_CurrentFrame = -1;
        static int m_CurrentLoadAsync = 0;

        static bool CheckLoadBundleCount()
        {
            if (!Application.isPlaying)
            {
                return true;
            }
            // The published value is the count from before this call updates it.
            ResourceManager.instance.loadAssetCount = m_CurrentLoadAsync;
            // Example: with maxLoadAsyncPerFrame at 10, the first call in a frame resets the count
            // to 1 and calls two to ten raise it to 10. The eleventh returns false, so its
            // coroutine yields and retries next frame.
            if (m_CurrentFrame != Time.frameCount)
            {
                m_CurrentFrame = Time.frameCount;
                m_CurrentLoadAsync = 1;
                return true;
            }
            if (m_CurrentLoadAsync < maxLoadAsyncPerFrame)
            {
                m_CurrentLoadAsync++;
                return true;
            }
            return false;
        }
        /// <summary>
        /// 查找加载任务
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        static AssetTask FindTask(string path, Type type)
        {
            AssetTask task;
            if (m_TaskMap.TryGetValue(new TaskKey(path, type), out task))
            {
                return task;
            }
            return null;
        }

        static void UpdateTaskes(bool force = false)
        {
            float time = Time.time;
            if (!force && m_LastUpdateCache + updateCacheInterval > time)
            {
                return;
            }
            m_LastUpdateCache = time;

            // Walking backward keeps RemoveAt from skipping the element that follows a removed
            // one.
            for (int i = taskes.Count - 1; i >= 0; i--)
            {
                AssetTask task = taskes[i];
                //强制清理
                if (task.refCount == 1)
                {
                    //需要清理的
                    if (force || (task.lastUseTime + task.cacheTime < time))
                    {
                        taskes.RemoveAt(i);
                        m_TaskMap.Remove(new TaskKey(task.path, task.type));
                        task.Release();
                    }
                }
                else if (task.refCount < 1)
                {
                    // Tasks with a count below 1 are only unregistered; Release is not called on
                    // them.
                    taskes.RemoveAt(i);
                    m_TaskMap.Remove(new TaskKey(task.path, task.type));
                  
                }
            }
        }

        public static void ClearMemory()
        {
            UpdateTaskes(true);
        }

        public static void Clear()
        {
            for (int i = 0; i < taskes.Count; i++)
            {
                AssetTask task = taskes[i];
                // The warning reports refCount - 1 as the outstanding count; every task is
                // destroyed either way.
                if (task.refCount != 1)
                {
                    Debug.LogWarning(string.Format("asset {0}'s ref is {1} on destroy!", task.path, (task.refCount - 1)));
                }
                taskes[i].Destroy();
            }
            taskes.Clear();
            m_TaskMap.Clear();
        }
    }
}
