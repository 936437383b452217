/*
 * Runs the non-zip download step of the hot-update chain and also serves on-demand package
 * downloads. Excute starts a coroutine that picks package ids, fetches the server bundle list,
 * keeps the entries missing from the install and local lists, and downloads them; the step is done
 * when that coroutine ends. DownloadBundles polls the requests every frame and reacts to the
 * network type and to the user's pause and mobile-data choices. It publishes the requests and
 * totals through HotUpdatePorcessMgr statics so progress can be read there. Finished packages are
 * remembered in PlayerPrefs under one key per package id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    public class DownLoadProcess : IHotUpdateProcess
    {
        /// <summary>
        /// Backing flag for isDownloadPaused; it is static, so every instance and the static
        /// package download path share it.
        /// </summary>
        private static bool m_IsDownloadPaused;

        internal override float GetPercent()
        {
            return 0;
        }

        internal override string GetDescription()
        {
            return "开始下载资源";
        }
        internal override void Excute()
        {
            Debug.Log("DownLoadProcess-------------------");
            // Cleared before the coroutine starts, so the manager keeps this step current until
            // Download sets the flag back to true.
            m_isDone = false;

            Main.instance.StartCoroutine(Download());
        }

        /// <summary>
        /// Builds the package id set: 0 only when the installed and server resource versions
        /// differ, 1 when no runtime update is needed or package 1 was downloaded before, and 2
        /// always. For example, with equal versions and no runtime update the set is {1, 2}.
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

            //boot
            if (!MuInterface.Instance.IsNeedRuntimeUpdate() || DownLoadProcess.IsPackageDownloaded(1))
                packages.Add(1);

            //others
            packages.Add(2); 

            var resUpdateUrl = MuInterface.Instance.GetResUpdateUrl();

            //服务器的最新bundle信息
            HotUpdatePorcessMgr.serverBundles = new Bundles();

            // The list URL is the update base URL, then the platform name, '/', the server
            // resource version, '/', and the bundles file name.
            var bundlesFileUrl = Global.stringBuilder.Append(resUpdateUrl).Append(Platform.name).Append('/').Append(HotUpdatePorcessMgr.serverVersion.resourceVer).Append('/').Append(ResourceAsset.NET_BUNDLES_FILE).ToString();

            using (var request = UnityWebRequest.Get(bundlesFileUrl))
            {
                yield return request.SendWebRequest();
                // On an error the step raises CheckVersionFailed and sets both the break and done
                // flags; the manager stops advancing the chain while the break flag is set.
                if (!string.IsNullOrEmpty(request.error))
                {
                    Debug.Log("load bundlesFileUrl: " + request.error);
                    HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.CheckVersionFailed); 
                    m_shouldbreak = true;
                    m_isDone = true;
                    yield break;
                }
                HotUpdatePorcessMgr.serverBundles.Load(request.downloadHandler.data);
            }

            // An entry is queued when its package is in the set and the install list does not
            // contain it. The local list check then skips entries whose path and version are
            // already stored there.
            var list = new List<Bundles.Info>();
            foreach (var kv in HotUpdatePorcessMgr.serverBundles.infos)
            {
                var info = kv.Value;
                //服务器最新资源映射表中对应package内的资源不在本地version.txt映射表中，加入到列表中进行下载
                if (packages.Contains(info.package) && !HotUpdatePorcessMgr.installBundles.Contains(info.path, info))
                {
                    if (!HotUpdatePorcessMgr.localBundles.Contains(info.path, info.version))
                        list.Add(info);
                }
            }

            //开始下载
            yield return DownloadBundles(list, 0);

            // Reached only after DownloadBundles finds every request done and none in error.
            m_isDone = true;
        }

        /// <summary>
        /// Starts DownloadPackage on the Main behaviour and returns the coroutine so the caller can
        /// wait on it or stop it. The two callbacks are passed to DownloadPackage in swapped order.
        /// </summary>
        public static Coroutine DoDownloadPackage(int package, Action<float, float> callBack, Action<HotUpdateManager.Message> sendMessage)
        {
            return Main.instance.StartCoroutine(DownloadPackage(package, sendMessage, callBack));
        }

        /// <summary>
        /// Downloads every entry of one package from the local bundle list with priority -1. It
        /// reports 0 and the package's summed size to callBack before starting, marks the package
        /// downloaded once DownloadBundles returns, and then sends DownloadFinish. Installing
        /// sendMessage as the manager's onMessage routes the messages that DownloadBundles raises
        /// to the same handler.
        /// </summary>
        public static IEnumerator DownloadPackage(int package, Action<HotUpdateManager.Message> sendMessage, Action<float, float> callBack)
        {
            HotUpdatePorcessMgr.onMessage = sendMessage;

            var infos = new List<Bundles.Info>();
            float totalSize = 0;
            foreach (var kv in HotUpdatePorcessMgr.localBundles.infos)
            {
                var info = kv.Value;
                if (info.package == package)
                {
                    totalSize += info.size;
                    infos.Add(info);
                }
            }

            if (callBack != null)
                callBack(0, totalSize);

            yield return DownloadBundles(infos, -1);
            DownLoadProcess.SetPackageDownloaded(package);

            if (sendMessage != null)
                sendMessage(HotUpdateManager.Message.DownloadFinish);
        }

        static IEnumerator DownloadBundles(List<Bundles.Info> infos, int priority)
        {
            // Resets the shared totals and request array for this batch; currentDownloadSize,
            // currentDownloadCount and the pause setter all read this array.
            HotUpdatePorcessMgr.totalDownloadSize = 0;
            HotUpdatePorcessMgr.totalDownloadCount = infos.Count;
            HotUpdatePorcessMgr.downloadRequests = new DownloadRequest[infos.Count];
            for (var i = 0; i < infos.Count; i++)
            {
                HotUpdatePorcessMgr.downloadRequests[i] = BundlesFile.Download(infos[i], priority);
                // The total is the sum of each request's size, not of the list entries' sizes.
                HotUpdatePorcessMgr.totalDownloadSize += HotUpdatePorcessMgr.downloadRequests[i].size;
            }

            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadStart);

            // Limits CheckVersionFailed to one message per batch while an errored request keeps
            // failing the poll.
            var isFaile = false;
            while (true)
            {
                // Each frame the network type can pause or resume all requests. On mobile data the
                // batch pauses and raises DownloadUseMobileData unless mobile data is allowed, and
                // a paused batch resumes once it is allowed and the user has not paused. On Wi-Fi
                // a paused batch resumes with DownloadUseWifi unless the user paused it. Other
                // reachability values leave the state unchanged.
                switch (Application.internetReachability)
                {
                    case NetworkReachability.ReachableViaCarrierDataNetwork:
                        if (isDownloadPaused)
                        {
                            //恢复
                            if (HotUpdatePorcessMgr.useMobileData && !HotUpdatePorcessMgr.userPauseDown)
                            {
                                isDownloadPaused = false;
                            }
                        }
                        else
                        {
                            //移动网络
                            if (!HotUpdatePorcessMgr.useMobileData)
                            {
                                isDownloadPaused = true;
                                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadUseMobileData);
                            }
                        }
                        break;
                    case NetworkReachability.ReachableViaLocalAreaNetwork:
                        //wifi
                        if (isDownloadPaused && !HotUpdatePorcessMgr.userPauseDown)
                        {
                            isDownloadPaused = false;
                            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadUseWifi);
                        }
                        break;
                }

                // A user pause only costs one extra frame here before polling continues.
                if (HotUpdatePorcessMgr.userPauseDown)
                {
                    yield return null;
                }

                if (!isDownloadPaused)
                {
                    var success = true;
                    // Scans in order and stops at the first request that is unfinished or in
                    // error. The batch therefore ends only when every request is done and none has
                    // failed; an errored request keeps the loop polling.
                    foreach (var request in HotUpdatePorcessMgr.downloadRequests)
                    {
                        if (!request.isDone)
                        {
                            success = false;
                            break;
                        }
                        else if (request.isError)
                        {
                            if (!isFaile)
                            {
                                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.CheckVersionFailed);
                            }

                            isFaile = true;
                            success = false;
                            break;
                        }
                    }

                    // Sent on every polled frame, including the last one, so listeners can refresh
                    // progress.
                    HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadData);
                    if (success)
                    {
                        break;
                    }
                    yield return null;
                }
                else
                {
                    yield return null;

                }

            }

            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.DownloadFinish);

            // Clearing the shared array makes the progress getters return 0 and keeps the pause
            // setter from reaching these requests.
            HotUpdatePorcessMgr.downloadRequests = null;
        }

        /// <summary>
        /// Any stored non-zero value counts as downloaded; a missing key reads as 0.
        /// </summary>
        public static bool IsPackageDownloaded(int package)
        {
            return PlayerPrefs.GetInt(GetPackageDownloadedKey(package), 0) == 0 ? false : true;
        }

        static string GetPackageDownloadedKey(int package)
        {
            // For package 2 the key is HotUpdate_PackageDownloaded_2.
            return "HotUpdate_PackageDownloaded_" + package;
        }
        public static void SetPackageDownloaded(int package)
        {
            PlayerPrefs.SetInt(GetPackageDownloadedKey(package), 1);
            // Writes PlayerPrefs to disk at once rather than waiting for the application to quit.
            PlayerPrefs.Save();
        }


        /// <summary>
        /// Setting the flag pushes it to every request in the current shared batch, if there is
        /// one, and also logs at error level. The getter returns the stored flag.
        /// </summary>
        public static bool isDownloadPaused
        {
            set
            {
                m_IsDownloadPaused = value;
                Debug.LogError("m_IsDownloadPaused" + value);
                if (HotUpdatePorcessMgr.downloadRequests == null)
                    return;

                foreach (var d in HotUpdatePorcessMgr.downloadRequests)
                    d.isPaused = value;
            }
            get
            {
                return m_IsDownloadPaused;
            }
        }



    }
}
