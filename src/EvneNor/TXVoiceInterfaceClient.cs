/*
 * Wraps the voice SDK's ITMGContext singleton behind YvVoiceInterface. InitVoiceSDK initialises
 * the SDK and subscribes the completion handlers once, and Login enters a room. Recording, upload,
 * download, playback and speech-to-text calls each store a callback in a field, and the matching
 * SDK completion handler invokes that callback. Results also reach the game through the static
 * delegates of YvVoiceListener. Playback and recording flags live in a Lua table through
 * ClientVoiceState, which is created only in InitVoiceSDK, so PlayAudio, StopAudio and
 * streaming-speech completions need InitVoiceSDK to have run first.
 */
using System.IO;
using System;
using UnityEngine;
using Framework;
using XLua;
using TencentMobileGaming;

namespace EvneNor
{
    public class TXVoiceInterfaceClient : YvVoiceInterface
    {
        #region Params
        /// <summary>
        /// InitVoiceSDK does nothing while this is empty, and GetAuthBuffer parses it with
        /// int.Parse, so it must hold a decimal integer.
        /// </summary>
        private string str_appId = "";
        /// <summary>
        /// Passed as the last argument of QAVAuthBuffer.GenAuthBuffer for both the push-to-talk and
        /// the room auth buffers.
        /// </summary>
        private string key = "";

        /// <summary>
        /// Set only after Init returns OK and cleared by LogoutGame; Login tests it and calls
        /// InitVoiceSDK when it is false.
        /// </summary>
        private bool isInit = false;
        private string mstr_userId = "";
        /// <summary>
        /// Room-bound auth buffer, regenerated on every Login for the requested room.
        /// </summary>
        private byte[] authBuffer;
        /// <summary>
        /// Roomless auth buffer, applied to the push-to-talk controller once, when the listeners
        /// are first subscribed.
        /// </summary>
        private byte[] LXAuthBuffer;
        /// <summary>
        /// Keeps InitVoiceSDK from subscribing the handlers twice; LogoutAccount clears it after
        /// unsubscribing them.
        /// </summary>
        private bool isInitListener = false;
        private int chatLength = 60000;

        /// <summary>
        /// SetMaxMessageLength only receives this value while the listeners are being subscribed,
        /// so a change made afterwards does not reach the SDK until LogoutAccount and InitVoiceSDK
        /// run again.
        /// </summary>
        public int ChatLength
        {
            get { return chatLength; }
            set { chatLength = value; }
        }

        /// <summary>
        /// Recordings are written straight under persistentDataPath, and PlayAudio stores downloads
        /// in a voice/ subfolder of the same root.
        /// </summary>
        string RecordVoiceFolder = UnityEngine.Application.persistentDataPath + "/";
        string DownVoiceFolder = UnityEngine.Application.persistentDataPath + "/";

        /// <summary>
        /// OnUploadFileComplete appends this to extend after a successful upload.
        /// </summary>
        string defaultTranslate = "...";

        private ClientVoiceState voiceData;

        /// <summary>
        /// Holds one pending login callback; a new Login overwrites it before the previous entry
        /// completes.
        /// </summary>
        Action<object> loginResponse = null;
        Action<object> logoutResponse = null;

        /// <summary>
        /// StartRecord overwrites this for each recording, and OnUploadFileComplete then appends to
        /// it.
        /// </summary>
        string extend = "";
        int _channel = 0;
        long sendToName = 0;

        /// <summary>
        /// Set by each StartRecord and never cleared. Both recording callbacks receive the
        /// formatted result on a streaming completion and receive an empty string again after a
        /// successful upload.
        /// </summary>
        Action<object> luYingResponse = null;
        Action<object> UploadResponse = null;

        Action<object> PlayAudioResponse = null;
        #endregion

        #region 语聊配置基本信息

        /// <summary>
        /// Lazily picks a random id from 100010 to 100079, because the int overload of Random.Range
        /// excludes its maximum. The id is kept until it is set, and it is always numeric, so it
        /// passes Login's long.TryParse check.
        /// </summary>
        public string str_userId
        {
            get
            {
                if (string.IsNullOrEmpty(mstr_userId))
                {
                    mstr_userId = UnityEngine.Random.Range(100010, 100080).ToString();
                }
                return mstr_userId;
            }
            set { mstr_userId = value; }
        }

        /// <summary>
        /// True while the SDK reports an entered room; it says nothing about account login.
        /// </summary>
        public bool IsLogin
        {
            get
            {
                return ITMGContext.GetInstance().IsRoomEntered();
            }
        }

