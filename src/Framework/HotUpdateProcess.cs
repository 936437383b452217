/*
 * Defines two hot update steps: a gate that ends the chain when resources are not in hot update
 * mode, and a step that unpacks downloaded zip parts into the persistent data folder. The
 * unpacking step reports progress as Clear messages and signals completion through m_isDone,
 * switching back to the main thread for each update.
 */
using Framework;
using FileCompress;
using System.Net.NetworkInformation;
using System.Threading;
using UnityEngine;
using UnityEngine.Networking;

namespace Framework
{
    public class ConditionProcess : IHotUpdateProcess
    {
        internal override float GetPercent()
        {
            return 0;
        }

        internal override string GetDescription()
        {
            return "";
        }

        internal override void Excute()
        {
            Debug.Log("ConditionProcess------------------");

            // Only sets the break flag; m_isDone is not touched here.
            if (ResourceAsset.instance.mode != ResourceMode.HotUpdate)
            {
                m_shouldbreak = true;
                return;
            }
        }
    }
    public class DeCompressProcess : IHotUpdateProcess
    {
        internal override float GetPercent() { return 0; }

        internal override string GetDescription()
        {
            return "zip decompress...";
        }

        /// <summary>
        /// Unpacks the zip parts this update fetched (named as the first-run parts, stored as
        /// Bundles/name.v{resourceVer}) into the persistent data folder on worker threads; the
        /// counts and Clear messages come back on the main thread.
        /// </summary>
        internal override void Excute()
        {
            Debug.Log("DeCompressProcess------------------");
            var format = MuInterface.Instance.UnZipFileNameFormat() + ".v" + HotUpdatePorcessMgr.serverVersion.resourceVer;
            var unZip = new UnZipMultifile(MuInterface.Instance.UnZipFileCount(), format, PersistantDataFile.dir + BundlesFile.BUNDLES_DIR, PersistantDataFile.dir);
            // With no parts to unpack, the step completes at once and registers no callbacks.
            m_isDone = unZip.Count == 0;
            if (m_isDone)
                return;
            // Captured here on the calling thread so that worker-thread events can post their
            // updates back to it.
            var context = SynchronizationContext.Current;
            HotUpdatePorcessMgr.totalClearCount = unZip.FileCount;
            HotUpdatePorcessMgr.currentClearCount = 0;
            HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.ClearStart);
            // Handlers are attached before StartUnZip so that no early event is missed.
            unZip.onProgress += (name, index, count) => context.Post(_ =>
            {
                HotUpdatePorcessMgr.currentClearCount = index;
                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.ClearFile);
            }, null);
            // The completion flag is set on the posted thread, after the finish message.
            unZip.onTrigger += () => context.Post(_ =>
            {
                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.ClearFinish);
                m_isDone = true;
            }, null);
            // A failed unpack reports CheckVersionFailed and ends the chain rather than
            // continuing.
            unZip.onError += e => context.Post(_ =>
            {
                Debug.LogException(e);
                HotUpdatePorcessMgr.SendMessage(HotUpdateManager.Message.CheckVersionFailed);
                m_shouldbreak = true;
                m_isDone = true;
            }, null);
            unZip.StartUnZip();
        }
    }
}
