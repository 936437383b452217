// Stand-in for the voice SDK (outside code that no registry serves; a device and a voice service):
// the context, its errors, the poll and the auth buffer, called members only. Nothing is heard or
// sent anywhere: the context keeps its init and room state, and its events wait in a queue that
// Poll (QAVNative.QAVSDK_Poll) delivers, as the SDK's native callbacks arrive on the game's poll.
using System;
using System.Collections.Generic;
using System.Text;

namespace TencentMobileGaming
{
    public static class QAVError
    {
        public const int OK = 0;
        internal const int FAIL = 1;
    }

    public static class QAVNative
    {
        public static void QAVSDK_Poll() { QAVContext.GetInstance().Poll(); }
    }

    public class QAVAuthBuffer
    {
        /// <summary>The stand-in's own buffer: it names the app, room and user it was made for.</summary>
        public static byte[] GenAuthBuffer(int appId, string roomId, string openId, string key)
        {
            // The key is ignored. The SDK derives its buffer from the key, while this one holds
            // only the app, room and user, as plain text.
            return Encoding.UTF8.GetBytes(appId + "\n" + roomId + "\n" + openId);
        }
    }

    public enum ITMG_MAIN_EVENT_TYPE
    {
        ITMG_MAIN_EVENT_TYPE_NUMBER_OF_USERS_UPDATE, ITMG_MAIN_EVENT_TYPE_NUMBER_OF_AUDIOSTREAMS_UPDATE,
        ITMG_MAIN_EVENT_TYPE_SWITCH_ROOM, ITMG_MAIN_EVENT_TYPE_SERVER_AUDIO_ROUTE_EVENT,
        ITMG_MAIN_EVENT_TYPE_CUSTOMDATA_UPDATE, ITMG_MAIN_EVENT_TYPE_REALTIME_ASR,
        ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR, ITMG_MAIN_EVENT_TYPE_CHANGETEAMID,
    }

    public enum ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR
    {
        ITMG_ROOM_MANAGEMENT_CAPTURE_OP, ITMG_ROOM_MANAGEMENT_PLAY_OP, ITMG_ROOM_MANAGEMENT_AUDIO_SEND_OP,
        ITMG_ROOM_MANAGEMENT_AUDIO_REC_OP, ITMG_ROOM_MANAGEMENT_MIC_OP, ITMG_ROOM_MANAGEMENT_SPEAKER_OP,
        ITMG_ROOM_MANAGEMENT_GET_MIC_STATE, ITMG_ROOM_MANAGEMENT_GET_SPEAKER_STATE, ITMG_ROOM_MANAGERMENT_FOBIN_OP,
    }

    public abstract class ITMGAudioEffectCtrl { }
    public class QAVAudioEffectCtrl : ITMGAudioEffectCtrl { }

    public abstract class ITMGContext
    {
        public static ITMGContext GetInstance() { return QAVContext.GetInstance(); }

        public string mOpenID;
        internal string appId;
        internal bool paused;
        QAVRoom room;
        bool entered;
        readonly List<Action> pending = new List<Action>();
        readonly Dictionary<string, string> advanceParams = new Dictionary<string, string>();
        readonly QAVAudioCtrl audioCtrl = new QAVAudioCtrl();
        readonly QAVAudioEffectCtrl effectCtrl = new QAVAudioEffectCtrl();
        readonly ITMGPTT ptt = new ITMGPTT();
        readonly ITMGRoomManager roomManager = new ITMGRoomManager();

        public event QAVEnterRoomComplete OnEnterRoomCompleteEvent;
        public event QAVExitRoomComplete OnExitRoomCompleteEvent;
        public event QAVRoomDisconnect OnRoomDisconnectEvent;
        public event QAVEndpointsUpdateInfo OnEndpointsUpdateInfoEvent;
        public event QAVOnRoomTypeChangedEvent OnRoomTypeChangedEvent;
        public event QAVAudioReadyCallback OnAudioReadyEvent;
        public event QAVRoomChangeQualityCallback OnRoomChangeQualityEvent;
        public event QAVCommonEventCallback OnCommonEventCallback;
        public event QAVOnEventCallBack onEventCallBack;

        internal bool IsInit { get { return appId != null; } }
        /// <summary>Queues a callback for the next Poll.</summary>
        internal void Post(Action callback) { pending.Add(callback); }

        public int Poll()
        {
            if (paused) return QAVError.OK;
            Action[] due = pending.ToArray();
            pending.Clear();
            foreach (Action a in due) a();
            return QAVError.OK;
        }