        public void InitVoiceSDK()
        {
            if (string.IsNullOrEmpty(str_appId) || string.IsNullOrEmpty(str_userId))
            {
                return;
            }

            // Created before Init is called, so the Lua-backed state exists even when Init fails.
            voiceData = new ClientVoiceState();
            ITMGContext.GetInstance().SetLogLevel(0, 0);
            int result = ITMGContext.GetInstance().Init(str_appId, str_userId);
            if (result != QAVError.OK)
            {
                // With isInit still false and no listeners subscribed, the next Login tries the
                // whole initialisation again.
                return;
            }
            isInit = true;

            if (!isInitListener)
            {
                isInitListener = true;
                ITMGContext.GetInstance().OnEnterRoomCompleteEvent += OnEnterRoomComplete;
                ITMGContext.GetInstance().OnExitRoomCompleteEvent += OnExitRoomCompleteEvent;
                ITMGContext.GetInstance().OnRoomDisconnectEvent += OnRoomDisconnectEvent;


                ITMGContext.GetInstance().GetPttCtrl().OnStreamingSpeechComplete += OnStreamingSpeechComplete;
                ITMGContext.GetInstance().GetPttCtrl().OnSpeechToTextComplete += OnSpeechToTextComplete;
                ITMGContext.GetInstance().GetPttCtrl().OnDownloadFileComplete += OnDownloadFileComplete;
                ITMGContext.GetInstance().GetPttCtrl().OnPlayFileComplete += OnPlayFileComplete;
                ITMGContext.GetInstance().GetPttCtrl().OnUploadFileComplete += OnUploadFileComplete;

                // A null roomId gives a roomless buffer for push-to-talk use.
                LXAuthBuffer = GetAuthBuffer(str_appId, str_userId, null);
                ITMGContext.GetInstance().GetPttCtrl().ApplyPTTAuthbuffer(LXAuthBuffer);
                ITMGContext.GetInstance().GetPttCtrl().SetMaxMessageLength(chatLength);
            }
        }

        /// <summary>
        /// int.Parse throws on a non-numeric or out-of-range app id, so this can throw out of
        /// InitVoiceSDK and Login.
        /// </summary>
        private byte[] GetAuthBuffer(string appId, string userId, string roomId)
        {
            int sdkAppId = int.Parse(appId);
            return QAVAuthBuffer.GenAuthBuffer(sdkAppId, roomId, userId,this.key);
        }
        #endregion

        #region 用户登录登出

        public void Login(string name, string uid, string roomID, Action<object> response = null)
        {
            if (!isInit)
            {
                long longUserId = 0;

                // Initialisation is attempted only when the user id parses as a long. If it still
                // fails, Login returns without ever calling the response.
                if (!string.IsNullOrEmpty(str_userId) && long.TryParse(str_userId, out longUserId))
                {
                    InitVoiceSDK();
                }
                if (!isInit)
                {
                    return;
                }
            }

            // When a room is already entered, Login exits first and re-enters from the logout
            // callback with the same arguments and response.
            if (IsLogin)
            {
                this.Logout((obj) =>
                {
                    this.Login(name, uid, roomID, response);
                });
                return;
            }

            authBuffer = GetAuthBuffer(str_appId, str_userId, roomID);
            this.loginResponse = response;
            ITMGContext.GetInstance().EnterRoom(roomID, ITMGRoomType.ITMG_ROOM_TYPE_FLUENCY, authBuffer);
        }

        private void OnEnterRoomComplete(int err, string errInfo)
        {
            // On a failed entry the listener hears the state (not in a room) and the pending
            // response gets the error code, then is dropped.
            if (err != 0)
            {
                if (YvVoiceListener.OnLoginListener != null)
                {
                    YvVoiceListener.OnLoginListener.Invoke(IsLogin);
                }
                if (loginResponse != null)
                {
                    loginResponse.Invoke(err.ToString());
                    this.loginResponse = null;
                }
                return;
            }

            // On success the response gets an empty string, so callers distinguish success from
            // failure by an empty string versus a numeric code string.
            if (YvVoiceListener.OnLoginListener != null)
            {
                YvVoiceListener.OnLoginListener.Invoke(IsLogin);
            }

            if (loginResponse != null)
            {
                loginResponse.Invoke("");
                this.loginResponse = null;
            }
        }

        /// <summary>
        /// Overwrites any pending logout callback. The mic is disabled here at once and again in
        /// OnExitRoomCompleteEvent.
        /// </summary>
        public void Logout(Action<object> response = null)
        {
            this.logoutResponse = response;
            ITMGContext.GetInstance().ExitRoom();
            ITMGContext.GetInstance().GetAudioCtrl().EnableMic(false);
        }

