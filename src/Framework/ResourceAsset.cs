using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
#if UNITY_WEBGL && !UNITY_EDITOR
using System.IO.IsolatedStorage;
#endif
using UnityEngine.Networking;
using System;
using UnityEngine.SceneManagement;


namespace Framework
{
    [Serializable]
    public class Package
    {
        public string localResUrl = "/BuildRes";
    }

    [Serializable]
    public class Download
    {
        public string serverUrl;
        public bool useZip;
        public string installVersion;
        public string localVersion;
        public string serverVersion;
        public string platformPre;
    }

    public class ResourceAsset : AbstractResource
    {
        [SerializeField]
        public Package packageConfig = new Package();
        [SerializeField]
        public Download downloadConfig = new Download();
        [SerializeField]
        public Config resConfig = new Config();

        public static string NET_BUNDLES_FILE = "bundles.txt";
        public const string SERVER_VERSIONS_FILE = "ServerVersions.txt";
        public const string BUNDLES_DIR = "Bundles";
        public const float ASSET_CACHE_TIME_USE_DEFAULT = -1f;
        public Transform poolParent;

        public static string VERSION_FILE {
            get {
                return MuInterface.Instance.VersionFileName();
            }
        }

         public static string BUNDLES_FILE
         {
            get
            {
                return MuInterface.Instance.BundlesFileName();
            }
        }

        public static string GetBundlesFile(int version)
        {
            return string.Format("{0}.v{1}", BUNDLES_FILE, version);
        }

        public static string GetBundlesFile(GameVersion version)
        {
            return GetBundlesFile(version.resourceVer);
        }

        public string editorBuildDir
        {
            get
            {
                if (!packageConfig.localResUrl.StartsWith("http"))
                {
                    return PathEx.RemoveBack(Application.dataPath, 1) + packageConfig.localResUrl + "/";
                }
                else
                {
                    return packageConfig.localResUrl + "/";
                }
            }
        }

    

        public static ResourceAsset instance
        {
            get;
            private set;
        }

        public ResourceMode mode
        {
            get
            {
                if (!string.IsNullOrEmpty(downloadConfig.serverUrl))
                {
                    return ResourceMode.HotUpdate;
                }
                else
                {
                    return ResourceMode.Package;
                }
            }
        }

        static float m_DefaultAssetCacheTime = 0;

