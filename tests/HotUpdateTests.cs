/*
 * Starts the player as a fresh process would, against a local update server whose URL replaces the
 * fixed update host. The tests cover the first-run unpacking of zip parts, the version check and
 * download with the launcher's messages, the version, list and bundle files written under
 * persistent data, a stalled on-demand download resumed with a byte range, zip patching, and a zip
 * entry that must not unpack. Player.Start clears the previous run's Lua, resources, player loop
 * and cached versions so that one folder can be started again. Player.StepUntil wraps the
 * launcher's message callback so that each message is recorded with the progress text and bar
 * width shown after it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Framework;
using Servers;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HotUpdateTests
{
    /// <summary>
    /// The stand-in update server over its data set, UNITY_URL_MAP pointing the fixed update host at
    /// it, and the program started in player mode (scene 0) as a fresh process would start it.
    /// </summary>
    sealed class Player : IDisposable
    {
        /// <summary>
        /// The previous map value is kept so that Dispose can put it back.
        /// </summary>
        readonly string m_Map = Environment.GetEnvironmentVariable("UNITY_URL_MAP");
        /// <summary>
        /// Passing null writes no Main.lua, so the Lua that runs has to come from the served or
        /// unpacked bundles.
        /// </summary>
        public readonly Game game = new Game(null);
        public readonly UpdateService server = new UpdateService(0);
        /// <summary>Each hot-update message with the launcher's progress text and bar width after it.</summary>
        public readonly List<string> messages = new List<string>();
        /// <summary>
        /// The wrapper installed last; comparing against it keeps the wrapper from being wrapped a
        /// second time.
        /// </summary>
        Action<HotUpdateManager.Message> m_Listener;

        public Player() { Environment.SetEnvironmentVariable("UNITY_URL_MAP", "http://update.example/=" + server.Url); }

        /// <summary>
        /// Disposing Lua, clearing resources and the loop, and nulling the cached versions makes
        /// the next start read everything from disk again.
        /// </summary>
        public void Start()
        {
            if (Main.instance) Main.instance.lua.Dispose();
            ResourceAsset.Clear();
            PlayerLoop.Reset();
            ((MuInterfaceWin)MuInterface.Instance).InstallVersion = null;
            ((MuInterfaceWin)MuInterface.Instance).LocalVersion = null;
            // The global:: prefix is needed because this method's name hides the Start class.
            global::Start.StartPlayer();
        }

        /// <summary>A file of the resource server, under XY_2/res/pc/Windows/.</summary>
        public string Served(string path) { return Path.Combine(server.Root, "XY_2/res/pc/Windows", path); }
        public string Persistent(string path) { return Path.Combine(game.root, "Persistent", path); }

        /// <summary>The Lua global `launched` (set when the launcher is done without an update).</summary>
        public int Launched() { return Main.instance ? LuaManager.GetGlobal<int>("launched") : 0; }

        /// <summary>Steps frames, listening to the launcher's messages, until done.</summary>
        public bool StepUntil(Func<bool> done)
        {
            return game.StepUntil(() =>
            {
                // The launcher may set a new onMessage on each start, so any handler that is not
                // the current wrapper gets wrapped again.
                Action<HotUpdateManager.Message> ui = HotUpdatePorcessMgr.onMessage;
                if (ui != null && ui != m_Listener)
                    HotUpdatePorcessMgr.onMessage = m_Listener = m =>
                    {
                        LauncherUI l = LauncherUI.instance;
                        // The original handler runs first, so the text and width read afterwards
                        // are the ones it has just set, for example "NoUpdateRequired No update
                        // required 600".
                        ui(m);
                        if (l) messages.Add(m + " " + l.TextProgress.text + " " + l.rectProgress.sizeDelta.x);
                    };
                return done();
            }, 30);
        }

        public void Dispose()
        {
            game.Dispose();
            server.Dispose();
            Environment.SetEnvironmentVariable("UNITY_URL_MAP", m_Map);
        }
    }

    /// <summary>
    /// The fixed seed gives the same bytes on every run, and their Base64 form still zips to
    /// thousands of bytes, more than the server sends before it stalls.
    /// </summary>
    static byte[] Noise(int length)
    {
        byte[] b = new byte[length];
        new System.Random(1).NextBytes(b);
        return b;
    }

    /// <summary>
    /// The archive is opened with leaveOpen and disposed before ToArray, because disposal writes
    /// the zip's central directory while the stream stays readable.
    /// </summary>
    static byte[] Zip(params (string name, byte[] data)[] entries)
    {
        MemoryStream m = new MemoryStream();
        using (ZipArchive zip = new ZipArchive(m, ZipArchiveMode.Create, true))
            foreach (var e in entries)
                using (Stream s = zip.CreateEntry(e.name).Open()) s.Write(e.data, 0, e.data.Length);
        return m.ToArray();
    }

    [Fact]
    public void ThePlayerStartUnpacksTheFirstRunFilesOnceAndRunsMainFromTheLuaBundle()
    {
        using (Player p = new Player())
        {
            // With this versions file the launcher reports that no update is required, and the Lua
            // of version 5 runs.
            File.WriteAllText(p.server.Root + "/XY_2/Windows/ServerVersions.txt", "-1:1.1.5.0");
            p.Start();
            Assert.True(p.StepUntil(() => p.Launched() == 5));
            Assert.Equal("Main", SceneManager.GetSceneAt(0).name);
            // A marker named after the version is left under persistent data once the first-run
            // parts are unpacked.
            Assert.True(File.Exists(p.Persistent("1.1.6.0UnZip")));
            Assert.Equal(File.ReadAllText(p.Served("zip/ksfagga.sljnfoa")), File.ReadAllText(p.Persistent("ksfagga.sljnfoa")));
            Assert.Contains("XY_2/res/pc/Windows/zip/sfasfa1.gohglg", p.server.Requests);
            // A start that needs no update shows only this one message, with the bar at its full
            // 600 width.
            Assert.Equal(new[] { "NoUpdateRequired No update required 600" }, p.messages);
            Assert.True(p.StepUntil(() => GameObject.Find("Launcher") == null), "the launcher goes once Main is up");

            // The second start finds the marker, so no zip part is requested again.
            p.server.Requests.Clear();
            p.Start();
            Assert.True(p.StepUntil(() => p.Launched() == 5));
            Assert.DoesNotContain(p.server.Requests, r => r.Contains("/zip/"));
        }
    }

    [Fact]
    public void AnUpdateIsCheckedDownloadedAndWrittenThenTheRestartLoadsIt()
    {
        using (Player p = new Player())
        {
            p.Start();
            Assert.True(p.StepUntil(() => p.Launched() == 6));
            // The download total is the size in KB of the two changed files with two decimals, for
            // example 2048 bytes gives "2.00KB".
            long size = new FileInfo(p.Served("6/Bundles/Bundles")).Length + new FileInfo(p.Served("6/Bundles/lua.u3d")).Length;
            string total = (size / 1024f).ToString("0.00") + "KB";
            // The bar is 0 while checking and at the first 0.00KB data message, and reaches 600
            // only at the last data message, which is followed by three fixed messages.
            Assert.Equal("DownloadStart Checking version 0", p.messages[0]);
            Assert.StartsWith("DownloadData Downloading 0.00KB/" + total + ", ", p.messages[1]);
            Assert.EndsWith(" 0", p.messages[1]);
            Assert.Matches("^DownloadData Downloading " + total + "/" + total + ", .* 600$", p.messages[p.messages.Count - 4]);
            Assert.Equal(new[] { "DownloadFinish Download finished 600", "Finish Update finished 600", "NoUpdateRequired No update required 600" },
                p.messages.Skip(p.messages.Count - 3));
            // The new version, list and bundles are written with a .v6 suffix next to the
            // installed files.
            Assert.Equal("1.1.6.0", File.ReadAllText(p.Persistent("ewthdg.gkjh")));
            Assert.Equal(File.ReadAllText(p.Served("6/bundles.txt")), File.ReadAllText(p.Persistent("ksfagga.sljnfoa.v6")));
            Assert.Equal(File.ReadAllBytes(p.Served("6/Bundles/lua.u3d")), File.ReadAllBytes(p.Persistent("Bundles/lua.u3d.v6")));

            // A new start reads the written version and list: nothing to fetch.
            p.server.Requests.Clear();
            p.Start();
            Assert.True(p.StepUntil(() => p.Launched() == 6));
            Assert.DoesNotContain(p.server.Requests, r => r.Contains("/Bundles/"));

            // A list that cannot be read is logged, and the start still goes on to Lua.
            File.Delete(p.Persistent("ksfagga.sljnfoa.v6"));
            // With the .v6 list gone, Lua still runs (launched is not 0); the test does not fix
            // which version.
            p.Start();
            Assert.True(p.StepUntil(() => p.Launched() != 0));

            // A server that fails: the launcher says so and offers to quit.
            File.Delete(p.server.Root + "/XY_2/Windows/ServerVersions.txt");
            p.Start();
            Assert.True(p.StepUntil(() => LauncherUI.instance && LauncherUI.instance.MessageBox.activeSelf));
            Assert.Equal(new[] { "Version check failed", "Quit" }, new[] { LauncherUI.instance.TextMessage.text, LauncherUI.instance.TextOK.text });
            // The failed check stops the start before Lua sets launched.
            Assert.Equal(0, p.Launched());

            // Without the launcher, the chain still runs from the resources' frame update.
            LuaManager.lua.DoString("CS.LauncherUI.Close(); CS.Framework.ResourceManager.HotUpdate(function(m) last = m end)");
            Assert.True(p.StepUntil(() => LuaManager.GetGlobal<HotUpdateManager.Message>("last") == HotUpdateManager.Message.CheckVersionFailed));
        }
    }

    [Fact]
    public void AnOnDemandBundleComesFromTheLocalVersionAndASlowServerIsLeftAndResumedWithARange()
    {
        // The previous frame time is kept so that the finally block can restore it.
        float captured = Time.captureDeltaTime;
        using (Player p = new Player())
        {
            try
            {
                // Installed at 5, updated to 6; the on-demand bundle maps/town.u3d (package 3) was not fetched.
                Game game = p.game;
                // BootInstalled waits for started to be 1, which this Main.lua sets.
                game.Write("Assets/Src/Lua/Main.lua", "started = 1");
                game.Install(("ui/panel.u3d", new[] { ("panel.txt", "p") }));
                string installed = File.ReadAllText(p.Persistent("ksfagga.sljnfoa"));
                byte[] town = Zip(("town.txt", Encoding.ASCII.GetBytes(Convert.ToBase64String(Noise(3000)))));
                Directory.CreateDirectory(p.Served("6/Bundles/maps"));
                File.WriteAllBytes(p.Served("6/Bundles/maps/town.u3d"), town);
                // The version file, the .v6 list and the .v6 manifest mark the install as already
                // updated to 6, and only town.u3d is missing.
                game.Write("Persistent/ewthdg.gkjh", "1.1.6.0");
                game.Write("Assets/StreamingAssets/ksfagga.sljnfoa", installed);
                game.Write("Persistent/ksfagga.sljnfoa.v6", installed + "\nmaps/town.u3d|3|00000000000000000000000000000306|" + town.Length + "|6");
                game.WriteBundle("Persistent/Bundles/Bundles.v6", ("assetbundlemanifest", "ui/panel.u3d\nmaps/town.u3d"));
                MuInterface.Instance.ResUrl = "http://update.example/XY_2/res/pc/";
                // The first 100 bytes are already on disk, so the first request asks for bytes
                // from 100 on.
                game.Write("Persistent/Bundles/maps/town.u3d.v6", town.Take(100).ToArray());  // cut off when the game last closed
                game.BootInstalled();

                // The range checked below shows that the first response gives at most 1000 bytes,
                // so the second request starts between 101 and 1100.
                p.server.stallAfter = 1000;
                int received = 0;
                BaseRequest bundle = ResourceManager.LoadBundleAsync("Maps/Town");
                // received sums the byte counts reported by the download of town.u3d's list entry.
                BundlesFile.Download(HotUpdatePorcessMgr.localBundles.GetInfo("maps/town.u3d")).AddDownloadDataCallback((r, n) => received += n);
                Assert.True(game.StepUntil(() => received > 0));
                // Six seconds with under 1 KB more: the request is left and made again from there.
                Time.captureDeltaTime = 1;
                Assert.True(game.StepUntil(() => bundle.isDone, 20));
                Assert.Equal(2, p.server.Requests.Count);
                Assert.Equal("XY_2/res/pc/Windows/6/Bundles/maps/town.u3d bytes=100-", p.server.Requests[0]);
                Assert.StartsWith("XY_2/res/pc/Windows/6/Bundles/maps/town.u3d bytes=", p.server.Requests[1]);
                // Split on '=' and '-': "…bytes=612-" gives ["…bytes", "612", ""], and index 1 is
                // the resume offset.
                int resumed = int.Parse(p.server.Requests[1].Split('=', '-')[1]);
                Assert.InRange(resumed, 101, 1100);
                // Across both requests exactly the bytes past the 100 on disk are counted, none of
                // them twice.
                Assert.Equal(town.Length - 100, received);
                Assert.Equal(town, File.ReadAllBytes(p.Persistent("Bundles/maps/town.u3d.v6")));
                Assert.NotNull(((AssetBundle)bundle.res).LoadAsset<TextAsset>("town"));
            }
            finally { Time.captureDeltaTime = captured; }
        }
    }

    [Fact]
    public void WithZipPatchingTheZipPartsAreFetchedAndUnpacked()
    {
        using (Player p = new Player())
        {
            // The patch brings the new Lua as the unpacked copy of lua.u3d; the manifest comes on its own.
            byte[] part = Zip(("Bundles/lua.u3d", File.ReadAllBytes(p.Served("6/Bundles/lua.u3d"))));
            File.WriteAllBytes(p.Served("6/Bundles/sfasfa1.gohglg"), part);
            Directory.CreateDirectory(p.Served("1.6"));
            // The lua.u3d line of the version-6 list is rewritten and the zip part is added to it,
            // and the assertions below show that lua.u3d is then not fetched on its own.
            File.WriteAllText(p.Served("1.6/Bundles.txt"), File.ReadAllText(p.Served("6/bundles.txt"))
                .Replace("lua.u3d|0|00000000000000000000000000000106|" + new FileInfo(p.Served("6/Bundles/lua.u3d")).Length + "|6", "lua.u3d|0|00000000000000000000000000000106|1|5")
                + "\nsfasfa1.gohglg|1|00000000000000000000000000000306|" + part.Length + "|6");
            // useZip is switched on once scene 1 has loaded; the finally block removes the handler
            // so that later tests start without it.
            UnityEngine.Events.UnityAction<Scene, LoadSceneMode> useZip = (scene, mode) => { if (scene.buildIndex == 1) ResourceAsset.instance.downloadConfig.useZip = true; };
            SceneManager.sceneLoaded += useZip;
            p.Start();
            try { Assert.True(p.StepUntil(() => p.Launched() == 6)); }
            finally { SceneManager.sceneLoaded -= useZip; }
            Assert.Contains("XY_2/res/pc/Windows/6/Bundles/sfasfa1.gohglg bytes=0-", p.server.Requests);
            Assert.DoesNotContain(p.server.Requests, r => r.Contains("6/Bundles/lua.u3d"));
            // The backreference requires a data message whose done and total sizes are equal and
            // nonzero, for example "1.23KB/1.23KB".
            Assert.Contains(p.messages, m => System.Text.RegularExpressions.Regex.IsMatch(m, @"^DownloadData Downloading ([1-9][\d.]*KB)/\1, "));
            Assert.Contains("ClearFile Unpacking 1/1 600", p.messages);
            Assert.Equal(File.ReadAllBytes(p.Served("6/Bundles/lua.u3d")), File.ReadAllBytes(p.Persistent("Bundles/lua.u3d")));
            Assert.Equal(File.ReadAllText(p.Served("1.6/Bundles.txt")), File.ReadAllText(p.Persistent("ksfagga.sljnfoa.v6")));
        }
    }

    [Fact]
    public void AZipPartThatFailsToUnpackIsReportedAndTheStartStops()
    {
        using (Player p = new Player())
        {
            // The second first-run part holds an entry whose name leads out of its folder with
            // "../".
            File.WriteAllBytes(p.Served("zip/sfasfa2.gohglg"), Zip(("../escape.txt", new byte[] { 1 })));
            p.Start();
            // The ?. keeps the wait going while the message box text does not exist yet.
            Assert.True(p.StepUntil(() => GameObject.Find("Launcher/LauncherUI/MessageBox/Text")?.GetComponent<UnityEngine.UI.Text>().text
                == MuInterface.Instance.UnZipErrorTipText()));
            // The entry is not written outside persistent data, no unpack marker is left, and Main
            // has still not appeared five frames later.
            Assert.False(File.Exists(p.Persistent("../escape.txt")));
            Assert.False(File.Exists(p.Persistent("1.1.6.0UnZip")));
            p.game.Step(5);
            Assert.False(Main.instance);
        }
    }
}