        /// <summary>
        /// Uninit leaves the handlers subscribed and isInitListener true, so a later InitVoiceSDK
        /// skips resubscribing and does not reapply the push-to-talk buffer or the length limit.
        /// </summary>
        public void LogoutGame()
        {
            ITMGContext.GetInstance().Uninit();
            isInit = false;
        }

        private void OnExitRoomCompleteEvent()
        {
            ITMGContext.GetInstance().GetAudioCtrl().EnableMic(false);
            if (YvVoiceListener.OnLoginListener != null)
            {
                YvVoiceListener.OnLoginListener.Invoke(IsLogin);
            }
            
            if (this.logoutResponse != null)
            {
                this.logoutResponse.Invoke("");
            }
            // Cleared even when it was null, so each exit completion consumes at most one
            // callback.
            this.logoutResponse = null;
        }

        /// <summary>
        /// Only notifies the listener; pending login and logout callbacks stay in place.
        /// </summary>
        private void OnRoomDisconnectEvent(int result, string error_info)
        {
            if (YvVoiceListener.OnLoginListener != null)
            {
                YvVoiceListener.OnLoginListener.Invoke(IsLogin);
            }
        }
        #endregion

        //开启或关闭聊天录音的麦克风
        public void ChatMic(bool onOff, string expand, Action<object> response = null)
        {
            // The response is invoked synchronously with an empty string whatever the SDK does
            // with the mic.
            ITMGContext.GetInstance().GetAudioCtrl().EnableMic(onOff);

            //显示麦克话筒
            if (YvVoiceListener.OnChatMicListener != null)
            {
                YvVoiceListener.OnChatMicListener.Invoke(onOff);
            }

            if (response != null)
            {
                response.Invoke("");
            }

        }

        //开关，暂停释放收到的实时语聊语音，扬声器
        public void SetPausePlayRealAudio(bool isPause, Action<object> response = null)
        {
            // isPause is inverted, so the listener receives true when the speaker is enabled.
            ITMGContext.GetInstance().GetAudioCtrl().EnableSpeaker(!isPause);

            if (YvVoiceListener.OnPausePlayRealAudioListener != null)
            {
                YvVoiceListener.OnPausePlayRealAudioListener.Invoke(!isPause);
            }

            if (response != null)
            {
                response.Invoke("");
            }
        }

        // 开始说话，开始录制录音，参数说明：savepath：留空不用管，extend：文字翻译，_channel：暂时留空不用管，sendToName：暂留空
        public void StartRecord(string savePath, string extend, int _channel, long sendToName, Action<object> luYingResponse = null,Action<object> UploadResponse = null)
        {
            // When the mic state reads 0, the mic is enabled before recording starts.
            if (ITMGContext.GetInstance().GetAudioCtrl().GetMicState() == 0)
            {
                ITMGContext.GetInstance().GetAudioCtrl().EnableMic(true);
            }

            this.extend = extend;
            this._channel = _channel;
            this.sendToName = sendToName;
            this.luYingResponse = luYingResponse;
            this.UploadResponse = UploadResponse; 

            string name = "txvoice";
            // Every recording reuses the same txvoice.silk path, so each one overwrites the
            // previous file.
            string filepath = RecordVoiceFolder + string.Format("{0}.silk", name);
            ITMGContext.GetInstance().GetPttCtrl().StartRecordingWithStreamingRecognition(filepath, "cmn-Hans-CN");
        }

        //结束说话 停止录制录音
        public void StopRecord()
        {
            ITMGContext.GetInstance().GetPttCtrl().StopRecording();
        }

        private void OnStreamingSpeechComplete(int code, string fileid, string filePath, string result)
        {
            // A cancel flag set on the Lua side swallows this completion, and the flag is consumed
            // together with the running-record flag.
            if (voiceData.CancelLuying)
            {
                voiceData.RuningRecord = false;
                voiceData.CancelLuying = false;
                return;
            }
            // Codes 0 and 32777 are both handled as success.
            if (code == 0 || code == 32777)
            {
                int time = ITMGContext.GetInstance().GetPttCtrl().GetVoiceFileDuration(filePath);
                if (string.IsNullOrEmpty(result))
                {
                    result = "...";
                }
                // For example, code 0, file id "f1", text "hi" and duration 3000 give
                // "0#f1#hi#3000".
                result = string.Format("{0}#{1}#{2}#{3}", code, fileid, result, time);

                if (YvVoiceListener.OnSendMsgToServer != null)
                {
                    YvVoiceListener.OnSendMsgToServer.Invoke(result);
                }
                if (luYingResponse != null)
                {
                    luYingResponse.Invoke(result);
                }

                if (UploadResponse != null)
                {
                    UploadResponse.Invoke(result);
                }

                // Upload starts only after every callback has already received the file id, and
                // its outcome arrives in OnUploadFileComplete.
                ITMGContext.GetInstance().GetPttCtrl().UploadRecordedFile(filePath);
            }
            else
            {
                // On failure the server listener gets only the code, and both callbacks get an
                // empty string.
                result = string.Format("{0}", code);
                if (YvVoiceListener.OnSendMsgToServer != null)
                {
                    YvVoiceListener.OnSendMsgToServer.Invoke(result);
                }
                if (luYingResponse != null)
                {
                    luYingResponse.Invoke("");
                }

                if (UploadResponse != null)
                {
                    UploadResponse.Invoke("");
                }
            }
        }

