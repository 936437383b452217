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
}
