/*
 * Every member is virtual, with an empty body or a null, false or zero result, so a concrete back
 * end overrides only what it supports and calls to the rest quietly return nothing. Callers get
 * the same null request, null GameObject or false from an unimplemented member as from one that
 * failed, so results need checking.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Framework {
    /// <summary>
    /// Base for resource back ends, with do-nothing defaults like AbstractNet and AbstractLua. As a
    /// ScriptableObject it gets no Update calls from Unity, so Main forwards them.
    /// </summary>
    public abstract class AbstractResource : ScriptableObject {
        public virtual void Awake() { }
        public virtual void Update() { }
        public virtual bool IsEditorMode() {
            return false;
        }
        public virtual void Init(Action cb) { }
        public virtual void Restart(bool first) { }
        public virtual void ClearMemory() { }
        /// <summary>
        /// This default runs no update, never calls onMessage and reports false.
        /// </summary>
        public virtual bool HotUpdate(Action<HotUpdateManager.Message> onMessage) {
            return false;
        }
        public virtual bool FileExists(string path) {
            return false;
        }
        public virtual long GetFileSize(string path) {
            return 0;
        }
        public virtual byte[] LoadFile(string path) {
            return null;
        }
        /// <summary>
        /// A null encoding is passed on as is; picking one is left to overrides.
        /// </summary>
        public virtual string LoadFileText(string path, Encoding encoding = null) {
            return null;
        }
        public virtual void SaveFile(string path, byte[] bytes) { }
        public virtual void SaveFile(string path, string text) { }
        public virtual BaseRequest LoadBundle(string path) {
            return null;
        }
        public virtual BaseRequest LoadBundleAsync(string path) {
            return null;
        }
        /// <summary>
        /// cacheTime defaults to -1 here; what a negative value means is decided by the overriding
        /// back end.
        /// </summary>
        public virtual BaseRequest LoadAsset(string path, Type type, float cacheTime = -1) {
            return null;
        }
        public virtual BaseRequest LoadAssetAsync(string path, Type type, float cacheTime = -1) {
            return null;
        }
        public virtual GameObject Instantiate(string path, Transform parent = null, bool worldPositionStays = true, float cacheTime = -1) {
            return null;
        }
        public virtual GameObject Instantiate(string path, Vector3 position, Quaternion rotation, Transform parent = null, float cacheTime = -1) {
            return null;
        }
        public virtual InstantiateRequest InstantiateAsync(string path, Transform parent = null, bool worldPositionStays = true, float cacheTime = -1) {
            return null;
        }
        public virtual InstantiateRequest InstantiateAsync(string path, Vector3 position, Quaternion rotation, Transform parent = null, float cacheTime = -1) {
            return null;
        }
        /// <summary>
        /// By default Recycle does nothing, so an object handed here is neither destroyed nor kept.
        /// </summary>
        public virtual void Recycle(GameObject gameObjcect) { }
        public virtual BaseRequest LoadScene(string path, LoadSceneMode mode = LoadSceneMode.Single) {
            return null;
        }
        public virtual BaseRequest LoadSceneAsync(string path, LoadSceneMode mode = LoadSceneMode.Single) {
            return null;
        }
    }
}
