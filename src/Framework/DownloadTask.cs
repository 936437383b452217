/*
 * Downloads one bundle file into the persistent data folder, resuming from the bytes already on
 * disk with a Range header. The file is opened for append once, and a loop makes a new
 * UnityWebRequest per attempt. Each attempt writes through DownloadHandlerStream, which advances
 * currentSize through its callback. WaitForDownload aborts an attempt that gains under 1 KB in six
 * seconds, and pausing disposes the request. The loop retries until the file reaches the listed
 * size or the retry limit runs out.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    public class DownloadTask : BaseTask
    {
        /// <summary>
        /// Attempts left after reported errors. A start value of 0 never fails the task, since the
        /// check needs it above 0 before the decrement. A start value of 3 fails on the third
        /// error.
        /// </summary>
        private int m_RetryCount = 0;
        private Bundles.Info m_Info;
        private string m_DownloadPath;
        public int priority = 0;
        public UnityWebRequest webRequest;
        public int currentSize = 0;
        public Action<int> downloadDataCallback;
        public override float progress
        {
            get
            {
                if (isDone)
                    return 1;
                else
                    return currentSize / (float)size;
            }
        }

        public int size
        {
            get
            {
                if (m_Info == null)
                    return 0;
                return m_Info.size;
            }
        }

        /// <summary>
        /// Setting true disposes the running web request, which ends WaitForDownload; LoadAsync
        /// then waits in 0.1 s steps until the flag is cleared.
        /// </summary>
        public bool isPaused
        {
            get { return m_IsPaused; }
            set
            {
                if (m_IsPaused == value)
                    return;
                m_IsPaused = value;
                if (m_IsPaused)
                    DestroyWebRequest();
            }
        }

        private bool m_IsPaused = false;

        public static DownloadTask Create(Bundles.Info info, int priority, int retryCount)
        {
            var task = new DownloadTask();
            task.Init(info, priority, retryCount);
            return task;
        }

        public void Init(Bundles.Info info, int priority, int retryCount)
        {
            base.Init(info.path);
            this.priority = priority;
            this.m_RetryCount = retryCount;
            this.m_IsPaused = false;
            m_Info = info;
            m_DownloadPath = PersistantDataFile.dir + info.GetRealPath();
            // A partial file from an earlier run sets the resume point; a complete one finishes
            // the task right away.
            currentSize = FileEx.GetSize(m_DownloadPath);
            if (currentSize == info.size)
                SetDone(null);
        }

        private float m_StartTime = 0;
        private float m_StartSize = 0;
        /// <summary>
        /// Measures speed in six-second windows. Fewer than 1024 new bytes in a window aborts the
        /// request; more starts a new window. So 500 bytes in 6 s aborts, and 50 KB restarts the
        /// count. The loop also ends when a pause disposes the request.
        /// </summary>
        private IEnumerator WaitForDownload()
        {
            m_StartTime = Time.unscaledTime;
            m_StartSize = currentSize;
            var request = webRequest.SendWebRequest();
            while (webRequest != null && !request.isDone)
            {
                if (Time.unscaledTime - m_StartTime > 6)
                {
                    if (currentSize - m_StartSize < 1024 * 1)
                    {
                        webRequest.Abort();
                    }
                    else
                    {
                        m_StartTime = Time.unscaledTime;
                        m_StartSize = currentSize;
                    }
                }
                yield return null;
            }
        }

        protected override IEnumerator LoadAsync()
        {
            DirectoryEx.CreateDirectoryForFile(m_DownloadPath);
            // Append places the stream at the file's end, so Position is the resume offset and new
            // bytes go after the existing ones.
            using (var fs = new FileStream(m_DownloadPath, FileMode.Append, FileAccess.Write))
            {
                currentSize = (int)fs.Position;
                if (currentSize == size)
                {
                    SetDone(null);
                    yield break;
                }
                while (true)
                {
                    if (isPaused)
                    {
                        yield return new WaitForSeconds(0.1f);
                        continue;
                    }
                    using (webRequest = new UnityWebRequest(GetDownloadUrl()))
                    {
                        webRequest.timeout = 2 * 60000;//设置超时
                        // The handler keeps its own count for progress; the task's currentSize is
                        // advanced here through the callback.
                        webRequest.downloadHandler = new DownloadHandlerStream(webRequest, fs, size, currentSize, (dataLength) =>
                        {
                            currentSize += dataLength;
                            if (downloadDataCallback != null)
                                downloadDataCallback(dataLength);
                        });

                        // Asks for the bytes from the current offset onward, so 'bytes=4096-'
                        // after 4096 bytes are on disk.
                        webRequest.SetRequestHeader("Range", string.Format("bytes={0}-", currentSize));
                        yield return WaitForDownload();
                        // A paused transfer loops again at once. A reported error counts against
                        // the retry limit; an incomplete transfer without error loops again from
                        // the new offset.
                        if (webRequest == null || isPaused)
                        {
                            continue;
                        }
                        else if (webRequest.isNetworkError || webRequest.isHttpError)
                        {
                            if (m_RetryCount > 0 && --m_RetryCount == 0)
                            {
                                SetError(webRequest.error);
                                webRequest = null;
                                yield break;
                            }
                            yield return new WaitForSeconds(0.1f);
                            continue;
                        }
                        else if (currentSize < size)
                        {
                            continue;
                        }
                        else
                        {
                            SetDone(null);
                            webRequest = null;
                            yield break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Builds the base update URL, platform name, '/', resource version, '/Bundles/' and the
        /// bundle path on the shared string builder.
        /// </summary>
        private string GetDownloadUrl()
        {
            var url = MuInterface.Instance.GetResUpdateUrl();
            // A file of the local list comes from the local version's folder, one of an update run
            // from the server version's.
            var resVer = (HotUpdatePorcessMgr.localBundles.Contains(path, m_Info.version) ? HotUpdatePorcessMgr.localVersion : HotUpdatePorcessMgr.serverVersion).resourceVer;
            return Global.stringBuilder.Append(url).Append(Platform.name).Append("/").Append(resVer).Append("/").Append("Bundles/").Append(path).ToString();
        }


        private void DestroyWebRequest()
        {
            if (webRequest != null)
            {
                webRequest.Dispose();
                webRequest = null;
            }
        }

        /// <summary>
        /// Disposes the transfer before the base stop runs.
        /// </summary>
        public override void StopLoad()
        {
            DestroyWebRequest();
            base.StopLoad();
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void Disconnect()
        {
        }
    }
}
