/*
 * Drives the hot-update steps as a linked chain and holds the state the steps share. Init links
 * the load, compare, download and final steps, choosing the zip path and its decompress step when
 * the download config asks for zip. Update is then called repeatedly: Excute runs each step once,
 * advances when the step reports done, and stops on its break flag. The install, local and server
 * versions and bundle lists, the current download requests, and the pause and mobile-data choices
 * are static fields the steps read and write. SendMessage forwards step events to the onMessage
 * handler, if one is set.
 */
using Framework;
using UnityEngine;
using System;
using UnityEngine.Networking;

namespace Framework
{
    public class HotUpdatePorcessMgr
    {
        /// <summary>
        /// Three copies of version and bundle data: the install set, the local set, and the server
        /// set that FinalProcess saves and copies into the local fields.
        /// </summary>
        public static GameVersion installVersion;
        public static Bundles installBundles;
        public static GameVersion localVersion;
        public static Bundles localBundles;
        public static GameVersion serverVersion;
        public static Bundles serverBundles;
        public static int serverVersionType;

        public static int minResourceVerson;
       
        /// <summary>
        /// The node whose Excute has already run; comparing it with the current node makes each
        /// step's Excute run once when the chain reaches that step.
        /// </summary>
        IHotUpdateProcess m_prevProcessNode;

        IHotUpdateProcess m_curprocessNode;

        static HotUpdatePorcessMgr m_instance;
        public static Action<HotUpdateManager.Message> onMessage;


        public static DownloadRequest[] downloadRequests;
        public static bool useMobileData;
        public static bool userPauseDown;

        public static long totalDownloadSize;
        public static int totalDownloadCount;
        public static int totalClearCount, currentClearCount;

        /// <summary>
        /// Created on the first call and kept in a static field afterwards.
        /// </summary>
        public static HotUpdatePorcessMgr GetInstance()
        {
            if (m_instance == null)
                m_instance = new HotUpdatePorcessMgr();

            return m_instance;
        }

        /// <summary>
        /// Sums currentSize over the batch's requests; returns 0 when no batch is active.
        /// </summary>
        public static long currentDownloadSize
        {
            get
            {
                if (downloadRequests == null)
                    return 0;

                long currentDownloadSize = 0;
                foreach (var down in downloadRequests)
                {
                    currentDownloadSize += down.currentSize;
                }
                return currentDownloadSize;
            }
        }

        /// <summary>
        /// For example, 30 of 120 size units gives 0.25. With totalDownloadSize 0, the float
        /// division yields NaN or infinity instead of throwing.
        /// </summary>
        public static float downloadProgress
        {
            get
            {
                return (float)currentDownloadSize / (float)totalDownloadSize;
            }
        }

        /// <summary>
        /// Counts requests whose isDone is set; returns 0 when no batch is active.
        /// </summary>
        public static int currentDownloadCount
        {
            get
            {
                if (downloadRequests == null)
                    return 0;

                var count = 0;
                foreach (var down in downloadRequests)
                {
                    if (down.isDone)
                        count++;
                }
                return count;
            }
        }

        /// <summary>
        /// The ratio of cleared to total clear counts, using the same float division as
        /// downloadProgress.
        /// </summary>
        public static float clearProgress
        {
            get
            {
                return (float)currentClearCount / (float)totalClearCount;
            }
        }

        /// <summary>
        /// Must run before Update; the zip choice is read from the download config only at this
        /// point.
        /// </summary>
        internal void Init()
        {
            LoadFileProcess loadFileProcess = new LoadFileProcess();

            CompareProcess compareProcess = new CompareProcess();

            FinalProcess finalProcess = new FinalProcess();

            loadFileProcess.SetNext(compareProcess);

            if (ResourceAsset.instance.downloadConfig.useZip)
            {
                var downLoadZipProcess = new DownLoadZipProcess();

                var deCompressProcess = new DeCompressProcess();

                compareProcess.SetNext(downLoadZipProcess);
                downLoadZipProcess.SetNext(deCompressProcess);

                deCompressProcess.SetNext(finalProcess);
            }
            else
            {
                var downLoadProcess = new DownLoadProcess();
                compareProcess.SetNext(downLoadProcess);

                downLoadProcess.SetNext(finalProcess);
            }


            m_curprocessNode = loadFileProcess;

            // With no previous node, the first Excute call runs the load step.
            m_prevProcessNode = null;
        }


        /// <summary>
        /// Meant to be called every frame. While the current step's break flag is set it returns
        /// before Excute, so the chain neither runs nor advances.
        /// </summary>
        internal void Update()
        {
            if (m_curprocessNode == null)
                return;

            if (m_curprocessNode.IsShouldBreak())
            {
                return;
            }
            Excute();
        }

        /// <summary>
        /// Runs the current node's Excute when that node first becomes current. On the same call it
        /// drops the whole chain if the node set its break flag, or moves to the next node if the
        /// node reports done. A node that finishes at once, such as LoadFileProcess, advances on
        /// the call that started it, and the next node starts on the following call. Reaching a
        /// null next node ends the chain.
        /// </summary>
        internal void Excute()
        {
            if (m_curprocessNode == null)
                return;
            if (m_curprocessNode != m_prevProcessNode)
            {
                Debug.Log("Excute-------------------");
                m_curprocessNode.Excute();
                m_prevProcessNode = m_curprocessNode;
            }

            if (m_curprocessNode.IsShouldBreak())
            {
                Dispose();
                return;

            }

            if (m_curprocessNode.IsDone())
            {
                m_curprocessNode = m_curprocessNode.GetNext();
            }
        }

        /// <summary>
        /// Runs the current step's Excute again without touching the previous-node marker or the
        /// step's break flag.
        /// </summary>
        internal void Retry()
        {
            if (m_curprocessNode == null)
                return;

            m_curprocessNode.Excute();
        }

        void Dispose()
        {
            m_curprocessNode = null;
            m_prevProcessNode = null;
        }

        /// <summary>
        /// Events are dropped when no handler is set.
        /// </summary>
        internal static void SendMessage(HotUpdateManager.Message message)
        {
            if (onMessage != null)
                onMessage(message);
        }

        private void UpdateClientApp()
        {
            Application.OpenURL("https://www.baidu.com/");
        }


    }
}
