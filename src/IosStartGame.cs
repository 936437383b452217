/*
 * Fetches a version JSON from the address held by the MuInterface singleton and turns it into
 * resource and zip base URLs on that same singleton. It then shows the launcher UI and loads a
 * background image. If a first unzip is needed, it deletes non-image files from streaming assets
 * and downloads the numbered zip parts plus three index files into that folder. Next, a background
 * thread deletes old bundles and the version file in persistent data, and the zip parts are
 * unpacked there before scene 1 is loaded. Coroutines, the cleanup thread and posted callbacks all
 * write the shared ProgressValue and ProgressTitle fields, and Update draws them every frame. The
 * main-thread SynchronizationContext must be captured before the thread or the unzip callbacks
 * post to it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UnityEngine.SceneManagement;
using FileCompress;
using Framework;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using System.IO;
using Debug = UnityEngine.Debug;

public class IosStartGame : MonoBehaviour
{
    /// <summary>
    /// Captured once when the component is created. ParseJson writes the version config, ResUrl and
    /// ZipUrl onto this shared object, and the download loop reads ZipUrl back from it.
    /// </summary>
    MuInterface muInterfacePC = MuInterface.Instance;
    public static string UnZipFilePath { get { return Application.streamingAssetsPath; } }

    public string SavePath { get { return Application.persistentDataPath; } }

    /// <summary>
    /// An empty marker file in persistent data whose existence records a finished unzip. It is
    /// written only by the unzip success callback.
    /// </summary>
    public string FlagFilePath { get { return Path.Combine(SavePath, MuInterface.Instance.UnZipFlag()); } }

    /// <summary>
    /// True only when the interface asks for an unzip and the marker file is absent. It is checked
    /// in StartProcessAfterConfig and again in WaitStartAfterDownload, and stays true between the
    /// two because the marker is written only after unzipping succeeds.
    /// </summary>
    public bool IsFirstUnZip { get { return MuInterface.Instance.NeedUnZip() && !File.Exists(FlagFilePath); } }


    /// <summary>
    /// Set to persistentDataPath on the main thread before the cleanup thread starts. The cleanup
    /// thread reads this string to find the Bundles folder and version file.
    /// </summary>
    private string clearRoot="";
    public RawImage BgRawImage;//背景

    public GameObject LauncherUIGo;
    public GameObject MessageBoxGo;
    public Text MessageText;
    public Button MessageOKBtn;

    public GameObject ProgressGo;
    public Text ProgressText;
    public RectTransform ProgressValueNode;
    public Image ProgressBgImage;
    /// <summary>
    /// Full size of the progress bar, recorded in UIInit. SetProgress scales only its x by the
    /// progress, so this must be read before the first visible SetProgress.
    /// </summary>
    Vector2 _progressValueSizeDelta;

    private UnZipMultifile _unZipMultifile;

    /// <summary>
    /// Unity's main-thread context, captured in StartProcessAfterConfig. The cleanup thread and the
    /// UnZipMultifile callbacks Post work here so that UI, file-flag and coroutine calls run on the
    /// main thread.
    /// </summary>
    private SynchronizationContext _mainThreadSynContext;

    private bool _isDownloading;
    /// <summary>
    /// Incremented once per requested file, whether or not its download succeeded. It is divided by
    /// _totalDownloadCount to give the download bar fraction.
    /// </summary>
    private int _downloadCount;
    private int _totalDownloadCount;
    private bool _configParsed;

    private void Awake()
    {
        // Keeps the launcher alive through the scene load it starts itself. LoadSceneAsync
        // destroys it once loading is shown as finished.
        DontDestroyOnLoad(gameObject);
        LoadServerVersion();
    }
    #region 读取更新配置
    /// <summary>
    /// Returns at once with an empty string. The real result arrives later, when the coroutine
    /// calls ParseJson.
    /// </summary>
    public string LoadServerVersion()
    {
        String vpath = muInterfacePC.VersionURL;
        StartCoroutine(DownloadAndParseJson(vpath));
        return "";
    }
    public IEnumerator DownloadAndParseJson(string url)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
        {
            yield return webRequest.SendWebRequest();
            // On a request error the UI is initialised here, because StartProcessAfterConfig will
            // never run. The message box's OK button quits the application.
            if (!string.IsNullOrEmpty(webRequest.error))
            {
                Debug.LogError("Error: " + webRequest.error);
                UIInit();
                ShowMessage("获取版本配置失败，请检查网络后重试");
                yield break;
            }
            // 获取JSON字符串
            string jsonString = webRequest.downloadHandler.text;

            // 解析JSON数据
            ParseJson(jsonString);
        }
    }

    /// <summary>
    /// Stores the raw JSON as VersionConfig and then builds the two base URLs. For example, resUrl
    /// "r", PlatformName "p", Platform.name "n" and zipUrl "z" give ResUrl "r/p/" and ZipUrl
    /// "r/p/n/z/". Both end in a slash so file names can be appended directly.
    /// </summary>
    private void ParseJson(string jsonString)
    {
        try
        {
            StringBuilder sb = new StringBuilder();
            muInterfacePC.VersionConfig = jsonString;
            VersionData data = JsonUtility.FromJson<VersionData>(jsonString);
            sb.Clear();
            muInterfacePC.ResUrl = sb.Append(data.resUrl).Append("/").Append(data.PlatformName).Append("/").ToString();

            sb.Clear();
            muInterfacePC.ZipUrl = sb.Append(muInterfacePC.ResUrl).Append(Framework.Platform.name).Append("/").Append(data.zipUrl).Append("/").ToString();
            _configParsed = true;

            // 配置解析完成后开始下载流程
            StartCoroutine(StartProcessAfterConfig());
        }
        catch (Exception e)
        {
            // A parse failure is only logged. StartProcessAfterConfig is never started and no
            // message box is shown.
            Debug.LogError("JSON解析错误: " + e.Message);
        }
    }

    // 数据类定义
    [System.Serializable]
    public class VersionData
    {
        /// <summary>
        /// JsonUtility maps fields by exact name, so these must match the JSON keys. serverListUrl
        /// is parsed but not read in this class.
        /// </summary>
        public string PlatformName;
        public string resUrl;
        public string zipUrl;
        public string serverListUrl;
    }
    #endregion
    #region 下载调度
    /// <summary>
    /// Each of the first two steps waits for the previous coroutine to finish. The last one is
    /// started without waiting because nothing follows it.
    /// </summary>
    private IEnumerator DownloadProcess()
    {
        // 1. 先清理非图片
        yield return StartCoroutine(ClearNonImageFiles());
        // 2. 下载所有zip文件
        yield return StartCoroutine(DownloadAllZipFiles());

        // 3. 启动游戏
        StartCoroutine(WaitStartAfterDownload());
    }
    /// <summary>
    ///  删除非图片
    /// </summary>
    /// <returns></returns>
    private IEnumerator ClearNonImageFiles()
    {
        // This is the same folder the zip parts are downloaded into and the background image is
        // read from. If it is missing, it is created and there is nothing to clear.
        string path = Application.streamingAssetsPath;
        // 确保目录存在
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
            yield break;
        }

        // 获取所有文件
        string[] files = Directory.GetFiles(path, "*.*", SearchOption.TopDirectoryOnly);
        // Reused by SetProgressTitle for every file, so the title string is rebuilt without a new
        // builder each frame.
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < files.Length; i++)
        {
            string file = files[i];
            // 检查是否是图片文件
            string extension = Path.GetExtension(file).ToLower();
            // Only top-level files are considered, and subfolders are left alone. A file is
            // deleted unless its lower-cased extension is one of these seven image types, so
            // ".PNG" is kept as well.
            if (!(extension == ".png" || extension == ".jpg" || extension == ".jpeg" || extension == ".bmp" || extension == ".tga" || extension == ".tif" || extension == ".tiff"))
            {
                try
                {
                    // A failed delete is logged and the loop moves on to the next file.
                    File.Delete(file);
                }
                catch (Exception e)
                {
                    Debug.LogError($"删除文件失败: {file}, 错误: {e.Message}");
                }
            }
            // The fraction counts files before the current one. With 4 files the title shows 0,
            // 25, 50 and 75%, and the line after the loop sets 100%. An empty folder skips the
            // loop entirely.
            float progress = (float)i / files.Length;
            ProgressValue = progress;
            SetProgressTitle(sb, "正在清理旧文件 ", ProgressValue);
            // Handles one file per frame, so clearing n files takes at least n frames.
            yield return null; // 每帧处理一个文件
        }
        ProgressValue = 1f;
        yield return new UnityEngine.WaitForSeconds(0.2f);
    }
    /// <summary>
    /// Builds the list of numbered parts 1..UnZipFileCount, then adds the version, bundles and
    /// mapping files. With a count of 3 and format "a{0}.zip" the list is a1.zip, a2.zip, a3.zip
    /// plus three more, six in all. Each finished file raises the bar by 1/6.
    /// </summary>
    private IEnumerator DownloadAllZipFiles()
    {
        _isDownloading = true;
        ProgressTitle = "正在下载资源 0%";

        // 1. 计算要下载的文件总数
        List<string> filesToDownload = new List<string>();

        // 添加所有资源包文件
        int unZipFileCount = MuInterface.Instance.UnZipFileCount();
        for (int i = 1; i <= unZipFileCount; i++)
        {
            // Indices start at 1, matching the part count that UnZipMultifile is given later.
            string fileName = string.Format(MuInterface.Instance.UnZipFileNameFormat(), i); ;
            filesToDownload.Add(fileName);

        }
        filesToDownload.Add(MuInterface.Instance.VersionFileName());
        filesToDownload.Add(MuInterface.Instance.BundlesFileName());
        filesToDownload.Add(MuInterface.Instance.MappingFileName());



        _totalDownloadCount = filesToDownload.Count;
        _downloadCount = 0;
        ProgressValue = 0f;
        StringBuilder sb = new StringBuilder();

        foreach (string url in filesToDownload)
        {
            // The name is appended to ZipUrl, which already ends in "/". The file is saved under
            // the same name in streaming assets, where UnZip later looks for the parts.
            string remoteUrl = muInterfacePC.ZipUrl + url;
            string localPath = Path.Combine(UnZipFilePath, url);

            // Files are fetched one after another. The next request starts only when this one
            // completes.
            yield return StartCoroutine(DownloadFile(remoteUrl, localPath));

            _downloadCount++;
            ProgressValue = (float)_downloadCount / _totalDownloadCount;
            SetProgressTitle(sb, "正在下载资源 ", ProgressValue);
        }

        _isDownloading = false;
        Debug.Log("所有文件下载完成");
    }

    /// <summary>
    /// DownloadHandlerFile writes the response body straight to localPath. A network or HTTP error
    /// is only logged, and the caller still counts the file as done.
    /// </summary>
    private IEnumerator DownloadFile(string url, string localPath)
    {
        using (UnityWebRequest webRequest = UnityWebRequest.Get(url))
        {
            webRequest.downloadHandler = new DownloadHandlerFile(localPath);
            yield return webRequest.SendWebRequest();
            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                Debug.LogError($"下载失败: {url}, 错误: {webRequest.error}, 状态码: {webRequest.responseCode}");
            }
        }
    }
    #endregion
    #region 开始游戏
    /// <summary>
    /// 主线程逻辑
    /// </summary>
    /// <returns></returns>
    private IEnumerator StartProcessAfterConfig()
    {
        yield return null;
        // 保存主线程上下文
        _mainThreadSynContext = SynchronizationContext.Current;
        // Stored here so the background cleanup thread reads a string set on the main thread.
        clearRoot = Application.persistentDataPath;
        UIInit();

        // 启动协程加载图片
        yield return StartCoroutine(LoadBackgroundImage());

        // Re-enables the bar objects after the background image load. They stay invisible while
        // ProgressValue is negative.
        ProgressBgImage.gameObject.SetActive(true);
        ProgressValueNode.gameObject.SetActive(true);
        yield return new UnityEngine.WaitForSeconds(0.2f); // 等待UI重建
                                                           // 根据IsFirstUnZip决定是否执行下载和解压
        if (IsFirstUnZip)
        {
            // 显示准备界面
            ProgressTitle = "正在准备";
            // A value of 0 makes Update show the bar, empty, while the "preparing" title is
            // displayed.
            ProgressValue = 0f;
            yield return new UnityEngine.WaitForSeconds(0.5f);
            // 执行下载流程
            yield return StartCoroutine(DownloadProcess());
        }
        else
        {
            // 直接跳过下载和解压，加载场景
            Debug.Log("跳过下载和解压，直接加载场景");
            ProgressValue = 0f;
            yield return new UnityEngine.WaitForSeconds(0.5f);
            // Data is already unpacked, so the scene is loaded directly with no download or
            // cleanup.
            StartCoroutine(LoadSceneAsync());
        }
    }
    /// <summary>
    ///  加载背景图片
    /// </summary>
    /// <returns></returns>
    private IEnumerator LoadBackgroundImage()
    {
        // 加载背景图
        string bgZipImagePath = Path.Combine(Application.streamingAssetsPath, MuInterface.Instance.CunZipBgNameImage());
        // The background image is optional. If the file is missing, the RawImage keeps whatever
        // texture it already has.
        if (File.Exists(bgZipImagePath))
        {
            byte[] imageBytes = File.ReadAllBytes(bgZipImagePath);
            // The 20x10 size is a placeholder. LoadImage resizes the texture to the decoded image.
            Texture2D texture = new Texture2D(20, 10); // 临时尺寸
            texture.LoadImage(imageBytes); // 自动调整尺寸
            BgRawImage.texture = texture;
        }
        // 在Unity中，Coroutine必须至少包含一个yield语句    
        yield return null;
    }
    /// <summary>
    /// 清理旧文件
    /// </summary>
    /// <param name="obj"></param>
    private void ClearAllErrorAsset(object obj)
    {
        // Runs on the background thread started by WaitStartAfterDownload. It deletes every file
        // under the Bundles folder in persistent data, recursively, then deletes the version file.
        // It writes progress fields that Update reads on the main thread, and finally posts UnZip
        // back to the main thread.
        StringBuilder sb = new StringBuilder();
        //删除资源目录
        string rootDirectoryPath = Path.Combine(clearRoot, "Bundles");
        if (Directory.Exists(rootDirectoryPath))
        {
            // Shows a full bar while the file list is gathered. The loop below then overwrites it.
            ProgressValue = 1;
            // 获取Bundle目录所有文件
            ProgressTitle = "正在检查资源";
            string[] bundlePaths = Directory.GetFiles(rootDirectoryPath, "*", SearchOption.AllDirectories);
            int count = bundlePaths.Length;
            for (int i = 0; i < count; i++)
            {
                // 跳过根目录本身
                if (bundlePaths[i] == rootDirectoryPath)
                    continue;
                // 计算进度值 (当前索引+1)/总数
                float pv = (float)(i + 1) / count;
                // Uses i+1 so the last file shows 100%. With 200 files the title goes 1%, 1%, 2% …
                // 100%, since 0.5% and 1.5% round to even values.
                ProgressValue = pv;
                SetProgressTitle(sb, "正在清理旧文件 ", ProgressValue);
                File.Delete(bundlePaths[i]);
            }
        }


        // The version file in persistent data is removed along with the bundles.
        string versionFilePath = Path.Combine(clearRoot, MuInterface.Instance.VersionFileName());
        if (File.Exists(versionFilePath))
        {
            File.Delete(versionFilePath);
        }
        // Hides the bar until the first unzip progress callback sets a value.
        ProgressValue = -1;
        // UnZip runs on the main thread through the captured context. The handlers it registers
        // and the coroutine it finally starts therefore belong to Unity's main thread.
        _mainThreadSynContext.Post(t =>
        {
            UnZip();
        }, null);
    }

    /// <summary>
    /// Stops any running unzip when the launcher object is destroyed, which happens at the end of
    /// LoadSceneAsync.
    /// </summary>
    private void OnDestroy()
    {
        if (_unZipMultifile != null)
        {
            _unZipMultifile.Close();
        }
    }
    #endregion
    #region 场景加载流程
    #region 更新界面逻辑
    /// <summary>
    /// A negative value hides the bar, and 0..1 sets its width. It is written by coroutines, the
    /// cleanup thread and posted callbacks, and read every frame by Update.
    /// </summary>
    private float ProgressValue = -1;
    private string ProgressTitle = "";
    /// <summary>
    /// Accumulates frame time. Each time it passes 0.5 s it resets and textIndex advances 0, 1, 2,
    /// 0 …, which cycles the number of trailing marks on the title.
    /// </summary>
    private float offset = 0;
    private int textIndex = 0;
    private StringBuilder sbr = new StringBuilder();
    private void Update()
    {
        offset += Time.deltaTime;
        if (offset > 0.5)
        {
            offset = 0;
            textIndex++;
            textIndex %= 3;
        }
        SetProgress(ProgressValue);

        if (!string.IsNullOrEmpty(ProgressTitle))
        {
            sbr.Clear();
            // Appends textIndex+1 of the three marks. textIndex 2 shows all three. An empty title
            // leaves the text as it was.
            ProgressText.text = sbr.Append(ProgressTitle).Append("。。。".Substring(0, textIndex + 1)).ToString();
        }
    }
    #endregion

    #endregion

    #region 获取参数

    /// <summary>
    /// 下载完成
    /// </summary>
    /// <returns></returns>
    private IEnumerator WaitStartAfterDownload()
    {
        // Resets the bar and title before deciding between unzipping and loading the scene.
        ProgressValue = 0f;
        ProgressTitle = ("准备解压资源");

        yield return new UnityEngine.WaitForSeconds(0.2f);
        // 根据IsFirstUnZip决定是否执行解压
        if (IsFirstUnZip)
        {
            // 启动解压流程
            Thread t = new Thread(ClearAllErrorAsset) { IsBackground = true };
            // Cleanup runs off the main thread as a background thread, so it will not keep the
            // process alive. It continues on the main thread through the posted UnZip.
            t.Start();
        }
        else
        {
            // 直接加载场景
            StartCoroutine(LoadSceneAsync());
        }
    }

    /// <summary>
    /// Unpacks UnZipFileCount parts, named by the same format used for downloading, from streaming
    /// assets into persistent data. Each callback is posted to the main thread. Success writes the
    /// marker file and then loads the scene. An error shows a message whose OK button quits the
    /// application. Because the marker is written only on success, an interrupted or failed unzip
    /// leaves IsFirstUnZip true, and the whole process repeats next launch.
    /// </summary>
    private void UnZip()
    {
        StringBuilder sb = new StringBuilder();
        // This title is replaced by the "unzipping" percentage at the first progress callback.
        ProgressTitle = MuInterface.Instance.UnZipProgressTextFormat();
        _unZipMultifile = new UnZipMultifile(MuInterface.Instance.UnZipFileCount(), MuInterface.Instance.UnZipFileNameFormat(), UnZipFilePath, SavePath);
        _unZipMultifile.onProgress += (fileName, index, count) =>
        {
            _mainThreadSynContext.Post(obj =>
            {
                // index of count gives the fraction. For example, 3 of 12 parts is 0.25, shown as
                // 25%.
                float progress = (float)index / count;
                ProgressValue = progress;
                SetProgressTitle(sb, "正在解压资源 ", ProgressValue);
            }, null);
        };
        _unZipMultifile.onFileTrigger += (fileName, index, count) => { };
        _unZipMultifile.onTrigger += () =>
        {
            _mainThreadSynContext.Post(obj =>
            {
                // Only the marker's existence matters, so it is written empty. It is written
                // before the scene load starts.
                File.WriteAllText(FlagFilePath, string.Empty);
                StartCoroutine(LoadSceneAsync());
            }, null);
        };
        _unZipMultifile.onError += (e) =>
        {
            _mainThreadSynContext.Post(obj =>
            {
                ShowMessage(MuInterface.Instance.UnZipErrorTipText());
                _unZipMultifile.Close();
            }, null);
        };
        _unZipMultifile.StartUnZip();
    }
    /// <summary>
    /// Rebuilds the title as tips plus the rounded percentage of ProgressValue. For example, 0.456
    /// gives "… 46%". Callers pass ProgressValue itself as value.
    /// </summary>
    private void SetProgressTitle(StringBuilder sb, string tips, float value)
    {
        sb.Clear();
        ProgressTitle = sb.Append(tips).Append(Mathf.Round(ProgressValue * 100)).Append("%").ToString();
    }
    /// <summary>
    /// Loads build index 1 with activation held back. Unity stops reporting progress at 0.9 until
    /// activation is allowed, so the first loop maps 0..0.9 onto a 0.1..0.82 bar. For example,
    /// progress 0.5 maps to 0.1 + 0.4 = 0.5.
    /// </summary>
    private IEnumerator LoadSceneAsync()
    {
        StringBuilder sb = new StringBuilder();
        ProgressTitle = "正在加载场景 0%";
        ProgressValue = 0.1f;
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(1);
        asyncLoad.allowSceneActivation = false;

        // 等待场景加载到90%
        while (asyncLoad.progress < 0.9f)
        {
            ProgressValue = 0.1f + asyncLoad.progress * 0.8f;
            SetProgressTitle(sb, "正在加载场景 ", ProgressValue);
            yield return null;
        }

        yield return null; // 确保进度显示更新

        // Activation is released only after one extra frame at the 90% mark, so that value is
        // drawn at least once.
        asyncLoad.allowSceneActivation = true;
        while (!asyncLoad.isDone)
        {
            // After activation the bar moves from 0.9 upward by one tenth of the reported
            // progress.
            ProgressValue = 0.9f + asyncLoad.progress * 0.1f;
            SetProgressTitle(sb, "正在加载场景 ", ProgressValue);
            yield return null;
        }
        ProgressValue = 1f;
        ProgressTitle = "加载完成";
        // The final 100% stays visible for one second. The launcher object is then destroyed,
        // which also closes the unzipper in OnDestroy.
        yield return new UnityEngine.WaitForSeconds(1f); // 强制显示100%

        // 5. 销毁自身
        Destroy(this.gameObject);
    }

    #endregion

    #region UI相关
    /// <summary>
    /// Records the bar's full size before any SetProgress call scales it. ProgressValue starts at
    /// -1, so Update keeps the bar hidden until then. Each call adds another click listener to the
    /// OK button.
    /// </summary>
    private void UIInit()
    {
        _progressValueSizeDelta = ProgressValueNode.sizeDelta;
        HideMessage();
        LauncherUIGo.SetActive(true);
        ProgressValue = -1;// 隐藏进度条
        MessageOKBtn.onClick.AddListener(OnMessageBtnClick);
        if (ProgressBgImage != null)
        {
            ProgressBgImage.gameObject.SetActive(true);
        }
        if (ProgressValueNode != null)
        {
            ProgressValueNode.gameObject.SetActive(true);
        }
    }

    //显示进度
    private void SetProgress(float value, string text = "")
    {

        //进度小于0机制不显示进度条
        if (value < 0)
        {
            // A negative value hides the whole progress group and leaves the bar width unchanged.
            if (ProgressGo != null)
            {
                ProgressGo.SetActive(false);
            }
            return;
        }
        // 进度大于0显示进度条
        if (ProgressGo != null)
        {
            ProgressGo.SetActive(true);
        }
        if (ProgressValueNode != null)
        {
            // Width is the fraction of the recorded full width and height is kept. For example,
            // 0.25 of a 400-unit bar gives 100.
            float width = value * _progressValueSizeDelta.x;
            float height = _progressValueSizeDelta.y;
            ProgressValueNode.SetSizeDelta(width, height);
        }
    }

    //显示提示框
    private void ShowMessage(string text)
    {
        if (MessageText != null)
        {
            MessageText.text = text;
        }
        if (MessageBoxGo != null)
        {
            MessageBoxGo.SetActive(true);
        }
    }
    //隐藏提示框
    private void HideMessage()
    {
        if (MessageBoxGo != null)
        {
            MessageBoxGo.SetActive(false);
        }
    }

    /// <summary>
    /// The message box only appears on failures, and its single button exits the application.
    /// </summary>
    private void OnMessageBtnClick()
    {
        HideMessage();
        Application.Quit();
    }

    #endregion
}