        public int Pause() { paused = true; return QAVError.OK; }
        public int Resume() { paused = false; return QAVError.OK; }

        public int Init(string sdkAppId, string openId)
        {
            if (string.IsNullOrEmpty(openId) || !int.TryParse(sdkAppId, out int id) || id <= 0) return QAVError.FAIL;
            appId = sdkAppId;
            mOpenID = openId;
            return QAVError.OK;
        }

        public int Uninit()
        {
            appId = null;
            room = null;
            entered = false;
            pending.Clear();
            return QAVError.OK;
        }

        public string GetSDKVersion() { return QAVContext.ENGINE_VERSION; }
        public void SetAppVersion(string version) { advanceParams["AppVersion"] = version; }
        public void SetRegion(string region) { advanceParams["Region"] = region; }
        public int SetLogLevel(int printLevel, int moduleLevel) { return QAVError.OK; }
        public int SetLogPath(string logPath) { return QAVError.OK; }
        public int SetRecvMixStreamCount(int count) { return count > 0 ? QAVError.OK : QAVError.FAIL; }
        public int SetRangeAudioMode(ITMGRangeAudioMode mode) { return RoomCall(() => room.rangeMode = mode); }
        public int SetRangeAudioTeamID(int teamId) { return RoomCall(() => room.teamId = teamId); }
        public bool IsRoomEntered() { return entered; }

        public ITMG_CHECK_MIC_STATUS CheckMic()
        {
            return IsInit ? ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_MIC_AVAILABLE : ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_NOT_INIT;
        }

        public ITMG_RECORD_PERMISSION CheckMicPermission()
        {
            return IsInit ? ITMG_RECORD_PERMISSION.ITMG_PERMISSION_GRANTED : ITMG_RECORD_PERMISSION.ITMG_PERMISSION_ERROR;
        }

        /// <summary>Enters once the next Poll runs; a buffer made for another app, room or user is refused there.</summary>
        public int EnterRoom(string roomId, ITMGRoomType roomType, byte[] authBuffer)
        {
            if (!IsInit || string.IsNullOrEmpty(roomId) || authBuffer == null) return QAVError.FAIL;
            bool valid = Encoding.UTF8.GetString(authBuffer) == appId + "\n" + roomId + "\n" + mOpenID;
            Post(() =>
            {
                if (valid)
                {
                    room = new QAVRoom(roomId, roomType);
                    entered = true;
                }
                if (OnEnterRoomCompleteEvent != null) OnEnterRoomCompleteEvent(valid ? QAVError.OK : QAVError.FAIL, valid ? "" : "auth buffer refused");
            });
            return QAVError.OK;
        }

        public int ExitRoom()
        {
            if (!entered) return QAVError.FAIL;
            Post(() =>
            {
                room = null;
                entered = false;
                if (OnExitRoomCompleteEvent != null) OnExitRoomCompleteEvent();
            });
            return QAVError.OK;
        }

        int RoomCall(Action action)
        {
            if (room == null) return QAVError.FAIL;
            action();
            return QAVError.OK;
        }

        public ITMGRoom GetRoom() { return room; }
        public ITMGRoomManager GetRoomManager() { return roomManager; }
        public string GetAdvanceParams(string key) { return advanceParams.TryGetValue(key, out string v) ? v : ""; }
        public int SetAdvanceParams(string key, string value) { advanceParams[key] = value; return QAVError.OK; }
        public int StartRealTimeASR() { return StartRealTimeASR(""); }
        public int StartRealTimeASR(string pluginData) { return RoomCall(() => { }); }
        public int StopRealTimeASR() { return RoomCall(() => { }); }
        public QAVRoom GetRoomInner() { return room; }
        public ITMGRoomManager GetRoomManagerInner() { return roomManager; }
        public ITMGAudioCtrl GetAudioCtrl() { return audioCtrl; }
        public QAVAudioCtrl GetAudioCtrlInner() { return audioCtrl; }
        public ITMGAudioEffectCtrl GetAudioEffectCtrl() { return effectCtrl; }
        public QAVAudioEffectCtrl GetAudioEffectCtrlInner() { return effectCtrl; }
        public ITMGPTT GetPttCtrl() { return ptt; }
    }

    public class QAVContext : ITMGContext
    {
        public static string ENGINE_VERSION = "stand-in";
        static readonly QAVContext s_Instance = new QAVContext();
        public static new QAVContext GetInstance() { return s_Instance; }
    }
}
