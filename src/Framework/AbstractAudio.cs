/*
 * A ScriptableObject base for an audio backend in which every member is virtual with an empty or
 * default body. Lifecycle hooks do nothing, lookup and play methods return null, and GetVolume
 * returns 0. A subclass overrides only the parts it supports. AudioManager's methods call the
 * same-named methods on Main.instance.audio.
 */
using UnityEngine;

namespace Framework {
    public abstract class  AbstractAudio : ScriptableObject, IMonoBehaviour {
        #region Mono
        public virtual void Awake() { }
        public virtual void Start() { }
        public virtual void Update() { }
        public virtual void LateUpdate() { }
        public virtual void FixedUpdate() { }
        #endregion

        /// <summary>
        /// Init is internal, so only subclasses in the same assembly can override it; the default
        /// does nothing.
        /// </summary>
        internal virtual void Init() {

        }
        public virtual Transform GetTransform() {
            return null;
        }
        /// <summary>
        /// 创建声音组
        /// </summary>
        /// <param name="id">声音组ID</param>
        /// <param name="name">声音组名称</param>
        /// <returns></returns>
        public virtual SoundGroup CreateGroup(int id, string name = null) {
            return null;
        }
        public virtual SoundGroup GetGroup(int groupID) {
            return null;
        }
        /// <summary>
        /// Both Play overloads and PlaySource return null here, so a caller of a backend that does
        /// not override them must handle a null AudioObject.
        /// </summary>
        public virtual AudioObject Play(int groupID, string audioClip, bool loop = false, float volumn = 1.0f, GameObject target = null
        , float fadeIn = 0f, float delay = 0f) {
            return null;
        }
		public virtual AudioObject Play(int groupID, AudioClip audioClip, bool loop = false, float volumn = 1.0f, GameObject target = null
		, float fadeIn = 0f, float delay = 0f) {
			return null;
		}
        public virtual AudioObject PlaySource(int groupID, string audioSource, GameObject target = null
        , float fadeIn = 0f, float delay = 0f ) {
            return null;
        }
        /// <summary>
        /// 停止所有声音
        /// </summary>
        /// <param name="groupID"></param>
        public virtual void StopAll(int groupID) {

        }
        /// <summary>
        /// 获取音量
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public virtual float GetVolume(int groupID) {
            // This default of 0 means a backend that does not override it reports a silent volume
            // for every group.
            return 0f;
        }
        /// <summary>
        /// 设置音量
        /// </summary>
        /// <param name="groupID"></param>
        /// <param name="volume"></param>
        public virtual void SetVolume(int groupID, float volume) {

        }
        /// <summary>
        /// 连接听声体到某个对象(只能有一个听声体)        
        /// </summary>
        /// <param name="target">目标对象</param>
        /// <param name="pos">位置重置</param>
        public virtual void AttachAudioListener(Transform target, Vector3 pos) { }



    }
}
