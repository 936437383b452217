/*
 * Exposes the resource system through static methods that forward to Main.instance.resource. They
 * cover file access, bundle and asset loading with an optional cache time, GameObject
 * instantiation and recycling, scene loading and hot update. Beyond forwarding, the class runs
 * coroutines, executing them immediately when the player is not running, and copies one per-frame
 * load limit to three managers. The instance also holds three counters.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Framework {
    public class ResourceManager {
        private static ResourceManager m_instace;
        /// <summary>
        /// The instance is created on first read and kept in m_instace; of the static members, only
        /// Coroutine reads it.
        /// </summary>
        public static ResourceManager instance {
            get {
                if (m_instace == null) {
                    m_instace = new ResourceManager();
                }
                return m_instace;
            }
        }
        /// <summary>
        /// This value is the default cacheTime for every method below. The negative value is
        /// forwarded unchanged, so its meaning lies with Main.instance.resource.
        /// </summary>
        public const float ASSET_CACHE_TIME_USE_DEFAULT = -1f;

        public static bool editorMode {
            get {
                return Main.instance.resource.IsEditorMode();
            }
        }
        public static void ClearMemory() {
            Main.instance.resource.ClearMemory();
        }
        public static Coroutine Coroutine(System.Collections.IEnumerator e) {
            // When the player is not running, the enumerator is drained synchronously with
            // MoveNext and null is returned. Any value it yields, including wait objects, is
            // ignored, so the whole routine finishes before this call returns.
            if (!Application.isPlaying || instance == null) {
                while (e.MoveNext()) { }
                return null;
            }
            // In play mode the routine runs on Main.instance, so it stops if that object is
            // disabled or destroyed.
            return Main.instance.StartCoroutine(e);
        }
        /// <summary>
        /// 尝试热更新
        /// </summary>
        /// <param name="onMessage"></param>
        /// <returns>如果返回true, 说明资源有更新, 需要退出游戏重新启动, 重启后从bootload启动</returns>
        public static bool HotUpdate(Action<HotUpdateManager.Message> onMessage) {
            return Main.instance.resource.HotUpdate(onMessage);
        }
        public static bool FileExists(string path) {
            return Main.instance.resource.FileExists(path);
        }
        public static long GetFileSize(string path) {
            return Main.instance.resource.GetFileSize(path);
        }
        public static byte[] LoadFile(string path) {
            return Main.instance.resource.LoadFile(path);
        }

        public static string LoadFileText(string path, Encoding encoding = null) {
            return Main.instance.resource.LoadFileText(path, encoding);
        }
        public static void SaveFile(string path, byte[] bytes) {
            Main.instance.resource.SaveFile(path, bytes);
        }
        public static void SaveFile(string path, string text) {
            Main.instance.resource.SaveFile(path, text);
        }
        /// <summary>
        /// The sync and async variants both return a BaseRequest; LuaAsset.LoadBundle reads its res
        /// right after the sync call.
        /// </summary>
        public static BaseRequest LoadBundle(string path) {
            return Main.instance.resource.LoadBundle(path);
        }
        public static BaseRequest LoadBundleAsync(string path) {
            return Main.instance.resource.LoadBundleAsync(path);
        }
        public static BaseRequest LoadAsset(string path, Type type, float cacheTime = ASSET_CACHE_TIME_USE_DEFAULT) {
            return Main.instance.resource.LoadAsset(path, type, cacheTime);
        }
        public static BaseRequest LoadAssetAsync(string path, Type type, float cacheTime = ASSET_CACHE_TIME_USE_DEFAULT) {
            return Main.instance.resource.LoadAssetAsync(path, type, cacheTime);
        }
        public static GameObject Instantiate(string path, Transform parent = null, bool worldPositionStays = true, float cacheTime = ASSET_CACHE_TIME_USE_DEFAULT) {
            return Main.instance.resource.Instantiate(path, parent, worldPositionStays, cacheTime);
        }
        public static GameObject Instantiate(string path, Vector3 position, Quaternion rotation, Transform parent = null, float cacheTime = ASSET_CACHE_TIME_USE_DEFAULT) {
            return Main.instance.resource.Instantiate(path, position, rotation, parent, cacheTime);
        }
        public static InstantiateRequest InstantiateAsync(string path, Transform parent = null, bool worldPositionStays = true, float cacheTime = ASSET_CACHE_TIME_USE_DEFAULT) {
            return Main.instance.resource.InstantiateAsync(path, parent, worldPositionStays, cacheTime);
        }
        public static InstantiateRequest InstantiateAsync(string path, Vector3 position, Quaternion rotation, Transform parent = null, float cacheTime = ASSET_CACHE_TIME_USE_DEFAULT) {
            return Main.instance.resource.InstantiateAsync(path, position, rotation, parent, cacheTime);
        }

        public static void Recycle(GameObject gameObjcect) {
            Main.instance.resource.Recycle(gameObjcect);
        }

        public static BaseRequest LoadScene(string path, LoadSceneMode mode = LoadSceneMode.Single) {
            return Main.instance.resource.LoadScene(path, mode);
        }
        public static BaseRequest LoadSceneAsync(string path, LoadSceneMode mode = LoadSceneMode.Single) {
            return Main.instance.resource.LoadSceneAsync(path, mode);
        }
        /// <summary>
        /// 最大的加载或者实例化的数量, 防止一帧做太多的事, 导致出现卡顿
        /// </summary>
        public static int MaxLoadOrInstanceCount {
            // This property is write-only. One value is copied to the instantiate, bundle and
            // asset managers, so setting 5 allows up to 5 of each kind per frame, and there is no
            // getter to read it back.
            set {
                InstatiateManager.maxInstantiatePerFrame = value;
                BundleManager.maxLoadAsyncPerFrame = value;
                AssetMananger.maxLoadAsyncPerFrame = value;
            }
        }

        /// <summary>
        /// These are public instance counters reached through ResourceManager.instance; nothing in
        /// this class changes them.
        /// </summary>
        public int loadAssetCount, loadBundleCount, instanceCount;
    }
}
