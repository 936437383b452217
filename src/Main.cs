/*
 * Acts as the persistent app entry object that owns the audio, resource, Lua and network services
 * and drives them each frame. Awake sets the static instance, hooks the low-memory and
 * scene-loaded events, fixes screen settings and wakes resources and Lua. Start asks resources to
 * initialize and continues in OnStart, which initializes audio and Lua, then loads the Lua bundle
 * and requires the Lua Main module. Restart stores restartArgs and repeats the Lua boot after a
 * short delay.
 */
using UnityEngine;
using Framework;
using System;
using UnityObject = UnityEngine.Object;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;

//-------------------------------------------------------------
public class Main : MonoCallback
{
    //版本
    private int coreVersion = 1;

    public static Main instance = null;
    public static UnityObject Major = null;            //主角
    public int CoreVersion { get { return coreVersion; } }

    //-----------------------------------------
    public Transform uiRoot = null;                      //UI根节点
    public AbstractAudio audio = null;         //音频
    public AbstractResource resource = null;    //资源管理
    public AbstractLua lua = null;              //Lua

    public AbstractNet net = null;                   //网络
    public Action onLowMemory = null;    //低内存处理
    public Action<string> onSceneLoaded = null;
    public Action<float, float> updateWithTime = null;

    public int serverConfigId = 0;          //服务器配置Id

    //-----------------------------------------
    //重启控制
    public bool restart = false;
    public VariantTable restartArgs = null;

    public string SdkSession = "";
    public string SdkToken = "";
    public string SdkResponseData = "";

    void Awake()
    {
        instance = this;
        LogManager.instance.HttpPostActionSteps(1);
        DontDestroyOnLoad(this);

        Application.lowMemory += OnLowMemory;
        SceneManager.sceneLoaded += OnSceneLoaded;
        InitScreen();

        LogManager.instance.HttpPostActionSteps(3);
        resource.Awake();
        lua.Awake();
    }

    /// <summary>
    /// 初始化画面
    /// </summary>
    void InitScreen()
    {
        // vSync is turned off because Unity ignores targetFrameRate while vSyncCount is nonzero.
        QualitySettings.vSyncCount = 0;
        Application.runInBackground = true;
        Application.targetFrameRate = 30;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }

    /// <summary>
    /// 初始化完成
    /// </summary>
    protected override void Start()
    {
        // Lua is started only inside this callback, after the resource layer reports that it is
        // ready.
        resource.Init(OnStart);		//OnStart回调
    }

    void OnStart()
    {
        restart = false;
        audio.Init();
        lua.Init();
        InitLua();
    }

    //重启
    public void Restart(VariantTable args)
    {
        restartArgs = args;
        // Invoke finds the method by name, so renaming DoRestart breaks restarting; the 0.1 s
        // delay runs it on a later frame.
        Invoke("DoRestart", 0.1f);
    }

    public void DoRestart()
    {
        // Unlike the first start, Lua is reinitialized here directly without waiting for a
        // resource callback.
        restart = true;
        resource.Restart(false);
        lua.Init();
        InitLua();
    }

    public void InitLua()
    {
        float time = Time.realtimeSinceStartup;
        lua.LoadBundle();
        lua.Require("Main", false);
        LogManager.instance.HttpPostActionSteps(4);
    }

    //-----------------------------------------
    protected override void Update()
    {
        CSLifeTimeController.Instance.Update();
        net.Update();
        resource.Update();
        lua.Update();
        if (updateWithTime != null)
        {
            // Subscribers receive scaled game time first and unscaled time second.
            updateWithTime(Time.time, Time.unscaledTime);
        }
        base.Update();
    }

    protected override void LateUpdate()
    {
        audio.LateUpdate();
        base.LateUpdate();
    }

    public static void TestNewFunc(bool flag) {
        UnityEngine.Rendering.Universal.UniversalRenderPipelineAsset asset = UnityEngine.Rendering.Universal.UniversalRenderPipeline.asset;
        asset.supportsCameraDepthTexture = flag;
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        if (onSceneLoaded != null)
        {
            onSceneLoaded(scene.name);
        }
    }

    void OnLowMemory()
    {
        if (onLowMemory != null)
        {
            onLowMemory();
        }
    }
}
