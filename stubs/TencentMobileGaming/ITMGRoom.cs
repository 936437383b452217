// Stand-in for the voice SDK (outside code that no registry serves; a voice service): the entered
// room and the room manager, called members only. They keep the room's type, position, sharing,
// custom data and audio routes, and the mic and speaker states set for other members; nothing is
// sent anywhere.
using System.Collections.Generic;
using System.Text;

namespace TencentMobileGaming
{
    /// <summary>
    /// The room keeps its state in plain fields that each call sets and reads back unchanged.
    /// ChangeRoomType alone waits for the context's Post before it changes the type and raises its
    /// callback. SwitchRoom accepts a token only if its text is the app id, the target room and the
    /// open id, each separated by a newline. The room manager keeps every member's flags in one
    /// dictionary, keyed by an operation prefix followed by the open id.
    /// </summary>
    public abstract class ITMGRoom
    {
        public event QAVCallback OnChangeRoomtypeCallback;

        string roomId;
        ITMGRoomType roomType;
        internal ITMGRangeAudioMode rangeMode;
        internal int teamId;
        int recvRange;
        int[] position;
        string sharedRoom;
        byte[] customData;
        ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE sendType = ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE.AUDIO_ROUTE_SEND_TO_ALL;
        ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE recvType = ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_FROM_ALL;
        string[] sendRoute = new string[0], recvRoute = new string[0];

        internal ITMGRoom(string id, ITMGRoomType type) { roomId = id; roomType = type; }

        public string GetQualityTips() { return "room " + roomId + ", type " + roomType; }

        public int ChangeRoomType(ITMGRoomType type)
        {
            QAVContext.GetInstance().Post(() =>
            {
                roomType = type;
                if (OnChangeRoomtypeCallback != null) OnChangeRoomtypeCallback(QAVError.OK, "");
            });
            return QAVError.OK;
        }

        public int GetRoomType() { return (int)roomType; }
        public string GetRoomID() { return roomId; }
        public int UpdateAudioRecvRange(int range) { recvRange = range; return QAVError.OK; }
        public int UpdateSelfPosition(int[] pos, float[] forward, float[] axisForward, float[] axisRight) { position = pos; return QAVError.OK; }
        public int StartRoomSharing(string appid, string openid, byte[] accessToken) { sharedRoom = appid + "/" + openid; return QAVError.OK; }

        public int StopRoomSharing()
        {
            if (sharedRoom == null) return QAVError.FAIL;
            sharedRoom = null;
            return QAVError.OK;
        }

        /// <summary>Moves to another room with a buffer made for it.</summary>
        public int SwitchRoom(string targetRoomId, byte[] accessToken)
        {
            ITMGContext context = QAVContext.GetInstance();
            if (accessToken == null || Encoding.UTF8.GetString(accessToken) != context.appId + "\n" + targetRoomId + "\n" + context.mOpenID) return QAVError.FAIL;
            roomId = targetRoomId;
            return QAVError.OK;
        }

        public int SendCustomData(byte[] data, int repeatCount) { customData = data; return QAVError.OK; }
        public int StopSendCustomData() { customData = null; return QAVError.OK; }

        public int SetServerAudioRouteSendOperateType(ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE send, string[] sendList, ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE recv, string[] recvList)
        {
            sendType = send;
            sendRoute = sendList ?? new string[0];
            recvType = recv;
            recvRoute = recvList ?? new string[0];
            return QAVError.OK;
        }

        public ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE GetCurrentSendAudioRoute(List<string> list) { list.AddRange(sendRoute); return sendType; }
        public ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE GetCurrentRecvAudioRoute(List<string> list) { list.AddRange(recvRoute); return recvType; }
    }

    public class QAVRoom : ITMGRoom
    {
        internal QAVRoom(string id, ITMGRoomType type) : base(id, type) { }
    }

    /// <summary>Sets the devices of other members of the entered room, by their open ids.</summary>
    public class ITMGRoomManager
    {
        readonly Dictionary<string, bool> states = new Dictionary<string, bool>();

        internal ITMGRoomManager() { }

        public static ITMGRoomManager GetInstance() { return QAVContext.GetInstance().GetRoomManager(); }

        int Set(string op, bool enable, string openId)
        {
            if (!QAVContext.GetInstance().IsRoomEntered() || string.IsNullOrEmpty(openId)) return QAVError.FAIL;
            states[op + openId] = enable;
            return QAVError.OK;
        }

        int Get(string op, string openId) { return states.TryGetValue(op + openId, out bool on) && on ? 1 : 0; }

        public int EnableMic(bool enable, string openId) { Set("capture:", enable, openId); return Set("send:", enable, openId); }
        public int EnableSpeaker(bool enable, string openId) { Set("play:", enable, openId); return Set("recv:", enable, openId); }
        public int EnableAudioCaptureDevice(bool enable, string openId) { return Set("capture:", enable, openId); }
        public int EnableAudioPlayDevice(bool enable, string openId) { return Set("play:", enable, openId); }
        public int EnableAudioSend(bool enable, string openId) { return Set("send:", enable, openId); }
        public int EnableAudioRecv(bool enable, string openId) { return Set("recv:", enable, openId); }
        public int ForbidUserOperation(bool enable, string openId) { return Set("forbid:", enable, openId); }
        public int GetMicState(string openId) { return Get("capture:", openId) & Get("send:", openId); }
        public int GetSpeakerState(string openId) { return Get("play:", openId) & Get("recv:", openId); }
    }
}
