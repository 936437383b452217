/*
 * A process-wide entry point for audio that holds no audio state of its own. Every method passes
 * its arguments unchanged to the same-named method on Main.instance.audio and returns that result.
 * Main.instance must therefore be set before any call, and grouping, fading and listener placement
 * come entirely from that backend.
 */
using UnityEngine;

namespace Framework {
    public class AudioManager {
        protected static AudioManager m_Instance;
        /// <summary>
        /// The instance is created on first read and kept in m_Instance, so later reads return the
        /// same object.
        /// </summary>
        public static AudioManager instance {
            get {
                if (m_Instance == null) {
                    m_Instance = new AudioManager();
                }
                return m_Instance;
            }
        }
        
        /// <summary>
        /// Main.instance.audio is looked up again on every call rather than cached, so whatever it
        /// refers to at call time is used.
        /// </summary>
        public Transform GetTransform() {
            return Main.instance.audio.GetTransform();
        }
        /// <summary>
        /// 创建声音组
        /// </summary>
        /// <param name="id">声音组ID</param>
        /// <param name="name">声音组名称</param>
        /// <returns></returns>
        public SoundGroup CreateGroup(int id, string name = null) {
            return Main.instance.audio.CreateGroup(id, name);
        }
        public SoundGroup GetGroup(int groupID) {
            return Main.instance.audio.GetGroup(groupID);
        }
        public AudioObject Play(int groupID, string audioClip, bool loop = false,float volumn=1.0f, GameObject target = null
            ,float fadeIn = 0f,float delay = 0f) {
            // The defaults here (no loop, volume 1, no target, no fade and no delay) are filled in
            // before forwarding, so the backend's own parameter defaults are never used through
            // this path.
            return Main.instance.audio.Play(groupID, audioClip, loop,volumn,target, fadeIn, delay);
        }
		public AudioObject Play(int groupID, AudioClip audioClip, bool loop = false, float volumn = 1.0f, GameObject target = null
			, float fadeIn = 0f, float delay = 0f) {
			return Main.instance.audio.Play(groupID, audioClip, loop, volumn, target, fadeIn, delay);
		}
		public AudioObject PlaySource(int groupID, string audioSource, GameObject target = null
            , float fadeIn = 0f, float delay = 0f) {
            return Main.instance.audio.PlaySource(groupID, audioSource, target, fadeIn, delay);
        }
        /// <summary>
        /// 停止所有声音
        /// </summary>
        /// <param name="groupID"></param>
        public void StopAll(int groupID) {
            Main.instance.audio.StopAll(groupID);
        }
        /// <summary>
        /// 获取音量
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public float GetVolume(int groupID) {
            return Main.instance.audio.GetVolume(groupID);
        }
        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="groupID"></param>
        /// <param name="volume"></param>
        public void SetVolume(int groupID, float volume) {
            Main.instance.audio.SetVolume(groupID,volume);
        }
        /// <summary>
        /// 连接听声体到某个对象(只能有一个听声体)        
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <param name="pos">位置重置</param>
        public void AttachAudioListener(Transform target,Vector3 pos) {
            // The target and position are handed over as given; keeping to a single listener is
            // left to the backend.
            Main.instance.audio.AttachAudioListener(target, pos);
        }
    }


}
