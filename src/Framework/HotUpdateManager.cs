/*
 * Messages marking each stage of a hot update, namely version check, client update, download over
 * mobile data or Wi-Fi, file cleanup and finish.
 */
namespace Framework
{
    public static class HotUpdateManager
    {
        public enum Message
        {
            CheckVersion,
            CheckVersionFailed,
            CheckVersionFinish,
            UpdateClient,
            NoUpdateRequired,
            DownloadStart,
            DownloadUseMobileData,
            DownloadUseWifi,
            DownloadData,
            DownloadFinish,
            ClearStart,
            ClearFile,
            ClearFinish,
            Finish,
        }
    }
}
