// Stand-in for the Unity engine (a host program, not rebuilt): Application (paths, editor flag,
// platform, Quit, log and low-memory events), Time, Debug (to the console), PlayerPrefs (kept in a
// file under persistentDataPath) and the plain settings holders the code sets.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum LogType { Error, Assert, Warning, Log, Exception }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41, Unknown = 42 }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void LowMemoryCallback();

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;
        public static event LowMemoryCallback lowMemory;
        public static event Action quitting;

        static string s_DataPath;
        static string s_PersistentDataPath;
        static string s_StreamingAssetsPath;

        /// <summary>The editor flag; the program's start sets it for editor play mode.</summary>
        public static bool isEditor { get; set; }
        /// <summary>
        /// This is always true, even outside play mode, where Unity reports false in the editor.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// This reports a Linux platform whatever the host system is, where Unity reports the
        /// platform it actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return isEditor ? RuntimePlatform.LinuxEditor : RuntimePlatform.LinuxPlayer; } }
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static string companyName { get; set; } = "DefaultCompany";
        public static string productName { get; set; } = "Program";
        public static string version { get; set; } = "1.0";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        static string Slashes(string p) { return p.Replace('\\', '/'); }

        /// <summary>The project's Assets folder: the working directory's "Assets".</summary>
        public static string dataPath
        {
            get { return s_DataPath ?? Slashes(Path.Combine(Directory.GetCurrentDirectory(), "Assets")); }
            set { s_DataPath = value; }
        }
        public static string streamingAssetsPath
        {
            get { return s_StreamingAssetsPath ?? dataPath + "/StreamingAssets"; }
            set { s_StreamingAssetsPath = value; }
        }
        /// <summary>As Unity on Linux: ~/.config/unity3d/company/product, unless set.</summary>
        public static string persistentDataPath
        {
            get
            {
                return s_PersistentDataPath ?? Slashes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile),
                    ".config", "unity3d", companyName, productName));
            }
            set { s_PersistentDataPath = value; }
        }

        public static void Quit() { Quit(0); }
        /// <summary>
        /// exitCode is ignored and the process is not ended here: only the loop's quit flag is set,
        /// the prefs are saved and quitting is raised.
        /// </summary>
        public static void Quit(int exitCode)
        {
            PlayerLoop.s_Quit = true;
            PlayerPrefs.Save();
            if (quitting != null) quitting();
        }
        /// <summary>
        /// This only logs the address; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        /// <summary>What the device does when memory runs low: raises lowMemory.</summary>
        public static void RaiseLowMemory()
        {
            if (lowMemory != null) lowMemory();
        }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            if (logMessageReceived != null) logMessageReceived(condition, stackTrace, type);
            if (logMessageReceivedThreaded != null) logMessageReceivedThreaded(condition, stackTrace, type);
        }
    }

    public static class Time
    {
        static readonly Stopwatch s_Clock = Stopwatch.StartNew();
        static double s_LastFrame;
        internal static double Now { get { return s_Clock.Elapsed.TotalSeconds; } }

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedTime { get; internal set; }
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get; set; } = 1f;
        /// <summary>When above 0, every frame advances by exactly this much.</summary>
        public static float captureDeltaTime { get; set; }
        public static int frameCount { get; private set; }
        public static float realtimeSinceStartup { get { return (float)Now; } }

        internal static void BeginFrame()
        {
            double now = Now;
            float dt = frameCount == 0 ? 0f : captureDeltaTime > 0f ? captureDeltaTime : (float)Math.Min(now - s_LastFrame, maximumDeltaTime);
            s_LastFrame = now;
            frameCount++;
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            unscaledTime += dt;
            time += deltaTime;
        }
    }

    public static class Debug
    {
        public static bool developerConsoleVisible { get; set; }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            if (type == LogType.Log) Console.Out.WriteLine(text);
            else Console.Error.WriteLine((type == LogType.Warning ? "Warning: " : "Error: ") + text);
            // Listeners always get an empty stack trace here, where Unity passes the trace of the
            // log call.
            Application.RaiseLog(text, "", type);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
        public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed"); }
        public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
    }

    /// <summary>Unity keeps these in the registry or a plist; the stand-in keeps them in a file.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string s_File;

        static Dictionary<string, object> Values
        {
            get
            {
                string file = Application.persistentDataPath + "/PlayerPrefs.txt";
                if (s_Values != null && s_File == file) return s_Values;
                s_File = file;
                s_Values = new Dictionary<string, object>();
                if (File.Exists(file))
                {
                    foreach (string line in File.ReadAllLines(file))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string key = Uri.UnescapeDataString(p[1]), value = Uri.UnescapeDataString(p[2]);
                        if (p[0] == "i") s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
                        else if (p[0] == "f") s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture);
                        else s_Values[key] = value;
                    }
                }
                return s_Values;
            }
        }

        /// <summary>As in Unity, a set value reaches the file on Save (or on quit).</summary>
        static void Set(string key, object value)
        {
            Values[key] = value;
        }
        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0f) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
        public static void Save()
        {
            if (s_Values == null) return;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> kv in s_Values)
            {
                string type = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                lines.Add(type + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(s_File));
            File.WriteAllLines(s_File, lines);
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
        public static ColorSpace activeColorSpace { get; set; } = ColorSpace.Linear;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
    }

    public static class SystemInfo
    {
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static bool enabled { get; set; }
        public static long GetTotalReservedMemoryLong() { return GC.GetTotalMemory(false) + Environment.WorkingSet; }
        public static void BeginSample(string name) { }
        public static void BeginSample(string name, Object targetObject) { }
        public static void EndSample() { }
    }
}
