/*
 * Runs the download step used when the download config asks for zip. Excute starts a coroutine
 * that picks package ids, loads the server bundle list from the configured server URL, drops
 * entries already in the install or local lists, and downloads the rest. Unlike DownLoadProcess,
 * it keeps its own request array and totals before copying them to the manager. Package ids 2 and
 * up are included only when PlayerPrefs marks them downloaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    /// <summary>
    /// Zip variant of the download step. It publishes its requests and totals through the manager
    /// statics, as DownLoadProcess does, so the launcher's progress reads this batch.
    /// </summary>
    public class DownLoadZipProcess : IHotUpdateProcess
    {
        /// <summary>
        /// Instance copies of the batch state; DownloadBundles mirrors them into
        /// HotUpdatePorcessMgr and clears both arrays at the end.
        /// </summary>
        public DownloadRequest[] downloadRequests;
        /// <summary>
        /// Read by the mobile-data check in DownloadBundles; this instance field, not the manager's
        /// useMobileData, decides whether mobile data is allowed.
        /// </summary>
        public bool useMobileData;
        public long totalDownloadSize;
        public int totalDownloadCount;
        public int totalClearCount = 0, currentClearCount = 0;

        private static bool m_IsDownloadPaused;

        internal override float GetPercent()
        {
            return 0;
        }

        internal override string GetDescription()
        {

            return "Downloading...";
        }

        internal override void Excute()
        {
            // Cleared before the coroutine starts, so the manager waits on this step until
            // Download sets the flag back to true.
            m_isDone = false;
            Main.instance.StartCoroutine(Download());
        }

        /// <summary>
        /// The package set is 0 when the resource versions differ, 1 always, and each id from 2 up
        /// to serverVersion.packageCount - 1 that PlayerPrefs marks downloaded. For example, with
        /// packageCount 4, equal versions and only package 3 marked, the set is {1, 3}.
        /// </summary>
        IEnumerator Download()
        {
            //确定需要下载的package
            var packages = new List<int>();

            //如果version.txt中资源版本号和服务器传来的vision信息中的资源版本号不一致才去下载并对比资源
            if (HotUpdatePorcessMgr.installVersion.resourceVer != HotUpdatePorcessMgr.serverVersion.resourceVer)
            {
                packages.Add(0);
            }

            //others
            packages.Add(1);

            for (var i = 2; i < HotUpdatePorcessMgr.serverVersion.packageCount; i++)
                if (IsPackageDownloaded(i))
                    packages.Add(i);

            // The new list is also stored on the manager, so FinalProcess later saves it and
            // adopts it as the local list.
            var serverBundles = HotUpdatePorcessMgr.serverBundles = new Bundles();

            // The URL is the configured server URL, then the platform name, '/', serverVersion's
            // ToString form, and '/Bundles.txt'. The whole version string names the folder here,
            // not only the resource number.
            var bundlesFileUrl = Global.stringBuilder.Append(ResourceAsset.instance.downloadConfig.serverUrl).Append(Platform.name).Append('/').Append(HotUpdatePorcessMgr.serverVersion.ToString()).Append('/').Append("Bundles.txt").ToString();
            using (var request = UnityWebRequest.Get(bundlesFileUrl))
            {
                yield return request.SendWebRequest();
                // On an error the step raises CheckVersionFailed and sets the break and done
                // flags, so the manager stops advancing.
                if (!string.IsNullOrEmpty(request.error))
                {
                    HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.CheckVersionFailed);
                    m_shouldbreak = true;
                    m_isDone = true;
                    yield break;
                }
                serverBundles.Load(request.downloadHandler.data);
            }

            var list = new List<Bundles.Info>();
            foreach (var kv in serverBundles.infos)
            {
                var info = kv.Value;
                //服务器最新资源映射表中对应package内的资源不在本地version.txt映射表中，加入到列表中进行下载
                if (packages.Contains(info.package) && !HotUpdatePorcessMgr.installBundles.Contains(info.path, info.version))
                {
                    if (!HotUpdatePorcessMgr.localBundles.Contains(info.path, info.version))
                        list.Add(info);
                }
            }

            //开始下载
            yield return DownloadBundles(list, 0);

            m_isDone = true;
        }

        /// <summary>
        /// Starts one request per entry with the given priority and sums their sizes. It copies the
        /// array and totals to the manager before DownloadStart, so listeners read this batch.
        /// </summary>
        IEnumerator DownloadBundles(List<Bundles.Info> infos, int priority)
        {
            totalDownloadSize = 0;
            totalDownloadCount = infos.Count;
            downloadRequests = new DownloadRequest[infos.Count];
            for (var i = 0; i < infos.Count; i++)
            {
                downloadRequests[i] = BundlesFile.Download(infos[i], priority);
                totalDownloadSize += downloadRequests[i].size;
            }
            HotUpdatePorcessMgr.downloadRequests = downloadRequests;
            HotUpdatePorcessMgr.totalDownloadSize = totalDownloadSize;
            HotUpdatePorcessMgr.totalDownloadCount = totalDownloadCount;

            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadStart);

            while (true)
            {
                // Mobile data pauses the batch and raises DownloadUseMobileData unless
                // useMobileData is set; Wi-Fi resumes a paused batch with DownloadUseWifi. This
                // variant has no user-pause check.
                switch (Application.internetReachability)
                {
                    case NetworkReachability.ReachableViaCarrierDataNetwork:
                        if (isDownloadPaused)
                        {
                            //恢复
                            if (useMobileData)
                            {
                                isDownloadPaused = false;
                            }
                        }
                        else
                        {
                            //移动网络
                            if (!useMobileData)
                            {
                                isDownloadPaused = true;
                                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadUseMobileData);
                            }
                        }
                        break;
                    case NetworkReachability.ReachableViaLocalAreaNetwork:
                        //wifi
                        if (isDownloadPaused)
                        {
                            isDownloadPaused = false;
                            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadUseWifi);
                        }
                        break;
                }

                if (!isDownloadPaused)
                {
                    var success = true;
                    // This scan checks only isDone; it has no isError branch as DownLoadProcess
                    // does.
                    foreach (var request in downloadRequests)
                    {
                        if (!request.isDone)
                        {
                            success = false;
                            break;
                        }
                    }
                    // Sent on every polled frame, including the final one.
                    HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadData);
                    if (success)
                    {
                        break;
                    }

                    yield return null;
                }
            }

            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadFinish);

            // Both the instance and manager arrays are cleared, so the manager's progress getters
            // return 0 afterwards.
            HotUpdatePorcessMgr.downloadRequests = downloadRequests = null;
        }

        /// <summary>
        /// Reads the same PlayerPrefs keys that DownLoadProcess.SetPackageDownloaded writes.
        /// </summary>
        bool IsPackageDownloaded(int package)
        {
            return PlayerPrefs.GetInt(GetPackageDownloadedKey(package), 0) == 0 ? false : true;
        }

        string GetPackageDownloadedKey(int package)
        {
            return "HotUpdate_PackageDownloaded_" + package;
        }


        public static bool isDownloadPaused { set { } get { return m_IsDownloadPaused; } }
    }
}
