/*
 * Declares the voice chat service the game talks to, covering SDK setup, room login and logout,
 * live microphone and playback control, recorded voice messages and speech-to-text, with results
 * returned through optional Action<object> callbacks.
 */
using System;
using UnityEngine;
using Framework;

namespace EvneNor
{
    public interface YvVoiceInterface
    {
        void Update();
        void Pause();
        void Resume();

        bool IsLogin { get; }

        void InitVoiceSDK();
        void Login(string name, string uid, string roomID, Action<object> response = null);
        void Logout(Action<object> response = null);
        void ChatMic(bool onOff, string expand, Action<object> response = null);
        void SetPausePlayRealAudio(bool isPause, Action<object> response = null);
        void StartRecord(string savePath, string extend, int _channel, long sendToName, Action<object> luYingResponse = null, Action<object> UploadResponse = null);
        void StopRecord();
        bool PlayAudio(string url, Action<object> response = null);
        void StopAudio();

        void SpeechDiscernByUrl(string chatMsg, Action<object> resp);
        /// <summary>
        /// This overload takes language codes, a file path and a duration, and its callback
        /// receives a string rather than an object.
        /// </summary>
        void SpeechDiscernByUrl(int recognizeLanguage, int outputTextLanguageType,
            string voiceUrlFilePath, int voiceDuration, string expand, Action<string> resp);

        
        void LogoutGame();
        void LogoutAccount();
    }
}
