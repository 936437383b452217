// The program's start: it does the scenes' part in code (scene files are not part of the program)
// and hands over to the engine stand-in's player loop, which runs until Application.Quit() or until
// the process is stopped. Editor play mode: Application.isEditor is true and scene 1 loads directly.
using Framework;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Start
{
    static void Main(string[] args)
    {
        Application.isEditor = true;
        // Project settings: the URP renderer asset lists the effect renderer feature.
        UnityEngine.Rendering.Universal.UniversalRenderPipeline.asset.scriptableRendererData.rendererFeatures.Add(ScriptableObject.CreateInstance<EffectRenderFeature>());
        SceneManager.AddScene("Launch", () => { });
        SceneManager.AddScene("Main", BuildMainScene);
        SceneManager.sceneLoaded += (scene, mode) =>
            Debug.Log("start: scene " + scene.buildIndex + " '" + scene.name + "' loaded; Main awake, resources in " + ResourceAsset.instance.mode + " mode");
        Debug.Log("start: editor play mode, loading scene 1");
        SceneManager.LoadScene(1);
        PlayerLoop.Run();
    }

    /// <summary>
    /// Scene 1: the GameObject Main with its four back ends, set while it is inactive as the scene
    /// file would, then activated so that Awake sees them; and "(Android_Callback)", the receiver of
    /// the platform SDK's native results.
    /// </summary>
    public static void BuildMainScene()
    {
        GameObject go = new GameObject("Main");
        go.SetActive(false);
        global::Main main = go.AddComponent<global::Main>();
        main.resource = ScriptableObject.CreateInstance<ResourceAsset>();
        main.lua = ScriptableObject.CreateInstance<LuaAsset>();
        main.net = ScriptableObject.CreateInstance<NetAsset>();
        main.audio = ScriptableObject.CreateInstance<AudioAsset>();
        main.uiRoot = new GameObject("UIRoot").transform;
        main.uiRoot.SetParent(go.transform, false);
        go.SetActive(true);
        new GameObject("(Android_Callback)").AddComponent<MUCallback>();
    }
}
