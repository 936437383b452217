// Stand-in for the voice SDK (outside code that no registry serves; a device and a voice service):
// push-to-talk messages, called members only. A recording is a file holding its length in ms (the
// time between start and stop, up to the maximum message length); nothing is heard, so speech
// recognition finds no text. Uploaded files are kept by the stand-in service under a file id, from
// which they download again. Every result waits for the context's Poll.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TencentMobileGaming
{
    public class ITMGPTT
    {
        static readonly Dictionary<string, byte[]> s_Service = new Dictionary<string, byte[]>();

        public event QAVStreamingRecognitionCallback OnStreamingSpeechComplete;
        public event QAVSpeechToTextCallback OnSpeechToTextComplete;
        public event QAVDownloadFileCompleteCallback OnDownloadFileComplete;
        public event QAVPlayFileCompleteCallback OnPlayFileComplete;
        public event QAVUploadFileCompleteCallback OnUploadFileComplete;

        byte[] auth;
        int maxLength = 60000;
        string recording, playing;
        float started;

        internal ITMGPTT() { }

        static ITMGContext Context { get { return QAVContext.GetInstance(); } }
        bool Ready { get { return Context.IsInit && auth != null; } }

        static string Store(string path)
        {
            string id = "ptt://files/" + (s_Service.Count + 1);
            s_Service[id] = File.ReadAllBytes(path);
            return id;
        }

        internal static int Duration(string path)
        {
            return path != null && File.Exists(path) && new FileInfo(path).Length >= 4 ? BitConverter.ToInt32(File.ReadAllBytes(path), 0) : 0;
        }

        /// <summary>Taken when it was made for the initialised app.</summary>
        public int ApplyPTTAuthbuffer(byte[] authBuffer)
        {
            if (!Context.IsInit || authBuffer == null || !Encoding.UTF8.GetString(authBuffer).StartsWith(Context.appId + "\n")) return QAVError.FAIL;
            auth = authBuffer;
            return QAVError.OK;
        }

        public int SetMaxMessageLength(int msTime) { maxLength = msTime; return QAVError.OK; }

        public int StartRecordingWithStreamingRecognition(string filePath, string language)
        {
            if (!Ready || recording != null || string.IsNullOrEmpty(filePath)) return QAVError.FAIL;
            recording = filePath;
            started = UnityEngine.Time.realtimeSinceStartup;
            return QAVError.OK;
        }

        public int StopRecording()
        {
            if (recording == null) return QAVError.FAIL;
            string path = recording;
            recording = null;
            int ms = Math.Min(maxLength, (int)((UnityEngine.Time.realtimeSinceStartup - started) * 1000f));
            File.WriteAllBytes(path, BitConverter.GetBytes(ms));
            string id = Store(path);
            Context.Post(() => { if (OnStreamingSpeechComplete != null) OnStreamingSpeechComplete(QAVError.OK, id, path, ""); });
            return QAVError.OK;
        }

        public int GetVoiceFileDuration(string filePath) { return Duration(filePath); }

        public int UploadRecordedFile(string filePath)
        {
            if (!Ready) return QAVError.FAIL;
            bool ok = File.Exists(filePath);
            string id = ok ? Store(filePath) : "";
            Context.Post(() => { if (OnUploadFileComplete != null) OnUploadFileComplete(ok ? QAVError.OK : QAVError.FAIL, filePath, id); });
            return QAVError.OK;
        }

        public int DownloadRecordedFile(string fileId, string downloadFilePath)
        {
            if (!Ready) return QAVError.FAIL;
            bool ok = s_Service.TryGetValue(fileId, out byte[] data);
            if (ok) File.WriteAllBytes(downloadFilePath, data);
            Context.Post(() => { if (OnDownloadFileComplete != null) OnDownloadFileComplete(ok ? QAVError.OK : QAVError.FAIL, downloadFilePath, fileId); });
            return QAVError.OK;
        }

        /// <summary>Nothing is heard: playing ends on the next Poll unless StopPlayFile came first.</summary>
        public int PlayRecordedFile(string downloadFilePath)
        {
            bool ok = File.Exists(downloadFilePath);
            playing = downloadFilePath;
            Context.Post(() =>
            {
                if (playing != downloadFilePath) return;
                playing = null;
                if (OnPlayFileComplete != null) OnPlayFileComplete(ok ? QAVError.OK : QAVError.FAIL, downloadFilePath);
            });
            return QAVError.OK;
        }

        public int StopPlayFile() { playing = null; return QAVError.OK; }

        public int SpeechToText(string fileId, string speechLanguage)
        {
            if (!Ready) return QAVError.FAIL;
            bool ok = fileId != null && s_Service.ContainsKey(fileId);
            Context.Post(() => { if (OnSpeechToTextComplete != null) OnSpeechToTextComplete(ok ? QAVError.OK : QAVError.FAIL, fileId, ""); });
            return QAVError.OK;
        }
    }
}