        private void OnUploadFileComplete(int code, string filepath, string fileid)
        {
            if (code == 0)
            {
                int time = ITMGContext.GetInstance().GetPttCtrl().GetVoiceFileDuration(filepath);
                // extend grows by one "#..." suffix per successful upload until StartRecord
                // replaces it.
                extend = extend + "#" + defaultTranslate;
                if (luYingResponse != null)
                {
                    luYingResponse.Invoke("");
                }
                if (UploadResponse != null)
                {
                    UploadResponse.Invoke("");
                }
            }
            else
            {
                Debug.Log("[FF0000FF]语音上传失败");
            }
        }
        //播放语音
        public bool PlayAudio(string url, Action<object> response = null)
        {
            //录音播放的时候不允许点击语音播放
            if (voiceData.AutoPlayingAudio)
            {
                return false;
            }

            PlayAudioResponse = response;
            voiceData.AutoPlayingAudio = true;

            // The file name is taken from the last path segment. For "x/abc", index1 is 1 and
            // index2 is -1, so the name is "abc" and the file becomes voice/abc.silk.
            int index1 = url.LastIndexOf("/");
            int index2 = url.LastIndexOf(".");
            string name = "";
            if (index2 > index1)
            {
                name = url.Substring(index1 + 1, index2 - index1);
            }
            else
            {
                name = url.Substring(index1 + 1);
            }

            string downloadPath = DownVoiceFolder + "voice/";
            if (!Directory.Exists(downloadPath))
            {
                Directory.CreateDirectory(downloadPath);
            }
            string filepath = downloadPath + string.Format("{0}.silk", name);
            // A cached file skips the download, and the completion handler runs synchronously
            // before PlayAudio returns.
            if (File.Exists(filepath))
            {
                OnDownloadFileComplete(0, filepath, url);
                return true;
            }
            ITMGContext.GetInstance().GetPttCtrl().DownloadRecordedFile(url, filepath);
            return true;
        }

        private void OnDownloadFileComplete(int code, string filepath, string fileid)
        {
            // Plays a downloaded file; a failed download or an empty path ends playback and frees
            // the flag.
            if (code == 0 && !string.IsNullOrEmpty(filepath))
            {
                ITMGContext.GetInstance().GetPttCtrl().PlayRecordedFile(filepath);
            }
            else
            {
                voiceData.AutoPlayingAudio = false;
                if (PlayAudioResponse != null)
                {
                    PlayAudioResponse.Invoke("");
                }
                PlayAudioResponse = null;
            }
        }

        private void OnPlayFileComplete(int code, string filepath)
        {
            // The flag is freed and the response consumed for any result code.
            voiceData.AutoPlayingAudio = false;
            if (PlayAudioResponse != null)
            {
                PlayAudioResponse.Invoke("");
            }
            PlayAudioResponse = null;
        }

        //停止播放语音
        public void StopAudio()
        {
            ITMGContext.GetInstance().GetPttCtrl().StopPlayFile();
            voiceData.AutoPlayingAudio = false;
        }

