/*
 * Tests the networking, file, settings, input, profiling and helper code the game shares, mostly
 * without Lua. Some tests run on their own. Others run inside a Game, which provides the root
 * folder for persistent data, a game loop stepped by StepUntil, and a booted Lua state where Lua
 * is used. The nested Package and Pref classes are minimal implementations, so the pool, the Lua
 * receiver and the PlayerPrefs value code can be driven directly. Waits on sockets or HTTP are
 * bounded by a deadline or by StepUntil.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using DebugTool;
using Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class NetDataTests
{
    static object[] Lua(string chunk) { return LuaManager.lua.DoString(chunk); }

    /// <summary>
    /// Bare INetPackage whose Reset clears id and bodyLength and leaves body alone.
    /// </summary>
    class Package : INetPackage
    {
        public int id { get; set; }
        public byte[] body { get; set; }
        public int bodyLength { get; set; }
        public void Reset() { id = 0; bodyLength = 0; }
    }

    /// <summary>
    /// Stores an int setting in PlayerPrefs under its key; DoGet passes the default through for a
    /// key that is not set.
    /// </summary>
    class PrefInt : PlayerPrefsValueT<int>
    {
        public PrefInt(string key, int _default) : base(key, _default) { }
        protected override int DoGet(int _default) { return PlayerPrefs.GetInt(key, _default); }
        protected override void DoSet() { PlayerPrefs.SetInt(key, value); }
    }

    class PrefString : PlayerPrefsValueT<string>
    {
        public PrefString(string key, string _default) : base(key, _default) { }
        protected override string DoGet(string _default) { return PlayerPrefs.GetString(key, _default); }
        protected override void DoSet() { PlayerPrefs.SetString(key, value); }
    }

    [Fact]
    public void UdpDatagramsGoOutAndRepliesAreDeliveredOnUpdate()
    {
        using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
        {
            // No Game is used here: UdpConnection is driven by hand, and replies only reach
            // onReceive when Update is called.
            UdpConnection udp = new UdpConnection();
            Assert.True(udp.Connect("127.0.0.1", ((IPEndPoint)peer.Client.LocalEndPoint).Port));
            udp.Send(new byte[] { 1, 2, 3 });
            IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
            Assert.Equal(new byte[] { 1, 2, 3 }, peer.Receive(ref from));

            System.Collections.Generic.List<string> got = new System.Collections.Generic.List<string>();
            udp.onReceive = data => got.Add(string.Join(",", data));
            peer.Send(new byte[] { 4 }, 1, from);
            peer.Send(new byte[] { 5, 6 }, 2, from);
            // Update is polled until both datagrams have arrived or five seconds have passed, and
            // the order they were sent in is kept.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (got.Count < 2 && DateTime.Now < end) udp.Update();
            Assert.Equal(new[] { "4", "5,6" }, got);

            // A datagram to a closed port (the peer gone for a while) leaves receiving on.
            int port = ((IPEndPoint)peer.Client.LocalEndPoint).Port;
            // Closing the peer leaves its port unbound, so datagram 7 goes to a closed port. The
            // short sleep gives any error from that send time to come back before the port is used
            // again.
            peer.Close();
            udp.Send(new byte[] { 7 });
            System.Threading.Thread.Sleep(200);
            // A new client bound to the same port sends 8, and it must still reach udp.
            using (UdpClient back = new UdpClient(new IPEndPoint(IPAddress.Loopback, port)))
            {
                back.Send(new byte[] { 8 }, 1, from);
                end = DateTime.Now.AddSeconds(5);
                while (got.Count < 3 && DateTime.Now < end) udp.Update();
            }
            Assert.Equal(new[] { "4", "5,6", "8" }, got);
            udp.Close();
        }
    }

    [Fact]
    public void HttpGetAndFormPostReachTheServer()
    {
        using (Game game = new Game())
        {
            // Listening on port 0 and stopping at once finds a free port for the HttpListener
            // prefix.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/";
            free.Stop();
            HttpListener server = new HttpListener();
            server.Prefixes.Add(url);
            server.Start();
            try
            {
                // Each call steps the game until the next request arrives. It records the method,
                // raw URL, content type and body separated by spaces, and closes the response so
                // the sender can finish.
                string Next()
                {
                    Task<HttpListenerContext> next = server.GetContextAsync();
                    Assert.True(game.StepUntil(() => next.IsCompleted));
                    HttpListenerRequest r = next.Result.Request;
                    string seen = r.HttpMethod + " " + r.RawUrl + " " + r.ContentType + " " + new StreamReader(r.InputStream).ReadToEnd();
                    next.Result.Response.Close();
                    return seen;
                }
                HttpManager.instance.HttpRequest(url + "log?step=4");
                // A GET has no content type and no body, hence the two spaces at the end.
                Assert.Equal("GET /log?step=4  ", Next());

                WWWForm form = new WWWForm();
                form.AddField("step", 4);
                form.AddField("name", "a b");
                HttpManager.instance.HttpPost(url + "post", form);
                // The form body keeps field order and encodes the space in "a b" as %20.
                Assert.Equal("POST /post application/x-www-form-urlencoded step=4&name=a%20b", Next());
            }
            finally { server.Close(); }
        }
    }

    [Fact]
    public void PoolsHandBackRecycledPacketsAndBuffersOfTheRightSize()
    {
        // maxCount 1 caps how many recycled packets the pool keeps.
        NetPackagePool<Package> pool = new NetPackagePool<Package> { maxCount = 1 };
        Package a = (Package)pool.Get();
        a.id = 9;
        a.body = new byte[] { 7, 8, 9 };
        a.bodyLength = 2;
        byte[] seen = null;
        // OnReceive gives the callback a pointer to the body with bodyLength as size, so only the
        // first two of the three bytes are copied; seq is 0 here.
        new LuaNetReceiver((id, seq, ptr, size) =>
        {
            seen = new byte[size];
            Marshal.Copy(ptr, seen, 0, size);
            Assert.Equal(9, id);
            Assert.Equal(0, seq);
        }).OnReceive(a);
        Assert.Equal(new byte[] { 7, 8 }, seen);
        // Recycle resets a, so its id reads 0. With the cap at one, the next Get returns a and the
        // Get after that returns a different package.
        pool.Recycle(a);
        pool.Recycle(new Package());
        Assert.Equal(0, a.id);
        Assert.Same(a, pool.Get());
        Assert.NotSame(a, pool.Get());

        // Sizes are rounded up to a power of two, so 5 gives 8, while 1024 and 1 already are
        // powers of two. With false, 100 stays 100 instead of growing, and 0 gives an empty array.
        Assert.Equal(8, BufferPool.Get(5).Length);
        Assert.Equal(1024, BufferPool.Get(1024).Length);
        Assert.Single(BufferPool.Get(1));
        Assert.Equal(100, BufferPool.Get(100, false).Length);
        Assert.Empty(BufferPool.Get(0));
        // A request for 60 gets a 64-byte buffer. Once it is recycled, a request for 33, which
        // also rounds to 64, gets that same buffer back. The next request for 64 gets a new one
        // because the pool is empty again.
        byte[] buffer = BufferPool.Get(60);
        BufferPool.Recycle(buffer);
        Assert.Same(buffer, BufferPool.Get(33));
        Assert.NotSame(buffer, BufferPool.Get(64));

        // Reverse swaps byte order for int and short, so 0x12345678 becomes 0x78563412 and 0xFF
        // moves to the top byte.
        Assert.Equal(0x78563412, BytesUtil.Reverse(0x12345678));
        Assert.Equal(unchecked((int)0xFF000000), BytesUtil.Reverse(0xFF));
        Assert.Equal((short)0x3412, BytesUtil.Reverse((short)0x1234));
        Assert.Equal((short)0x00FF, BytesUtil.Reverse(unchecked((short)0xFF00)));
    }

    [Fact]
    public void PersistentAndStreamingFilesSaveLoadAndReportMissingFiles()
    {
        using (Game game = new Game())
        {
            // Paths are relative to the persistent folder, here Persistent under the game root,
            // and a subfolder such as data exists after the save.
            PersistantDataFile.Save("data/a.bin", new byte[] { 1, 2, 3 });
            Assert.True(PersistantDataFile.Exists("data/a.bin"));
            Assert.Equal(3, PersistantDataFile.GetSize("data/a.bin"));
            Assert.Equal(new byte[] { 1, 2, 3 }, PersistantDataFile.Load("data/a.bin"));
            Assert.True(File.Exists(game.root + "/Persistent/data/a.bin"));
            PersistantDataFile.SaveText("t.txt", "héllo");
            // Five letters giving a size of 6 matches UTF-8, where é takes two bytes.
            Assert.Equal(6, PersistantDataFile.GetSize("t.txt"));
            Assert.Equal("héllo", PersistantDataFile.LoadText("t.txt"));
            PersistantDataFile.SaveText("abc.txt", "abc");
            // The digest of the three-byte file "abc" is compared with the standard MD5 hex form
            // of those bytes.
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", MD5Util.File(PersistantDataFile.PersisDir + "/abc.txt").ToString());

            // Missing files read as false, size 0 and null rather than throwing.
            Assert.False(PersistantDataFile.Exists("none.txt"));
            Assert.Equal(0, PersistantDataFile.GetSize("none.txt"));
            Assert.Null(PersistantDataFile.Load("none.txt"));
            Assert.Null(PersistantDataFile.LoadText("none.txt"));
            Assert.False(MD5Util.File(PersistantDataFile.dir + "none.txt").isValid);

            // bom.txt starts with the three-byte UTF-8 byte order mark. GetSize and Load count all
            // five bytes, while LoadText drops the mark and returns only "ok".
            game.Write("Assets/StreamingAssets/bom.txt", new byte[] { 0xEF, 0xBB, 0xBF, (byte)'o', (byte)'k' });
            game.Write("Assets/StreamingAssets/wide.txt", Encoding.Unicode.GetBytes("宽"));
            Assert.True(StreamingAssetsFile.Exists("bom.txt"));
            Assert.Equal(5, StreamingAssetsFile.GetSize("bom.txt"));
            Assert.Equal(5, StreamingAssetsFile.Load("bom.txt").Length);
            Assert.Equal("ok", StreamingAssetsFile.LoadText("bom.txt"));
            // LoadText takes an encoding, here UTF-16 to match how wide.txt was written.
            Assert.Equal("宽", StreamingAssetsFile.LoadText("wide.txt", Encoding.Unicode));
            Assert.False(StreamingAssetsFile.Exists("none.txt"));
            Assert.Null(StreamingAssetsFile.Load("none.txt"));
            Assert.Null(StreamingAssetsFile.LoadText("none.txt"));
        }
    }

    [Fact]
    public void FileExCopiesMovesAppendsAndOverwrites()
    {
        using (Game game = new Game())
        {
            string dir = game.root + "/files/";
            // SaveText appends to an existing file, so two saves give "ab", while SaveAllText
            // replaces the contents.
            FileEx.SaveText(dir + "log.txt", "a");
            FileEx.SaveText(dir + "log.txt", "b");
            Assert.Equal("ab", FileEx.LoadText(dir + "log.txt"));
            FileEx.SaveAllText(dir + "log.txt", "c");
            Assert.Equal("c", FileEx.ReadAllText(dir + "log.txt"));
            // Copy creates the missing copy folder. Move onto that existing file then replaces it
            // and removes the source.
            FileEx.Copy(dir + "log.txt", dir + "copy/log.txt");
            FileEx.Move(dir + "log.txt", dir + "copy/log.txt");
            Assert.False(File.Exists(dir + "log.txt"));
            Assert.Equal("c", FileEx.LoadText(dir + "copy/log.txt"));
            FileEx.Delete(dir + "copy/log.txt");
            // LoadText of a deleted file, or of a file in a missing folder, gives an empty string,
            // not null.
            Assert.Equal("", FileEx.LoadText(dir + "copy/log.txt"));
            Assert.Equal("", FileEx.LoadText(dir + "nowhere/log.txt"));
            // FileExists reports false for the missing file but the folder is there afterwards,
            // which the next assert checks.
            Assert.False(FileEx.FileExists(dir + "made/x.txt"));
            Assert.True(Directory.Exists(dir + "made"));
        }
    }

    [Fact]
    public void GameVersionsParseCompareSaveAndLoad()
    {
        GameVersion three = new GameVersion("1.1.5");
        GameVersion four = new GameVersion("1.1.5.3");
        // Saving pads a version to four parts.
        Assert.Equal("1.1.5.0", three.Save());
        Assert.Equal("1.1.5.3", four.Save());
        Assert.Equal("1.5", four.ToString());
        // Equality here ignores the fourth part, and CompareTo gives 0 for 9.1.5 against 1.1.5, so
        // neither the first nor the fourth part decides these results.
        Assert.True(three == four);
        Assert.Equal(three, four);
        // Parts compare as numbers, so 10 is above 9 and 1.1.99 is below 1.2.0.
        Assert.True(new GameVersion("1.1.10") > new GameVersion("1.1.9"));
        Assert.True(new GameVersion("1.1.99") < new GameVersion("1.2.0"));
        Assert.Equal(0, new GameVersion("9.1.5").CompareTo(three));
        Assert.Equal("1.1.5.3", new GameVersion(four.Save()).Save());
        four.Load("2.3");
        Assert.Equal("1.1.0.0", four.Save());
        four.Load("1.x.7");
        Assert.Equal("1.0.7.0", four.Save());
    }

    [Fact]
    public void AVariantTableCarriesTypedValuesAcrossARestart()
    {
        using (Game game = new Game())
        {
            Main main = game.Boot();
            // Each typed setter stores a value under a string key. The table goes to Restart and
            // is read back through CS.Main.instance.restartArgs once the restart is done.
            Lua(@"local args = CS.Framework.VariantTable()
                  args:SetInt('level', 7)
                  args:SetFloat('volume', 0.25)
                  args:SetString('server', 'east')
                  args:SetLong('uid', 12345678901)
                  CS.Main.instance:Restart(args)");
            Assert.True(game.StepUntil(() => main.restart));
            object[] r = Lua(@"local args = CS.Main.instance.restartArgs
                  return started, args:GetInt('level'), args:GetFloat('volume'), args:GetString('server'),
                      args:GetLong('uid'), args:GetInt('none', -1), args:Contains('server'), args:Contains('none')");
            // Lua integers come back as long and 0.25 as double. GetInt with a default returns -1
            // for a missing key, and started reads 1 after the restart.
            Assert.Equal(new object[] { 1L, 7L, 0.25, "east", 12345678901L, -1L, true, false }, r);
        }
    }

    [Fact]
    public void PlayerPrefsValuesKeepTypedValuesAndSaveOnceTheOuterBatchEnds()
    {
        using (Game game = new Game())
        {
            // Settings are written to PlayerPrefs.txt in the persistent data folder.
            string file = Application.persistentDataPath + "/PlayerPrefs.txt";
            PrefInt level = new PrefInt("level", 1);
            PrefString name = new PrefString("name", "none");
            Assert.Equal(1, level.value);
            // Updates nest: the file is not written when the inner EndUpdate runs, only when the
            // outer one closes the batch.
            PlayerPrefsValue.BeginUpdate();
            level.Set(3);
            PlayerPrefsValue.BeginUpdate();
            name.Set("hero");
            PlayerPrefsValue.EndUpdate();
            Assert.False(File.Exists(file));
            PlayerPrefsValue.EndUpdate();
            Assert.True(File.Exists(file));

            // A fresh start reads the prefs file again.
            string dir = Application.persistentDataPath;
            // Reading once at another folder and then switching back is what makes the new PrefInt
            // and PrefString below load from the file written above.
            Application.persistentDataPath = dir + "/elsewhere";
            PlayerPrefs.GetInt("level");
            Application.persistentDataPath = dir;
            Assert.Equal(3, new PrefInt("level", 1).value);
            Assert.Equal("hero", new PrefString("name", "none").value);
            // Outside a batch, setting the unchanged value 3 writes nothing even with the file
            // deleted; only the change to 4 writes it again.
            File.Delete(file);
            level.Set(3);
            Assert.False(File.Exists(file));
            level.Set(4);
            Assert.True(File.Exists(file));
        }
    }

    [Fact]
    public void InputFromLuaReadsAxesByPooledNameTouchesAndWhetherThePointerIsOverUi()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // An EventSystem and a canvas with one Image button give ClickUICheck something to
            // raycast against. The mouse at (220, 180) is expected over the button placed at (200,
            // 200), and (260, 180) off it.
            EventSystem events = new GameObject("EventSystem").AddComponent<EventSystem>();
            GameObject canvas = new GameObject("Canvas", typeof(RectTransform), typeof(GraphicRaycaster));
            GameObject button = new GameObject("Button", typeof(RectTransform), typeof(Image));
            button.transform.SetParent(canvas.transform);
            button.transform.position = new Vector3(200, 200, 0);
            Input.SetAxis("Horizontal", 0.75f);
            Input.touches = new[] { new Touch { fingerId = 4, position = new Vector2(10, 20) } };
            Input.mousePosition = new Vector3(220, 180, 0);
            Input.SetMouseButton(0, true);
            try
            {
                // Positions come back as double and the finger id as long. GetTouchPosition(4)
                // finds the touch set above, and the parentheses keep only the found flag for
                // finger 5, which has no touch.
                Assert.Equal(new object[] { 0.75, 220.0, 180.0, 4L, true, 10.0, 20.0, false },
                    Lua(@"local input = CS.Framework.InputEx
                          local x, y = input.GetMousePosition()
                          local found, tx, ty = input.GetTouchPosition(4)
                          return input.GetAxis(CS.Framework.StringPool.Add('Horizontal')), x, y,
                              input.GetTouchFingerID(0), found, tx, ty, (input.GetTouchPosition(5))"));
                // The first check passes with the button held, the event system on, and the
                // pointer over a graphic that takes raycasts; each later assert takes one of these
                // away and expects false.
                Func<bool> overUi = () => (bool)Lua("return CS.Framework.InputEx.ClickUICheck()")[0];
                Assert.True(overUi());
                Input.mousePosition = new Vector3(260, 180, 0);
                Assert.False(overUi());
                Input.mousePosition = new Vector3(220, 180, 0);
                button.GetComponent<Graphic>().raycastTarget = false;
                Assert.False(overUi());
                button.GetComponent<Graphic>().raycastTarget = true;
                events.enabled = false;
                Assert.False(overUi());
                events.enabled = true;
                Input.SetMouseButton(0, false);
                Assert.False(overUi());
            }
            finally
            {
                // Input is static, so the mouse button and touches are reset even when an assert
                // fails.
                Input.SetMouseButton(0, false);
                Input.touches = new Touch[0];
            }
        }
    }

    [Fact]
    public void ProfilerScopesNestAndAddTheirCallsToTheFunctionProfiler()
    {
        // Records are static and shared, so they are cleared before counting.
        FunctionProfiler.records.Clear();
        // Each of the two passes opens Load with category ui and Parse inside it. Records are
        // keyed by name, a bar and the category, which is empty for Parse.
        for (int i = 0; i < 2; i++)
            using (new ProfilerEx.Scope("Load", "ui"))
            using (new ProfilerEx.Scope("Parse"))
                System.Threading.Thread.Sleep(5);
        // With the function profiler off, a scope adds no record.
        ProfilerEx.enableFunctionProfiler = false;
        using (new ProfilerEx.Scope("Off")) { }
        ProfilerEx.enableFunctionProfiler = true;
        FunctionProfiler.Record load = FunctionProfiler.records["Load|ui"];
        FunctionProfiler.Record parse = FunctionProfiler.records["Parse|"];
        Assert.Equal(2, load.calls);
        Assert.Equal(2, parse.calls);
        // Two 5 ms sleeps put Parse at 10 ms or more, and Load, which encloses Parse, takes at
        // least as long.
        Assert.True(parse.milliseconds >= 10 && load.milliseconds >= parse.milliseconds);
        Assert.False(FunctionProfiler.records.ContainsKey("Off|"));
    }

    [Fact]
    public void LogListenersHearLogsUntilRemovedAndMemoryIsReportedInMegabytes()
    {
        string heard = null;
        Application.LogCallback listener = (text, stack, type) => heard = type + ":" + text;
        // The listener gets the text, stack and log type. After removal a plain Log no longer
        // reaches it, so heard keeps the error.
        LogManager.BindLogListener(listener);
        Debug.LogError("boom");
        Assert.Equal("Error:boom", heard);
        LogManager.RemoveLogListener(listener);
        Debug.Log("quiet");
        Assert.Equal("Error:boom", heard);
        // Used memory is at least 1 and at most the total, and GeFreeDiskMemory is expected to
        // equal their difference.
        Assert.InRange(LogManager.GetUseMemory(), 1, LogManager.GetTotalMemory());
        Assert.Equal(LogManager.GetTotalMemory() - LogManager.GetUseMemory(), LogManager.GeFreeDiskMemory());
    }

    [Fact]
    public void SharedBuildersListsAndSmallHelpers()
    {
        int serverCode;
        // From flags 8, 16 and 32 the converter reports code 32 and returns true. Flags 2 and 4
        // give false, and their names come back each followed by a tab.
        Assert.True(ServerTypeConverter.Convert2ServerType(8 + 16 + 32, out serverCode));
        Assert.Equal(32, serverCode);
        Assert.False(ServerTypeConverter.Convert2ServerType(2 + 4, out serverCode));
        Assert.Equal("空\t阻挡\t", ServerTypeConverter.GetServerCombineNames(2 + 4));
        Assert.Equal("", CSStringBuilder.ToString());

        Global.stringBuilder.Append("x");
        Assert.Equal("", Global.stringBuilder.ToString());
        Temp<int>.list.Add(1);
        Assert.Empty(Temp<int>.list);

        int exits = 0;
        // CallOnExit runs its action when disposed, and one built without an action does nothing
        // on dispose, so exits ends at 1.
        using (new CallOnExit(() => exits++)) { }
        using (new CallOnExit()) { }
        Assert.Equal(1, exits);

        Dropdown dropdown = new GameObject("Dropdown").AddComponent<Dropdown>();
        // AddOption appends, so the second option is at index 1.
        dropdown.AddOption("Low");
        dropdown.AddOption("High");
        Assert.Equal("High", dropdown.options[1].text);
        UnityEngine.Object.DestroyImmediate(dropdown.gameObject);
    }
}
