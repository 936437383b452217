/*
 * Resolves bundle file access and downloads according to the resource mode. Package and Web modes
 * read straight from StreamingAssets under the Bundles/ folder. HotUpdate mode looks the path up
 * in the local bundle list and uses either the install copy in StreamingAssets or a copy under
 * persistent data. Editor mode and paths missing from the list yield false, 0 or null. Downloads
 * are deduplicated by path in m_DownloadTaskMap and kept in downloadTaskes in ascending priority;
 * UpdateTaskes, run each frame through Update, starts them from the high-priority end and limits
 * how many run at once.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;

using System.Security.Cryptography;
using System;

namespace Framework
{
    public static class BundlesFile
    {


        public static List<DownloadTask> downloadTaskes = new List<DownloadTask>();
        static Dictionary<string, DownloadTask> m_DownloadTaskMap = new Dictionary<string, DownloadTask>();
        /// <summary>
        /// Upper bound on downloads counted as running in one UpdateTaskes pass.
        /// </summary>
        public static int maxDownloadTask = 2;

        /// <summary>
        /// Ends with a slash, so paths join directly as "Bundles/" + path.
        /// </summary>
        public const string BUNDLES_DIR = "Bundles/";

        public static void Update()
        {
            UpdateTaskes();
        }

        public static bool Exists(string path)
        {
            switch (ResourceAsset.instance.mode)
            {
                case ResourceMode.Package:
                case ResourceMode.Web:
                    return StreamingAssetsFile.Exists(BUNDLES_DIR + path);
                case ResourceMode.HotUpdate:
                    // In HotUpdate mode the file counts as present when the install list contains
                    // it for this info; otherwise it must be complete under persistent data (a part
                    // downloaded earlier is resumed by the download).
                    Bundles.Info info = HotUpdatePorcessMgr.localBundles.GetInfo(path);
                    // A path missing from the local list is never treated as present.
                    if (info == null)
                    {
                        return false;
                    }
                    if (HotUpdatePorcessMgr.installBundles.Contains(path, info))
                    {
                        return true;
                    }
                    // Comparing against the size in the list is the completeness test, so a partly
                    // written file fails it.
                    return PersistantDataFile.GetSize(info.GetRealPath()) == info.size;
                case ResourceMode.Editor:
                    break;
            }
            return false;
        }

        public static int GetSize(string path)
        {
            switch (ResourceAsset.instance.mode)
            {
                case ResourceMode.Package:
                case ResourceMode.Web:
                    return StreamingAssetsFile.GetSize(BUNDLES_DIR + path);
                case ResourceMode.HotUpdate:
                    Bundles.Info infoTmp = HotUpdatePorcessMgr.localBundles.GetInfo(path);
                    // Returns 0 for paths missing from the local list; otherwise it returns the
                    // size recorded in the list, not one measured on disk.
                    if (infoTmp == null)
                    {
                        return 0;
                    }
                    return HotUpdatePorcessMgr.localBundles.GetInfo(path).size;
                case ResourceMode.Editor:
                    break;
            }
            return 0;
        }

        public static byte[] Load(string path)
        {
            switch (ResourceAsset.instance.mode)
            {
                case ResourceMode.Package:
                case ResourceMode.Web:
                    return StreamingAssetsFile.Load(BUNDLES_DIR + path);
                case ResourceMode.HotUpdate:
                    Bundles.Info info = HotUpdatePorcessMgr.localBundles.GetInfo(path);
                    if (info == null)
                    {
                        return null;
                    }
                    // The install copy is used only when the install list has this version and the
                    // file really is in StreamingAssets. Every other case reads the copy under
                    // persistent data: the unpacked install copy, or the downloaded one, under the
                    // names the bundles have there.
                    if (HotUpdatePorcessMgr.installBundles.Contains(path,info.version) && StreamingAssetsFile.Exists(BUNDLES_DIR + path))
                    {
                        return StreamingAssetsFile.Load(BUNDLES_DIR + path);
                    }
                    return PersistantDataFile.Load(GetPersistentPath(path, info));
                case ResourceMode.Editor:
                    break;
            }
            return null;
        }

        public static string LoadText(string path, Encoding encoding)
        {
            switch (ResourceAsset.instance.mode)
            {
                case ResourceMode.Package:
                case ResourceMode.Web:
                    return StreamingAssetsFile.LoadText(BUNDLES_DIR + path, encoding);
                case ResourceMode.HotUpdate:
                    Bundles.Info info = HotUpdatePorcessMgr.localBundles.GetInfo(path);
                    if (info == null)
                    {
                        return null;
                    }
                    if (HotUpdatePorcessMgr.installBundles.Contains(path, info.version) && StreamingAssetsFile.Exists(BUNDLES_DIR + path))
                    {
                        return StreamingAssetsFile.LoadText(BUNDLES_DIR + path, encoding);
                    }
                    return PersistantDataFile.LoadText(GetPersistentPath(path, info), encoding);
                case ResourceMode.Editor:
                    break;
            }
            return null;
        }


        static string GetPersistentPath(string path, Bundles.Info info)
        {
            // Bundles in the install list live under Bundles/ with the name RealFileTool gives;
            // all others live at the path their info reports.
            if (HotUpdatePorcessMgr.installBundles.Contains(path, info))
            {
                return BUNDLES_DIR + RealFileTool.GetRealFilePath(path);
            }
            return info.GetRealPath();
        }

        public static DownloadRequest Download(Bundles.Info info, int priority = 0, int retryCount = 0)
        {
           
            DownloadTask task = FindDownloadTask(info.path);
            if (task != null)
            {
                // Only the priority field changes. The task keeps its place in downloadTaskes, so
                // the new value affects the negative-priority rule in UpdateTaskes but not the
                // scan order.
                if (task.priority != priority)
                {
                    task.priority = priority;
                }
                // Each call gets a fresh request on the same shared task.
                return new DownloadRequest(task);
            }
            task = DownloadTask.Create(info, priority, retryCount);
            InsertTask(task);
            return new DownloadRequest(task);
        }


        /// <summary>
        /// 查找加载任务
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static DownloadTask FindDownloadTask(string path)
        {
            DownloadTask task;
            if (m_DownloadTaskMap.TryGetValue(path, out task))
            {
                return task;
            }
            return null;
        }

        private static void InsertTask(DownloadTask task)
        {
            // Dictionary.Add throws on a path that is already present, which is why Download
            // checks FindDownloadTask first.
            m_DownloadTaskMap.Add(task.path, task);
            for (int i = 0; i < downloadTaskes.Count; i++)
            {
                // Inserts before the first task with an equal or higher priority, which keeps the
                // order ascending and puts new tasks ahead of older equals: inserting 2 into [0,
                // 2, 5] gives [0, new 2, old 2, 5].
                if (task.priority <= downloadTaskes[i].priority)
                {
                    downloadTaskes.Insert(i, task);
                    return;
                }
            }
            downloadTaskes.Add(task);
        }

        public static void UpdateTaskes()
        {
            int currentLoad = 0;
            // Scanning from the end visits the highest priorities first; among equal priorities
            // the older task sits later, so it goes first.
            for (int i = downloadTaskes.Count - 1; i >= 0; i--)
            {
                DownloadTask task = downloadTaskes[i];
                // Finished tasks leave both collections; finished ones at lower indexes stay until
                // a pass reaches them.
                if (task.isDone)
                {
                    downloadTaskes.RemoveAt(i);
                    m_DownloadTaskMap.Remove(task.path);
                }
                else if (task.isLoading)
                {
                    // Running downloads use up slots, and the pass ends once the count reaches
                    // maxDownloadTask.
                    currentLoad++;
                    if (currentLoad >= maxDownloadTask)
                    {
                        return;
                    }
                }
                else
                {
                    // A negative-priority task starts only if currentLoad is still 0, meaning
                    // nothing placed above it is running or was started this pass, and the pass
                    // then ends. Example with max 2 and idle list [-1, 3, 5]: the first pass
                    // starts 5 and 3, and later passes see both loading and return. Once both are
                    // done and removed, -1 starts by itself.
                    if (task.priority < 0)
                    {
                        if (currentLoad != 0)
                        {
                            break;
                        }
                        task.Load(true);
                        return;
                    }
                    task.Load(true);
                    currentLoad++;
                    if (currentLoad >= maxDownloadTask)
                    {
                        break;
                    }
                }

            }
        }

        public static void Clear()
        {

            for (int i = 0; i < downloadTaskes.Count; i++)
            {
                DownloadTask task = downloadTaskes[i];
                // The warning reports refCount - 1 as the outstanding count; every task is
                // destroyed and both collections are emptied.
                if (task.refCount != 1)
                {
                    Debug.LogWarning(string.Format("bundle {0}'s ref is {1} on destroy!", task.path, (task.refCount - 1)));
                }
                downloadTaskes[i].Destroy();
            }
            downloadTaskes.Clear();
            m_DownloadTaskMap.Clear();
        }
    }
}
