// The program's start: it does the scenes' part in code (scene files are not part of the program)
// and hands over to the engine stand-in's player loop, which runs until Application.Quit() or until
// the process is stopped. Editor play mode: Application.isEditor is true and scene 1 loads directly.
// Player mode (argument "player"): scene 0, the launcher, fetches and unpacks the first-run files from
// the update server, then loads scene 1, whose resources run in hot-update mode.
using Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Start
{
    /// <summary>Scene 1's downloadConfig.serverUrl in player mode (a host UNITY_URL_MAP points at this machine).</summary>
    public const string UpdateServerUrl = "http://update.example/XY_2/res/pc/";

    static void Main(string[] args)
    {
        // Project settings: the URP renderer asset lists the effect renderer feature.
        UnityEngine.Rendering.Universal.UniversalRenderPipeline.asset.scriptableRendererData.rendererFeatures.Add(ScriptableObject.CreateInstance<EffectRenderFeature>());
        SceneManager.sceneLoaded += (scene, mode) =>
            Debug.Log("start: scene " + scene.buildIndex + " '" + scene.name + "' loaded" + (scene.buildIndex == 1 ? "; Main awake, resources in " + ResourceAsset.instance.mode + " mode" : ""));
        if (args.Length > 0 && args[0] == "player")
        {
            Debug.Log("start: player mode, loading scene 0");
            StartPlayer();
        }
        else
        {
            Application.isEditor = true;
            SceneManager.AddScene("Launch", () => { });
            SceneManager.AddScene("Main", () => BuildMainScene());
            Debug.Log("start: editor play mode, loading scene 1");
            SceneManager.LoadScene(1);
        }
        PlayerLoop.Run();
    }

    /// <summary>Player mode: the build scenes, the launcher (0) and Main in hot-update mode (1); scene 0 loads.</summary>
    public static void StartPlayer()
    {
        Application.isEditor = false;
        SceneManager.AddScene("Launch", BuildLaunchScene);
        SceneManager.AddScene("Main", () => BuildMainScene(UpdateServerUrl));
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Scene 0: the launcher canvas with IosStartGame and the UI objects its fields name (background,
    /// progress bar and text, message box with its OK button).
    /// </summary>
    public static void BuildLaunchScene()
    {
        GameObject go = UIObject("Launcher", null);
        go.SetActive(false);
        go.AddComponent<Canvas>();
        IosStartGame start = go.AddComponent<IosStartGame>();
        start.BgRawImage = UIObject("Background", go.transform).AddComponent<RawImage>();
        start.LauncherUIGo = UIObject("LauncherUI", go.transform);
        start.ProgressGo = UIObject("Progress", start.LauncherUIGo.transform);
        start.ProgressBgImage = UIObject("Background", start.ProgressGo.transform).AddComponent<Image>();
        start.ProgressValueNode = UIObject("Value", start.ProgressGo.transform).AddComponent<Image>().rectTransform;
        start.ProgressValueNode.sizeDelta = new Vector2(600, 16);
        start.ProgressText = UIObject("Text", start.ProgressGo.transform).AddComponent<Text>();
        start.MessageBoxGo = UIObject("MessageBox", start.LauncherUIGo.transform);
        start.MessageText = UIObject("Text", start.MessageBoxGo.transform).AddComponent<Text>();
        start.MessageOKBtn = UIObject("OK", start.MessageBoxGo.transform).AddComponent<Button>();
        go.SetActive(true);
    }

    static GameObject UIObject(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>
    /// Scene 1: the GameObject Main with its four back ends, set while it is inactive as the scene
    /// file would, then activated so that Awake sees them; and "(Android_Callback)", the receiver of
    /// the platform SDK's native results. A server URL puts the resources in hot-update mode.
    /// </summary>
    public static void BuildMainScene(string serverUrl = null)
    {
        GameObject go = new GameObject("Main");
        go.SetActive(false);
        global::Main main = go.AddComponent<global::Main>();
        ResourceAsset resource = ScriptableObject.CreateInstance<ResourceAsset>();
        if (serverUrl != null) resource.downloadConfig.serverUrl = serverUrl;
        main.resource = resource;
        main.lua = ScriptableObject.CreateInstance<LuaAsset>();
        main.net = ScriptableObject.CreateInstance<NetAsset>();
        main.audio = ScriptableObject.CreateInstance<AudioAsset>();
        main.uiRoot = new GameObject("UIRoot").transform;
        main.uiRoot.SetParent(go.transform, false);
        go.SetActive(true);
        new GameObject("(Android_Callback)").AddComponent<MUCallback>();
    }
}
