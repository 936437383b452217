/*
 * Completes the hot-update chain. It writes the server bundle list and version to persistent
 * storage, reports the new version to the platform interface, makes the server lists the local
 * ones, and sends Finish. The done flag is set inside a coroutine started from Excute, so the
 * manager advances on a later frame.
 */
using Framework;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    public class FinalProcess : IHotUpdateProcess
    {
        int m_totalClearCount = 0, m_currentClearCount = 0;

        internal override float GetPercent()
        {
            return 0;
        }

        internal override string GetDescription()
        {
            return "版本更新完成";
        }

        internal override void Excute()
        {
            Debug.Log("FinalProcess------------------" + HotUpdatePorcessMgr.serverVersion.Save());
            PersistantDataFile.Save(ResourceAsset.GetBundlesFile(HotUpdatePorcessMgr.serverVersion), HotUpdatePorcessMgr.serverBundles.Save());
            PersistantDataFile.SaveText(ResourceAsset.VERSION_FILE, HotUpdatePorcessMgr.serverVersion.Save());

            // The reported text is futureVer.clientVer.resourceVer; for example, futureVer 1,
            // clientVer 2 and resourceVer 30 give "1.2.30".
            MuInterface.Instance.ResUpdateSuccess(string.Format("{0}.{1}.{2}", HotUpdatePorcessMgr.serverVersion.futureVer, HotUpdatePorcessMgr.serverVersion.clientVer, HotUpdatePorcessMgr.serverVersion.resourceVer));


            // Later package downloads through DownloadPackage read this list through localBundles.
            HotUpdatePorcessMgr.localBundles = HotUpdatePorcessMgr.serverBundles;
            HotUpdatePorcessMgr.localVersion = HotUpdatePorcessMgr.serverVersion;

            m_isDone = false;
            Main.instance.StartCoroutine(DisposeDownload());
        }

        IEnumerator DisposeDownload()
        {
            // Mobile-data permission is reset, so a later batch has to be allowed again.
            HotUpdatePorcessMgr.useMobileData = false;

            var minversion = HotUpdatePorcessMgr.minResourceVerson;

            m_isDone = true;


            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.Finish);

            yield break;
        }

    }
}