        //语音转文字
        public void SpeechDiscernByUrl(string chatMsg, Action<object> resp)
        {
            // CHATSOUND$时间$url$duration$数据$code#fileid#文字#时长

            string[] msgs = chatMsg.Split('$');
            // Needs at least six '$' fields; msgs[3] goes through int.Parse, which throws on a
            // non-number.
            if (msgs.Length < 6)
            {
                return;
            }
            string url = msgs[2];
            uint duration = (uint)int.Parse(msgs[3]);
            SpeechDiscernByUrl(0, 0, url, (int)duration, "", (string str) =>
            {
                string msg = "...";
                string data = msgs[4];
                string[] chats = msgs[5].Split('#');
                if (string.IsNullOrEmpty(url) || chats.Length < 4)
                {
                    return;
                }
                string content = "" + chats[3];

                msg = string.IsNullOrEmpty(str) ? "..." : str;
                // For "CHATSOUND$t$u$5$d$0#f#hi#5", data is "d" and content is "5", so the message
                // gains "#d#5#" followed by the recognised text, or "..." when the text is empty.
                chatMsg = chatMsg + "#" + data + "#" + content + "#" + msg;

                //显示接收到的聊天信息
                if (YvVoiceListener.OnVoiceOnlineRecognizeReqing != null)
                {
                    YvVoiceListener.OnVoiceOnlineRecognizeReqing.Invoke(chatMsg);
                }
                if (resp != null)
                {
                    resp.Invoke("");
                }
            });
        }

        //语音转文字参数
        //voiceUrlFilePath： 录音频文件url
        //voiceDuration 录音频文件时长
        //resp： 识别结果回调，传入识别后的文本
        private Action<string> resp = null;
        public void SpeechDiscernByUrl(int recognizeLanguage, int outputTextLanguageType,string voiceUrlFilePath, int voiceDuration, string expand, Action<string> resp)
        {
            // Only one recognition can be pending at a time, because a second call replaces the
            // stored callback before the first one completes.
            this.resp = resp;
            ITMGContext.GetInstance().GetPttCtrl().SpeechToText(voiceUrlFilePath, "cmn-Hans-CN");
        }
        /// <summary>
        /// Passes the result text through whatever the code is, then drops the callback.
        /// </summary>
        private void OnSpeechToTextComplete(int code, string fileid, string result)
        {
            if (resp != null)
            {
                resp.Invoke(result);
            }
            resp = null;
        }

        //游戏的update轮询
        public void Update()
        {
            try
            {
                // A missing native library is caught, so Update does not throw on every call.
                QAVNative.QAVSDK_Poll();
            }
            catch (DllNotFoundException)
            {
            }
        }

        //应用退到后台，暂停所有语聊功能
        public void Pause()
        {
            ITMGContext.GetInstance().Pause();
        }

        //应用返回前台，恢复语聊所有功能
        public void Resume()
        {
            ITMGContext.GetInstance().Resume();
        }

        /// <summary>
        /// Detaches exactly the handlers InitVoiceSDK attached, without exiting the room or
        /// uninitialising the SDK.
        /// </summary>
        public void LogoutAccount()
        {
            isInitListener = false;
            ITMGContext.GetInstance().OnEnterRoomCompleteEvent -= OnEnterRoomComplete;
            ITMGContext.GetInstance().OnExitRoomCompleteEvent -= OnExitRoomCompleteEvent;
            ITMGContext.GetInstance().OnRoomDisconnectEvent -= OnRoomDisconnectEvent;


            ITMGContext.GetInstance().GetPttCtrl().OnStreamingSpeechComplete -= OnStreamingSpeechComplete;
            ITMGContext.GetInstance().GetPttCtrl().OnSpeechToTextComplete -= OnSpeechToTextComplete;
            ITMGContext.GetInstance().GetPttCtrl().OnDownloadFileComplete -= OnDownloadFileComplete;
            ITMGContext.GetInstance().GetPttCtrl().OnPlayFileComplete -= OnPlayFileComplete;
            ITMGContext.GetInstance().GetPttCtrl().OnUploadFileComplete -= OnUploadFileComplete;
        }
    }
    /// <summary>
    /// Reads and writes three flags in the Lua global table VoiceData.
    /// </summary>
    public class ClientVoiceState
    {
        LuaTable table = null;

        public ClientVoiceState()
        {
            LuaManager.GetGlobal("VoiceData", out table);
        }

        public bool AutoPlayingAudio
        {
            get => table.Get<string, bool>("isAutoPlayingAudio");
            set
            {
                // Writes to the Lua table only when the value changes.
                if (table.Get<string, bool>("isAutoPlayingAudio") != value)
                {
                    table.Set<string, bool>("isAutoPlayingAudio", value);
                }
            }
        }

        public bool CancelLuying
        {
            get => table.Get<string, bool>("isCancelLuying");
            set
            {
                if (table.Get<string, bool>("isCancelLuying") != value)
                {
                    table.Set<string, bool>("isCancelLuying", value);
                }
            }
        }

        public bool RuningRecord
        {
            get => table.Get<string, bool>("isRuningRecord");
            set
            {
                if (table.Get<string, bool>("isRuningRecord") != value)
                {
                    table.Set<string, bool>("isRuningRecord", value);
                }
            }
        }
    }
}
