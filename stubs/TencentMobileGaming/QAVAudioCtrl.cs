// Stand-in for the voice SDK (outside code that no registry serves; a device): the real-time audio
// controller and the karaoke recorder, called members only. They keep device, send/receive, volume
// and recording states; nothing is captured or heard, so every level reads 0. The recorder's
// results wait for the context's Poll.
using System.Collections.Generic;
using System.IO;

namespace TencentMobileGaming
{
    public abstract class ITMGAudioCtrl
    {
        public static int AUDIOROUTE_OTHERS = 0;
        public static int AUDIOROUTE_BUILDINRECIEVER = 1;
        public static int AUDIOROUTE_SPEAKER = 2;
        public static int AUDIOROUTE_HEADPHONE = 3;
        public static int AUDIOROUTE_BLUETOOTH = 4;

        public event QAVAudioRouteChangeCallback OnAudioRouteChangeComplete;
        public event QAVAudioIOSMuteSwitchResultCallback OnIOSMuteSwitchResult;

        bool capture, play, send, recv, loopBack, spatializerReady, spatializer, dispatcher;
        int micVolume = 100, speakerVolume = 100, mixCount = 6;
        readonly Dictionary<string, int> volumeByOpenId = new Dictionary<string, int>();
        readonly HashSet<string> blackList = new HashSet<string>();
        readonly HashSet<string> sameTeam = new HashSet<string>();

        internal void RaiseRouteChange(int route) { if (OnAudioRouteChangeComplete != null) OnAudioRouteChangeComplete(route); }
        internal void RaiseMuteSwitch(bool muted) { if (OnIOSMuteSwitchResult != null) OnIOSMuteSwitchResult(muted); }

        /// <summary>The mic is the capture device and sending together; the speaker is playing and receiving.</summary>
        public int EnableMic(bool enable) { capture = send = enable; return QAVError.OK; }
        public int GetMicState() { return capture && send ? 1 : 0; }
        public int EnableSpeaker(bool enable) { play = recv = enable; return QAVError.OK; }
        public int GetSpeakerState() { return play && recv ? 1 : 0; }
        public int CheckDeviceMuteState() { return QAVError.OK; }
        public int EnableAudioCaptureDevice(bool enable) { capture = enable; return QAVError.OK; }
        public int EnableAudioPlayDevice(bool enable) { play = enable; return QAVError.OK; }
        public bool IsAudioCaptureDeviceEnabled() { return capture; }
        public bool IsAudioPlayDeviceEnabled() { return play; }
        public int EnableAudioSend(bool enable) { send = enable; return QAVError.OK; }
        public int EnableAudioRecv(bool enable) { recv = enable; return QAVError.OK; }
        public bool IsAudioSendEnabled() { return send; }
        public bool IsAudioRecvEnabled() { return recv; }
        public int GetMicLevel() { return 0; }
        public int SetMicVolume(int volume) { micVolume = volume; return QAVError.OK; }
        public int GetMicVolume() { return micVolume; }
        public int GetSpeakerLevel() { return 0; }
        public int SetSpeakerVolume(int volume) { speakerVolume = volume; return QAVError.OK; }
        public int GetSpeakerVolume() { return speakerVolume; }
        public int SetSpeakerVolumeByOpenID(string openId, int volume) { volumeByOpenId[openId] = volume; return QAVError.OK; }
        public int GetSpeakerVolumeByOpenID(string openId) { return volumeByOpenId.TryGetValue(openId, out int v) ? v : speakerVolume; }
        public int GetVolumeById(string openId) { return 0; }
        public int EnableLoopBack(bool enable) { loopBack = enable; return QAVError.OK; }
        public int AddAudioBlackList(string openId) { return blackList.Add(openId) ? QAVError.OK : QAVError.FAIL; }
        public int RemoveAudioBlackList(string openId) { return blackList.Remove(openId) ? QAVError.OK : QAVError.FAIL; }
        public int GetSendStreamLevel() { return 0; }
        public int GetRecvStreamLevel(string openId) { return 0; }
        public int InitSpatializer(string configJson) { spatializerReady = true; return QAVError.OK; }
        public int EnableSpatializer(bool enable, bool enableRecv)
        {
            if (!spatializerReady) return QAVError.FAIL;
            spatializer = enable;
            return QAVError.OK;
        }
        public bool IsEnableSpatializer() { return spatializer; }
        public int SetAudioMixCount(int count) { mixCount = count; return QAVError.OK; }
        public int AddSameTeamSpatializer(string openId) { sameTeam.Add(openId); return QAVError.OK; }
        public int RemoveSameTeamSpatializer(string openId) { sameTeam.Remove(openId); return QAVError.OK; }
        public int EnableAudioDispatcher(bool enable) { dispatcher = enable; return QAVError.OK; }
    }

    public class QAVAudioCtrl : ITMGAudioCtrl
    {
        /// <summary>The device's reports: they reach the context's controller's listeners.</summary>
        public static void s_OnAudioRouteChangeComplete(int newRoute) { QAVContext.GetInstance().GetAudioCtrlInner().RaiseRouteChange(newRoute); }
        public static void s_OnIOSMuteSwitchResult(bool muted) { QAVContext.GetInstance().GetAudioCtrlInner().RaiseMuteSwitch(muted); }
    }

