// Test helper: a fresh working folder (Assets, persistent data) and the program's scene 1 built as
// the start builds it, with frames stepped by hand.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading;
using Framework;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    readonly string m_StartDir = Directory.GetCurrentDirectory();
    public readonly string root;

    public Game(string mainLua = "started = (started or 0) + 1")
    {
        PlayerLoop.Reset();
        // One folder for the whole run, emptied for each test: the code caches its data paths.
        root = Path.Combine(Path.GetTempPath(), "program-tests", Environment.ProcessId.ToString()).Replace('\\', '/');
        if (Directory.Exists(root)) Directory.Delete(root, true);
        Directory.CreateDirectory(root);
        Directory.SetCurrentDirectory(root);
        Application.dataPath = root + "/Assets";
        Application.persistentDataPath = root + "/Persistent";
        Application.isEditor = true;
        if (mainLua != null) Write("Assets/Src/Lua/Main.lua", mainLua);
        // Package mode loads the bundle manifest from the streaming assets; none is listed yet.
        WriteBundle("Assets/StreamingAssets/Bundles/Bundles", ("assetbundlemanifest", ""));
    }

    public void Write(string path, string text) { Write(path, Encoding.UTF8.GetBytes(text)); }
    public void Write(string path, byte[] data)
    {
        string full = Path.Combine(root, path);
        Directory.CreateDirectory(Path.GetDirectoryName(full));
        File.WriteAllBytes(full, data);
    }

    /// <summary>A bundle in the stand-in's format: a zip, one entry per asset.</summary>
    public void WriteBundle(string path, params (string name, string content)[] assets)
    {
        MemoryStream m = new MemoryStream();
        using (ZipArchive zip = new ZipArchive(m, ZipArchiveMode.Create, true))
            foreach (var a in assets)
                using (StreamWriter w = new StreamWriter(zip.CreateEntry(a.name).Open())) w.Write(a.content);
        Write(path, m.ToArray());
    }

    /// <summary>
    /// An installed, unpacked data set for hot-update mode: version, bundle list, manifest and the
    /// bundles themselves under persistent data (as the Windows build keeps them).
    /// </summary>
    public void Install(params (string bundle, (string name, string content)[] assets)[] bundles)
    {
        ((MuInterfaceWin)MuInterface.Instance).InstallVersion = null;
        ((MuInterfaceWin)MuInterface.Instance).LocalVersion = null;
        Write("Assets/StreamingAssets/ewthdg.gkjh", "1.1.5.0");
        StringBuilder list = new StringBuilder("Bundles|0|0123456789abcdef0123456789abcdef|1|5");
        StringBuilder manifest = new StringBuilder();
        foreach (var b in bundles)
        {
            list.Append('\n').Append(b.bundle).Append("|0|0123456789abcdef0123456789abcdef|1|5");
            manifest.Append(b.bundle).Append('\n');
            WriteBundle("Persistent/Bundles/" + b.bundle, b.assets);
        }
        Write("Persistent/ksfagga.sljnfoa", list.ToString());
        WriteBundle("Persistent/Bundles/Bundles", ("assetbundlemanifest", manifest.ToString()));
    }

    /// <summary>Boots in hot-update mode over the installed data set and waits for Lua to start.</summary>
    public Main BootInstalled()
    {
        Main main = Boot(m => ((ResourceAsset)m.resource).downloadConfig.serverUrl = "http://127.0.0.1:1/");
        Assert.True(StepUntil(() => LuaManager.GetGlobal<int>("started") == 1));
        return main;
    }

    public Main Boot(Action<Main> configure = null)
    {
        Start.BuildMainScene();
        if (configure != null) configure(Main.instance);
        Step();
        return Main.instance;
    }

    public void Step(int frames = 1)
    {
        for (int i = 0; i < frames; i++) PlayerLoop.Step();
    }

    public bool StepUntil(Func<bool> done, double seconds = 5)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        while (!done())
        {
            if (DateTime.Now > end) return false;
            Thread.Sleep(5);
            PlayerLoop.Step();
        }
        return true;
    }

    public void Dispose()
    {
        if (Main.instance) Main.instance.lua.Dispose();
        ResourceAsset.Clear();
        PlayerLoop.Reset();
        Directory.SetCurrentDirectory(m_StartDir);
    }

    /// <summary>A GameObject with a component whose fields are set while it is inactive, as a scene would.</summary>
    public static T Place<T>(string name, Action<T> fields) where T : Component
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        T c = go.AddComponent<T>();
        fields(c);
        go.SetActive(true);
        return c;
    }
}
