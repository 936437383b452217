/*
 * Holds static multicast delegates that TXVoiceInterfaceClient invokes for room login state, mic
 * toggles, speaker pause, recognised chat messages and outgoing server messages, plus a play
 * delegate. Each Bind assigns the handler when the delegate is null and combines it otherwise.
 * Each Remove returns early on null and otherwise removes one copy, which leaves the property null
 * after its last handler goes. Binding the same handler twice makes it run twice per invoke.
 */
namespace EvneNor
{
    public class YvVoiceListener
    {
        #region 通用静态监听
        #region 登录监听
        /// <summary>
        /// Receives IsLogin, whether a room is entered, after entry, exit, failure and disconnect
        /// alike.
        /// </summary>
        public delegate void LoginListener(bool success);
        public static LoginListener OnLoginListener { get; set; }
        public static void BindLoginListener(LoginListener a)
        {
            if (OnLoginListener == null)
            {
                OnLoginListener = a;
            }
            else
            {
                OnLoginListener += a;
            }
        }
        public static void RemoveLoginListener(LoginListener a)
        {
            if (OnLoginListener == null)
            {
                return;
            }
            OnLoginListener -= a;
        }
        #endregion

        #region 开关聊天麦克风监听
        /// <summary>
        /// Receives the requested mic state from ChatMic, not a state read back from the SDK.
        /// </summary>
        public delegate void ChatMicListener(bool success);
        public static ChatMicListener OnChatMicListener { get; set; }
        public static void BindChatMicListener(ChatMicListener a)
        {
            if (OnChatMicListener == null)
            {
                OnChatMicListener = a;
            }
            else
            {
                OnChatMicListener += a;
            }
        }
        public static void RemoveChatMicListener(ChatMicListener a)
        {
            if (OnChatMicListener == null)
            {
                return;
            }
            OnChatMicListener -= a;
        }
        #endregion

        #region 开关的播放实时语音监听
        /// <summary>
        /// Receives true when the speaker has been enabled, the inverse of the pause flag.
        /// </summary>
        public delegate void PausePlayRealAudioListener(bool success);
        public static PausePlayRealAudioListener OnPausePlayRealAudioListener { get; set; }
        public static void BindPausePlayRealAudioListener(PausePlayRealAudioListener a)
        {
            if (OnPausePlayRealAudioListener == null)
            {
                OnPausePlayRealAudioListener = a;
            }
            else
            {
                OnPausePlayRealAudioListener += a;
            }
        }
        public static void RemovePausePlayRealAudioListener(PausePlayRealAudioListener a)
        {
            if (OnPausePlayRealAudioListener == null)
            {
                return;
            }
            OnPausePlayRealAudioListener -= a;
        }
        #endregion

        #region 语聊在线识别成功
        /// <summary>
        /// Receives the chat message extended with its data, duration field and recognised text.
        /// </summary>
        public delegate void VoiceOnlineRecognizeReqing(string chatMsg);
        public static VoiceOnlineRecognizeReqing OnVoiceOnlineRecognizeReqing { get; set; }
        public static void BindVoiceOnlineRecognizeReqing(VoiceOnlineRecognizeReqing a)
        {
            if (OnVoiceOnlineRecognizeReqing == null)
            {
                OnVoiceOnlineRecognizeReqing = a;
            }
            else
            {
                OnVoiceOnlineRecognizeReqing += a;
            }
        }
        public static void RemoveVoiceOnlineRecognizeReqing(VoiceOnlineRecognizeReqing a)
        {
            if (OnVoiceOnlineRecognizeReqing == null)
            {
                return;
            }
            OnVoiceOnlineRecognizeReqing -= a;
        }
        #endregion
        #region 语聊播放模块发布消息
        public delegate void VoicePlayListener();
        public static VoicePlayListener OnVoicePlayListener { get; set; }
        public static void BindVoicePlayListener(VoicePlayListener a)
        {
            if (OnVoicePlayListener == null)
            {
                OnVoicePlayListener = a;
            }
            else
            {
                OnVoicePlayListener += a;
            }
        }
        public static void RemoveVoicePlayListener(VoicePlayListener a)
        {
            if (OnVoicePlayListener == null)
            {
                return;
            }
            OnVoicePlayListener -= a;
        }
        #endregion

        #region 发送消息给 服务器
        /// <summary>
        /// Receives "code#fileid#text#duration" after a successful recording, or just the code
        /// after a failed one.
        /// </summary>
        public delegate void SendMsgToServer(string msg);
        public static SendMsgToServer OnSendMsgToServer { get; set; }
        public static void BindSendMsgToServer(SendMsgToServer a)
        {
            if (OnSendMsgToServer == null)
            {
                OnSendMsgToServer = a;
            }
            else
            {
                OnSendMsgToServer += a;
            }
        }
        public static void RemoveSendMsgToServer(SendMsgToServer a)
        {
            if (OnSendMsgToServer == null)
            {
                return;
            }
            OnSendMsgToServer -= a;
        }
        #endregion
        #endregion
    }
}