    /// <summary>
    /// Records over an accompaniment into a file (the stand-in writes the recording's length in ms),
    /// previews it and mixes it.
    /// </summary>
    public abstract class ITMGAudioRecordCtrl
    {
        public static ITMGAudioRecordCtrl GetInstance() { return QAVAudioRecordCtrl.GetInstance(); }

        public event QAVAudioRecordCallback OnAudioRecordComplete;
        public event QAVAudioRecordPreviewCallback OnAudioRecordPreviewComplete;
        public event QAVAudioRecordMixCallback OnAudioRecordMixComplete;

        string file, accompany;
        bool recording, paused, previewing;
        float started;
        int duration, startMs, endMs, karaokeType, previewMs, offsetMs;
        float micWeight = 1f, accompanyWeight = 1f;

        static float Now { get { return UnityEngine.Time.realtimeSinceStartup; } }

        public int StartRecord(ITMGRecordingType type, string filePath, string accompanyFileId, string recordContext)
        {
            if (recording || string.IsNullOrEmpty(filePath)) return QAVError.FAIL;
            file = filePath;
            accompany = accompanyFileId;
            recording = true;
            paused = false;
            duration = 0;
            started = Now;
            return QAVError.OK;
        }

        public int StopRecord()
        {
            if (!recording) return QAVError.FAIL;
            PauseRecord();
            recording = false;
            File.WriteAllBytes(file, System.BitConverter.GetBytes(duration));
            string done = file;
            int ms = duration;
            QAVContext.GetInstance().Post(() => { if (OnAudioRecordComplete != null) OnAudioRecordComplete(QAVError.OK, done, ms); });
            return QAVError.OK;
        }

        public int PauseRecord()
        {
            if (!recording) return QAVError.FAIL;
            if (!paused) duration += (int)((Now - started) * 1000f);
            paused = true;
            return QAVError.OK;
        }

        public int ResumeRecord()
        {
            if (!recording || !paused) return QAVError.FAIL;
            paused = false;
            started = Now;
            return QAVError.OK;
        }
        public int SetAccompanyFile(string accompanyFileId) { accompany = accompanyFileId; return QAVError.OK; }
        public int GetAccompanyTotalTimeByMs() { return ITMGPTT.Duration(accompany); }
        public int GetRecordTimeByMs() { return recording && !paused ? duration + (int)((Now - started) * 1000f) : duration; }
        public int SetRecordTimeByMs(int startTimeMs, int endTimeMs) { startMs = startTimeMs; endMs = endTimeMs; return QAVError.OK; }
        public int SetRecordKaraokeType(int type) { karaokeType = type; return QAVError.OK; }
        public int GetRecordFileDurationByMs() { return ITMGPTT.Duration(file); }
        public int StartPreview() { previewing = File.Exists(file); return previewing ? QAVError.OK : QAVError.FAIL; }

        public int StopPreview()
        {
            if (!previewing) return QAVError.FAIL;
            previewing = false;
            QAVContext.GetInstance().Post(() => { if (OnAudioRecordPreviewComplete != null) OnAudioRecordPreviewComplete(QAVError.OK); });
            return QAVError.OK;
        }

        public int PausePreview() { return previewing ? QAVError.OK : QAVError.FAIL; }
        public int ResumePreview() { return previewing ? QAVError.OK : QAVError.FAIL; }
        public int SetPreviewTimeByMs(int timeMs) { previewMs = timeMs; return QAVError.OK; }
        public int GetPreviewTimeByMs() { return previewMs; }
        public int SetMixWeights(float inWeight, float accWeight) { micWeight = inWeight; accompanyWeight = accWeight; return QAVError.OK; }
        public int AdjustAudioTimeByMs(int timeOffset) { offsetMs = timeOffset; return QAVError.OK; }

        public int MixRecordFile(bool enableAux)
        {
            if (!File.Exists(file)) return QAVError.FAIL;
            // This stub's mix is only a copy of the recording, saved as name.mix plus the original
            // extension. It ignores the accompaniment, the mix weights and enableAux, unlike the
            // SDK, which mixes the voice with the accompaniment.
            string mixed = Path.ChangeExtension(file, ".mix" + Path.GetExtension(file));
            File.Copy(file, mixed, true);
            string mic = file;
            int ms = ITMGPTT.Duration(file);
            QAVContext.GetInstance().Post(() => { if (OnAudioRecordMixComplete != null) OnAudioRecordMixComplete(QAVError.OK, mixed, mic, ms); });
            return QAVError.OK;
        }

        public int CancelMixRecordFile() { return QAVError.OK; }

        public int CleanTask()
        {
            recording = previewing = false;
            file = accompany = null;
            duration = 0;
            return QAVError.OK;
        }
    }

    public class QAVAudioRecordCtrl : ITMGAudioRecordCtrl
    {
        static readonly QAVAudioRecordCtrl s_Instance = new QAVAudioRecordCtrl();
        public static new QAVAudioRecordCtrl GetInstance() { return s_Instance; }
    }
}
