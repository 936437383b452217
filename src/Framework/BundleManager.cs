/*
 * Keeps one shared BundleTask per bundle name and hands out a new BaseRequest on it for each Load
 * call. The manifest read by LoadManifest supplies the bundle names that FindBunle matches asset
 * paths against, and the dependencies that BundleTask reads. Either LoadManifest or SetBundles has
 * to run before any lookup succeeds. Async loads start as coroutines that wait until the per-frame
 * budget in CheckLoadBundleCount lets them begin. Update sweeps the tasks at most once per
 * updateCacheInterval seconds, and Clear destroys every task at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Framework
{
    public static class BundleManager
    {
        #region Var

        /// <summary>
        /// Seconds between sweeps in Update; ClearMemory forces one without waiting.
        /// </summary>
        public static float updateCacheInterval = 1;
        private static float m_LastUpdateCache = 0;
        /// <summary>
        /// Most async bundle loads allowed to start in a single frame.
        /// </summary>
        public static int maxLoadAsyncPerFrame = 10;

        /// <summary>
        /// taskes and m_TaskMap hold the same tasks, the list for the backward sweep and the map
        /// for lookup by bundle name. Every add and every removal touches both.
        /// </summary>
        public static List<BundleTask> taskes = new List<BundleTask>();
        private static Dictionary<string, BundleTask> m_TaskMap = new Dictionary<string, BundleTask>();

        public static AssetBundleManifest manifest;
        private static FileStream fileStream = null;
        /// <summary>
        /// Frame and number of async starts so far in it, both kept by CheckLoadBundleCount.
        /// </summary>
        private static int m_CurrentFrame = -1;
        private static int m_CurrentLoadAsync = 0;
        /// <summary>
        /// Stays null until LoadManifest or SetBundles runs, and while it is null FindBunle finds
        /// nothing.
        /// </summary>
        private static HashSet<string> m_Bundles;
        #endregion

        #region Enter

        public static void Update()
        {
            UpdateTaskes();
        }

        #endregion

        #region Logic

        public static void LoadManifest()
        {
            if (fileStream != null)
                fileStream.Close();
            if (manifest)
            {
                Resources.UnloadAsset(manifest);
                manifest = null;
            }
            // The manifest bundle is unloaded with false right after the read, so the manifest
            // object stays loaded while the bundle itself is let go.
            var bundle = LoadFromFile("Bundles");
            manifest = bundle.LoadAsset<AssetBundleManifest>("assetbundlemanifest");
            bundle.Unload(false);
            m_Bundles = new HashSet<string>(manifest.GetAllAssetBundles());
            Debug.Log($"M_BUNDLES:  {m_Bundles.Count}");
        }

        public static void SetBundles(HashSet<string> bundles)
        {
            m_Bundles = bundles;
        }

        /// <summary>
        /// Walks up the path until a bundle matches. Each round lower-cases the path, cuts the text
        /// after the last dot (if not at index 0), appends the bundle extension and tests the name
        /// set. On a miss the path is trimmed with PathEx.RemoveBack and the loop repeats until the
        /// path is empty.
        /// </summary>
        public static string FindBunle(string path)
        {
            if (m_Bundles == null || path == null)
                return null;
            path = path.ToLower();
            while (!string.IsNullOrEmpty(path))
            {
                var index = path.LastIndexOf('.');
                if (index > 0)
                    path = path.Substring(0, index);
                path = ResourceAsset.instance.resConfig.AppendBundleExt(path);
                if (m_Bundles.Contains(path))
                    return path;
                path = PathEx.RemoveBack(path, 1);
            }
            return null;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            return AssetBundle.LoadFromFile(GetBundlePathForLoadFromFile(path));
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            return AssetBundle.LoadFromFileAsync(GetBundlePathForLoadFromFile(path));
        }

        /// <summary>
        /// In HotUpdate mode, a bundle that the local list knows but the installed list lacks is
        /// read from the persistent folder by its real path. Otherwise the file is read from the
        /// Android package through '!assets/', from the persistent Bundles folder when an unpacked
        /// HotUpdate install is needed, or from StreamingAssets.
        /// </summary>
        private static string GetBundlePathForLoadFromFile(string path)
        {
            if (ResourceAsset.instance.mode == ResourceMode.HotUpdate && HotUpdatePorcessMgr.localBundles != null)
            {
                var info = HotUpdatePorcessMgr.localBundles.GetInfo(path);
                if (info != null && HotUpdatePorcessMgr.installBundles != null && HotUpdatePorcessMgr.installBundles.Contains(path, info) == false)
                {
                    return PersistantDataFile.dir + info.GetRealPath();
                }
            }

            if (Application.platform == RuntimePlatform.Android)
            {
                return Application.dataPath + "!assets/" + "Bundles/" + RealFileTool.GetRealFilePath(path);
            }
            else if(ResourceAsset.instance.mode == ResourceMode.HotUpdate && MuInterface.Instance.NeedUnZip())
            {
                return PersistantDataFile.dir + "Bundles/" + RealFileTool.GetRealFilePath(path);
            }
            return StreamingAssetsFile.dir + "Bundles/" + RealFileTool.GetRealFilePath(path);
        }

        public static BaseRequest Load(string path, bool async)
        {
            // Only the first Load of a bundle creates its task, and it starts that task in the
            // mode that call asks for; later calls reuse the task.
            var task = FindTask(path);
            if (task == null)
            {
                task = BundleTask.Create(path);
                taskes.Add(task);
                m_TaskMap.Add(path, task);
                if (async)
                    ResourceManager.Coroutine(DoLoadAsync(task));
                else
                    task.Load(false);
            }
            else if (!async)
            {
                // A synchronous request for a task that is still running finishes it now.
                task.Load(false);
            }
            // Each caller gets its own request on the shared task. AssetTask and BundleTask
            // dispose theirs when they let go.
            return new BaseRequest(task);
        }

        /// <summary>
        /// Waits frame by frame until the per-frame budget has room, then starts the task in async
        /// mode.
        /// </summary>
        private static IEnumerator DoLoadAsync(BundleTask task)
        {
            while (!CheckLoadBundleCount())
            {
                yield return null;
            }
            task.Load(true);
        }

        /// <summary>
        /// The first call in a new frame resets the count to 1 and passes; later calls pass while
        /// the count is below maxLoadAsyncPerFrame. With the default of 10, ten loads start in a
        /// frame and the eleventh waits for the next frame. Outside play mode there is no limit.
        /// </summary>
        private static bool CheckLoadBundleCount()
        {
            if (!Application.isPlaying)
                return true;
            // Publishes the count as it stood before this call.
            ResourceManager.instance.loadBundleCount = m_CurrentLoadAsync;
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

        private static BundleTask FindTask(string path)
        {
            if (m_TaskMap.TryGetValue(path, out var task))
                return task;
            return null;
        }

        /// <summary>
        /// Goes backward so RemoveAt leaves the unvisited indexes valid. A task with a reference
        /// count of 1 is removed and released. One below 1 is only removed from both collections.
        /// </summary>
        private static void UpdateTaskes(bool force = false)
        {
            var time = Time.time;
            if (!force && m_LastUpdateCache + updateCacheInterval > time)
                return;
            m_LastUpdateCache = time;
            for (var i = taskes.Count - 1; i >= 0; i--)
            {
                var task = taskes[i];
                if (task.refCount == 1)
                { // Release
                    taskes.RemoveAt(i);
                    m_TaskMap.Remove(task.path);
                    task.Release();
                }
                else if (task.refCount < 1)
                {   // Destroy
                    taskes.RemoveAt(i);
                    m_TaskMap.Remove(task.path);
                }
            }
        }

        public static void ClearMemory()
        {
            UpdateTaskes(true);
        }

        /// <summary>
        /// Warns for each task whose count is not 1, showing the count minus one. Every task is
        /// then destroyed regardless, and both collections are emptied.
        /// </summary>
        public static void Clear()
        {
            for (var i = 0; i < taskes.Count; i++)
            {
                var task = taskes[i];
                if (task.refCount != 1)
                    Debug.LogWarning(string.Format("bundle {0}'s ref is {1} on destroy!", task.path, task.refCount - 1));
                taskes[i].Destroy();
            }
            taskes.Clear();
            m_TaskMap.Clear();
        }
        #endregion
    }
}
