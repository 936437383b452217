// Stand-in for the Unity engine (a host program, not rebuilt): scenes. Scene files are not written;
// the program's start registers each build scene as code that builds its objects (AddScene), and
// loading one runs that code, as Unity does when it reads the scene file. A scene kept in a loaded
// asset bundle (entry "<name>.unity": a JSON array of root objects, each described as a prefab is)
// loads by its name too.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    internal class SceneData
    {
        public string name;
        public int buildIndex = -1;
        public bool isLoaded = true;
        public readonly List<GameObject> roots = new List<GameObject>();
    }

    public struct Scene
    {
        readonly SceneData m_Data;
        internal Scene(SceneData data) { m_Data = data; }
        public string name { get { return m_Data == null ? null : m_Data.name; } }
        public int buildIndex { get { return m_Data == null ? -1 : m_Data.buildIndex; } }
        public bool isLoaded { get { return m_Data != null && m_Data.isLoaded; } }
        public GameObject[] GetRootGameObjects() { return m_Data == null ? new GameObject[0] : m_Data.roots.ToArray(); }
        public override bool Equals(object other) { return other is Scene && ((Scene)other).m_Data == m_Data; }
        public override int GetHashCode() { return m_Data == null ? 0 : m_Data.GetHashCode(); }
        public static bool operator ==(Scene a, Scene b) { return a.m_Data == b.m_Data; }
        public static bool operator !=(Scene a, Scene b) { return a.m_Data != b.m_Data; }
    }

    public static class SceneManager
    {
        static readonly List<KeyValuePair<string, Action>> s_BuildScenes = new List<KeyValuePair<string, Action>>();
        static readonly List<SceneData> s_Loaded = new List<SceneData>();
        static readonly List<Func<bool>> s_Pending = new List<Func<bool>>();
        static SceneData s_Active;
        static SceneData s_DontDestroy;

        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;
        public static event UnityAction<Scene, Scene> activeSceneChanged;

        /// <summary>Registers a build scene (index = order of registration) and the code that builds it.</summary>
        public static void AddScene(string name, Action build)
        {
            s_BuildScenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static SceneData activeSceneRef
        {
            get
            {
                if (s_Active == null)
                {
                    s_Active = new SceneData { name = "Untitled" };
                    s_Loaded.Add(s_Active);
                }
                return s_Active;
            }
        }
        internal static SceneData dontDestroyOnLoadScene
        {
            get { return s_DontDestroy ?? (s_DontDestroy = new SceneData { name = "DontDestroyOnLoad" }); }
        }

        internal static IEnumerable<GameObject> AllRootObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (SceneData s in s_Loaded) all.AddRange(s.roots);
            if (s_DontDestroy != null) all.AddRange(s_DontDestroy.roots);
            return all;
        }

        internal static void Reset()
        {
            s_BuildScenes.Clear();
            s_Loaded.Clear();
            s_Pending.Clear();
            s_Active = null;
            s_DontDestroy = null;
        }

        /// <summary>
        /// This count is 0 until a scene is loaded or activeSceneRef is first read, while Unity
        /// always has at least one loaded scene.
        /// </summary>
        public static int sceneCount { get { return s_Loaded.Count; } }
        public static Scene GetSceneAt(int index) { return new Scene(s_Loaded[index]); }

        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { Queue(BuildIndex(sceneBuildIndex), mode, new AsyncOperation()); }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Queue(sceneName, mode, new AsyncOperation()); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            Queue(BuildIndex(sceneBuildIndex), mode, op);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation op = new AsyncOperation();
            Queue(sceneName, mode, op);
            return op;
        }

        static int BuildIndex(int index)
        {
            if (index < 0 || index >= s_BuildScenes.Count) Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings");
            return index;
        }
        /// <summary>A build scene by name, else one in a loaded bundle.</summary>
        static void Queue(string name, LoadSceneMode mode, AsyncOperation op)
        {
            int index = s_BuildScenes.FindIndex(s => s.Key == name || s.Key.EndsWith("/" + name));
            if (index >= 0)
            {
                Queue(index, mode, op);
                return;
            }
            string json = AssetBundle.FindScene(name);
            if (json == null)
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded");
                return;
            }
            Queue(name, -1, () =>
            {
                using (JsonDocument doc = JsonDocument.Parse(json))
                    foreach (JsonElement root in doc.RootElement.EnumerateArray())
                    {
                        GameObject go = Prefab.Build(root.GetRawText());
                        go.m_IsAsset = false;
                        go.MoveToScene(activeSceneRef);
                        go.ActivateTree();
                    }
            }, mode, op);
        }

        /// <summary>A load finishes in a later frame: progress reaches 0.9, then the scene activates when allowed.</summary>
        static void Queue(int index, LoadSceneMode mode, AsyncOperation op)
        {
            if (index < 0 || index >= s_BuildScenes.Count) return;
            Queue(s_BuildScenes[index].Key, index, s_BuildScenes[index].Value, mode, op);
        }

        static void Queue(string name, int buildIndex, Action build, LoadSceneMode mode, AsyncOperation op)
        {
            s_Pending.Add(() =>
            {
                op.m_Progress = 0.9f;
                if (!op.allowSceneActivation) return false;
                Activate(name, buildIndex, build, mode);
                op.SetDone();
                return true;
            });
        }

        internal static void ProcessLoads()
        {
            // Every pending load is tried on each call, so a later load can activate while an
            // earlier one still waits on allowSceneActivation; in Unity, later loads queue behind
            // a load held that way.
            foreach (Func<bool> load in s_Pending.ToArray())
                if (load()) s_Pending.Remove(load);
        }

        static void Activate(string name, int index, Action build, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (SceneData old in s_Loaded.ToArray())
                {
                    foreach (GameObject go in old.roots.ToArray()) go.DestroyNow();
                    old.isLoaded = false;
                    s_Loaded.Remove(old);
                    if (sceneUnloaded != null) sceneUnloaded(new Scene(old));
                }
            }
            SceneData scene = new SceneData { name = name, buildIndex = index };
            s_Loaded.Add(scene);
            SceneData previous = s_Active;
            // The active scene changes here without raising activeSceneChanged, which no code in
            // this stub ever raises; Unity raises it when a Single load changes the active scene.
            s_Active = scene;
            build();
            if (mode == LoadSceneMode.Additive && previous != null) s_Active = previous;
            if (sceneLoaded != null) sceneLoaded(new Scene(scene), mode);
        }
    }
}