        public static float defaultAssetCacheTime
        {
            get {
                if (Application.isPlaying)
                {
                    return m_DefaultAssetCacheTime;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                m_DefaultAssetCacheTime = value;
            }
        }

        public override void Awake() {
            instance = this;
        }

        public override void Update() {
            BundlesFile.Update();
            HotUpdatePorcessMgr.GetInstance().Update();
            BundleManager.Update();
            AssetMananger.Update();
        }

        public override bool IsEditorMode() {
            return mode == ResourceMode.Editor;
        }


        public override void Init(Action cb) {
            GameObject go = new GameObject("_ObjectPool");
            DontDestroyOnLoad(go);
            poolParent = go.transform;
       
            HotUpdatePorcessMgr.installVersion = new GameVersion(1, 1, 0, 0);
            HotUpdatePorcessMgr.installBundles=new Bundles(); 

            HotUpdatePorcessMgr.localVersion = new GameVersion(1, 1, 0, 0);
            HotUpdatePorcessMgr.localBundles = new Bundles(); 

            HotUpdatePorcessMgr.serverVersion = new GameVersion(1, 1, 0, 0);

            m_resouceCallback = cb;
            if (mode == ResourceMode.HotUpdate)
            {
                Main.instance.StartCoroutine(LoadManifestAsyncAndroid());
            }
            else 
            {
                Restart(true);
                if (m_resouceCallback != null)
                {
                    m_resouceCallback();
                }

            }
            LogManager.instance.SetVersion(HotUpdatePorcessMgr.localVersion);
        }

        public override void Restart(bool first)
        {
            Clear();
            Resources.UnloadUnusedAssets();
            if (mode != ResourceMode.Editor)
            {
                BundleManager.LoadManifest();
            }
        }

        System.Action m_resouceCallback;

        IEnumerator LoadManifestAsyncAndroid()
        {
            if (BundleManager.manifest)
            {
                Resources.UnloadAsset(BundleManager.manifest);
                BundleManager.manifest = null;
                Main.instance.lua.UnloadBundle();
            }

            LogManager.instance.HttpPostActionSteps(2);

           

            HotUpdatePorcessMgr.installVersion.Load(MuInterface.Instance.GetInstallResVersion());
            HotUpdatePorcessMgr.localVersion.Load(MuInterface.Instance.GetLocalResVersion());
            
            bool InPersistentDataPath = HotUpdatePorcessMgr.installVersion != HotUpdatePorcessMgr.localVersion;

            #region Read Bundles

            string fileName = RealFileTool.GetRealFilePath("Bundles") + Global.stringBuilder.Append(".v").Append(HotUpdatePorcessMgr.localVersion.resourceVer).ToString();

            string urlPath = string.Format("{0}/{1}/{2}", PersistantDataFile.PersisDir, BUNDLES_DIR, fileName);
            if (!InPersistentDataPath)
            {
                urlPath = string.Format("{0}/{1}/{2}", Application.streamingAssetsPath, BUNDLES_DIR, BUNDLES_DIR);
                    
                if (MuInterface.Instance.NeedUnZip())
                {
                    urlPath = string.Format("{0}/{1}/{2}", PersistantDataFile.PersisDir, BUNDLES_DIR, RealFileTool.GetRealFilePath(BUNDLES_DIR));
                }
            }

            using (UnityWebRequest request = UnityWebRequest.Get(urlPath))
            {
                yield return request.SendWebRequest();
                if (!string.IsNullOrEmpty(request.error))
                {
                    Debug.LogError("Read Bundles Error From " + urlPath);
                    if (m_resouceCallback != null)
                    {
                        m_resouceCallback();
                    }
                    yield break;
                }
                AssetBundle bd = AssetBundle.LoadFromMemory(request.downloadHandler.data);
                BundleManager.manifest = bd.LoadAsset<AssetBundleManifest>("assetbundlemanifest");
                bd.Unload(false);
                BundleManager.SetBundles(new HashSet<string>(BundleManager.manifest.GetAllAssetBundles()));
            }
            #endregion

            #region Bundles

            string bundlesPath_2 = Application.streamingAssetsPath;
            string bundlesPath;
            if (InPersistentDataPath)
            {
                bundlesPath_2 = PersistantDataFile.PersisDir;
                bundlesPath = string.Format("{0}/{1}", bundlesPath_2, GetBundlesFile(HotUpdatePorcessMgr.localVersion));
            }
            else 
            {
                bundlesPath = string.Format("{0}/{1}", bundlesPath_2, BUNDLES_FILE);

                if (MuInterface.Instance.NeedUnZip()) {
                    bundlesPath = string.Format("{0}/{1}", PersistantDataFile.PersisDir, BUNDLES_FILE);
                }
            }
            
            
            using (UnityWebRequest request = UnityWebRequest.Get(bundlesPath))
            {
                yield return request.SendWebRequest();
                if (!string.IsNullOrEmpty(request.error))
                {
                    Debug.LogError("Read txt Error From " + bundlesPath);
                    if (m_resouceCallback != null)
                    {
                        m_resouceCallback();
                    }
                    yield break;
                }
                if (!InPersistentDataPath)
                {
                    HotUpdatePorcessMgr.installBundles.Load(request.downloadHandler.data);
                    HotUpdatePorcessMgr.localBundles = HotUpdatePorcessMgr.installBundles;
                }
                else 
                {
                    HotUpdatePorcessMgr.localBundles.Load(request.downloadHandler.data);
                }
            }

            if (InPersistentDataPath)
            {
                bundlesPath = string.Format("{0}/{1}", Application.streamingAssetsPath, BUNDLES_FILE);
                using (UnityWebRequest request = UnityWebRequest.Get(bundlesPath))
                {
                    yield return request.SendWebRequest();
                    if (!string.IsNullOrEmpty(request.error))
                    {
                        Debug.LogError("Read install txt Error From " + bundlesPath);
                        if (m_resouceCallback != null)
                        {
                            m_resouceCallback();
                        }
                        yield break;
                    }
                    HotUpdatePorcessMgr.installBundles.Load(request.downloadHandler.data);
                }
            }

            #endregion

            LogManager.instance.SetVersion(HotUpdatePorcessMgr.localVersion);
            Debug.Log("end load file");
            if (m_resouceCallback != null)
            {
                m_resouceCallback();
            }
        }

        public override void ClearMemory()
        {
            InstatiateManager.DestoryPool();
            AssetMananger.ClearMemory();
            BundleManager.ClearMemory();
        }

        public static void Clear()
        {
            InstatiateManager.DestoryPool();
            AssetMananger.Clear();
            BundleManager.Clear();
            BundlesFile.Clear();
        }

        /// <summary>
        /// 启动热更，非热更模式返回false
        /// </summary>
        public override bool HotUpdate(Action<HotUpdateManager.Message> onMessage)
        {
            if (mode != ResourceMode.HotUpdate)
            {
                return false;
            }
            HotUpdatePorcessMgr.onMessage = onMessage;
            HotUpdatePorcessMgr.GetInstance().Init();
            HotUpdatePorcessMgr.GetInstance().Excute();

            return true;
        }

        public override bool FileExists(string path)
        {
            return BundlesFile.Exists(path);
        }

        public override long GetFileSize(string path)
        {
            return BundlesFile.GetSize(path);
        }

        public override byte[] LoadFile(string path)
        {
            return BundlesFile.Load(path);
        }

        public override string LoadFileText(string path, Encoding encoding = null)
        {
            return BundlesFile.LoadText(path, encoding);
        }

        public override void SaveFile(string path, byte[] bytes)
        {
            PersistantDataFile.Save(BundlesFile.BUNDLES_DIR + path, bytes);
        }

        public override void SaveFile(string path, string text)
        {
            PersistantDataFile.SaveText(BundlesFile.BUNDLES_DIR + path, text);
        }

        public override BaseRequest LoadBundle(string path)
        {
            string bundlePath = BundleManager.FindBunle(path);
            if (bundlePath == null)
            {
                return BundleNotExist(path);
            }
            Debug.Log("LoadBundle Success：" + path);
            return BundleManager.Load(bundlePath, false);
        }

        public override BaseRequest LoadBundleAsync(string path)
        {
            string bundlePath = BundleManager.FindBunle(path);
            if (bundlePath == null)
            {
                return BundleNotExist(path);
            }
            Debug.Log("LoadBuildAsyn Success：" + path);
            return BundleManager.Load(bundlePath, true);
        }

        BaseRequest BundleNotExist(string path) {
            Debug.LogError("资源不存在：" + path+"     file not exist");
            BundleTask task = BundleTask.Create(path);
            task.SetError("file not exist");
            return new BaseRequest(task);
        }

        public override BaseRequest LoadAsset(string path, Type type, float cacheTime = -1)
        {
            if (cacheTime == -1)
            {
                cacheTime = defaultAssetCacheTime;
            }
            return AssetMananger.Load(path, false, type, cacheTime);
        }

        public override BaseRequest LoadAssetAsync(string path, Type type, float cacheTime = -1)
        {
            if (cacheTime == -1)
            {
                cacheTime = defaultAssetCacheTime;
            }
            return AssetMananger.Load(path, true, type, cacheTime);
        }

        public static int maxInstantiatePerFrame
        {
            get
            {
                return InstatiateManager.maxInstantiatePerFrame;
            }
            set
            {
                InstatiateManager.maxInstantiatePerFrame = value;
            }

        }

        public override GameObject Instantiate(string path, Transform parent = null, bool worldPositionStays = true, float cacheTime = -1)
        {
            return InstatiateManager.Instantiate(path, parent, worldPositionStays, cacheTime);
        }

        public override GameObject Instantiate(string path, Vector3 position, Quaternion rotation, Transform parent = null, float cacheTime = -1)
        {
            return InstatiateManager.Instantiate(path, position, rotation, parent, cacheTime);
        }

        public override InstantiateRequest InstantiateAsync(string path, Transform parent = null, bool worldPositionStays = true, float cacheTime = -1)
        {
            return InstatiateManager.InstantiateAsync(path, parent, worldPositionStays, cacheTime);
        }

        public override InstantiateRequest InstantiateAsync(string path, Vector3 position, Quaternion rotation, Transform parent = null, float cacheTime = -1)
        {
            return InstatiateManager.InstantiateAsync(path, position, rotation, parent, cacheTime);
        }

        public override void Recycle(GameObject gameObjcect)
        {
            InstatiateManager.Recycle(gameObjcect, poolParent);
        }


        public override BaseRequest LoadScene(String path, LoadSceneMode mode = LoadSceneMode.Single)
        {
            SceneTask task = SceneTask.Create(path, mode);
            task.Load(false);
            BaseRequest request = new BaseRequest(task);
            task.Release();
            return request;
        }

        public override BaseRequest LoadSceneAsync(string path, LoadSceneMode mode = LoadSceneMode.Single)
        {

            SceneTask task = SceneTask.Create(path, mode);
            task.Load(true);
            BaseRequest request = new BaseRequest(task);
            task.Release();
            return request;
        }

    }
}
