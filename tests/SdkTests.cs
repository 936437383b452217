/*
 * Drives the game's SDK layer from Lua and checks its account, billing and native-callback
 * behaviour, against a local SdkService and a game booted through Game. The nested Sdk helper sets
 * UNITY_URL_MAP before booting. Its Ask runs one Lua call whose callback stores the JSON reply in
 * a global, then steps frames until that reply appears. Tests read errno and result fields, the
 * user the SDK keeps, and what the service recorded. They share process-wide state (environment
 * variables, the current folder, singletons), so each restores it in Dispose or finally, and the
 * assembly turns off parallel test runs.
 */
using System;
using System.IO;
using System.Text.Json;
using Framework;
using Servers;
using UnityEngine;
using Xunit;

public class SdkTests
{
    /// <summary>
    /// The stand-in account and billing service, with UNITY_URL_MAP pointing JAOSDKManager's fixed
    /// base URL at it, and the game booted.
    /// </summary>
    sealed class Sdk : IDisposable
    {
        /// <summary>
        /// Saved before the constructor overwrites it, so Dispose can put back the runner's value;
        /// restoring null removes the variable.
        /// </summary>
        readonly string m_Map = Environment.GetEnvironmentVariable("UNITY_URL_MAP");
        public readonly Game game = new Game();
        public readonly SdkService service = new SdkService(0);

        public Sdk()
        {
            // Set before game.Boot, so the booted game already sees the redirect.
            Environment.SetEnvironmentVariable("UNITY_URL_MAP", "https://sdk.channel-platform.example/=" + service.Url);
            game.Boot();
        }

        /// <summary>Runs a JAOSDKManager call from Lua (as `sdk`, its callback as `cb`) and waits for the answer.</summary>
        public JsonElement Ask(string call)
        {
            // reply is reset to nil first so a reply left from an earlier Ask cannot end the wait
            // at once; cb is local to this chunk, so only the call text passed in can reach it.
            LuaManager.lua.DoString("reply = nil; local cb = function(r) reply = r end; local sdk = CS.JAOSDKManager.Instance; " + call);
            // StepUntil pumps frames for up to five seconds; a timeout fails the assert instead of
            // hanging the run.
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<string>("reply") != null));
            return JsonDocument.Parse(LuaManager.GetGlobal<string>("reply")).RootElement;
        }

        /// <summary>
        /// Reads the saved user without waiting; DoString returns the Lua results as an array, and
        /// the first is the JSON text.
        /// </summary>
        public JsonElement User() { return JsonDocument.Parse((string)LuaManager.lua.DoString("return CS.JAOSDKManager.Instance:GetCurrentUserInfo()")[0]).RootElement; }

        public void Dispose()
        {
            // The game goes first, disposing Lua and resetting the player loop, then the service
            // stops, then the variable is restored.
            game.Dispose();
            service.Dispose();
            Environment.SetEnvironmentVariable("UNITY_URL_MAP", m_Map);
        }
    }

    /// <summary>
    /// Replies carry errno at the top and data under result. ToString on a JsonElement gives the
    /// raw text of numbers and the value of strings, so "0" matches either form.
    /// </summary>
    static int Errno(JsonElement r) { return r.GetProperty("errno").GetInt32(); }
    static string Result(JsonElement r, string key) { return r.GetProperty("result").GetProperty(key).ToString(); }

    [Fact]
    public void DesktopAccountFlowFromLua()
    {
        // Saved because the test points TMPDIR at the working folder; the finally block restores
        // it even when an assert fails.
        string tmp = Environment.GetEnvironmentVariable("TMPDIR");
        using (Sdk sdk = new Sdk())
        {
            try
            {
                // The installer leaves its file name in the temp folder; InitSDK sends its tag as adver_str.
                Environment.SetEnvironmentVariable("TMPDIR", sdk.game.root + "/");
                // The file holds "Game_v1.0.6_beta", while the saved version is "v1.0.6_beta", so
                // the text before the version is dropped; InitSDK also deletes the file.
                sdk.game.Write("InstallerInfo.txt", "Game_v1.0.6_beta");
                LuaManager.lua.DoString("CS.JAOSDKManager.Instance:InitSDK('10.1.2.3')");
                Assert.False(File.Exists(sdk.game.root + "/InstallerInfo.txt"));
                Assert.Equal("v1.0.6_beta", PlayerPrefs.GetString("InstallerVersion"));
                Assert.True(InstallerInfoManager.Instance.IsBeta);

                // Codes seen here: 0 for success, 1002 for registering an existing account, 1003
                // for a bad password, 1004 for a token no longer valid, and -1 from
                // AuthCurrentToken with no saved user.
                Assert.Equal(0, Errno(sdk.Ask("sdk:Activate(cb)")));
                Assert.Equal("0", Result(sdk.Ask("sdk:Register('amy', 'pw1', '', '', cb)"), "is_bind"));
                Assert.Equal(1002, Errno(sdk.Ask("sdk:Register('amy', 'pw2', '', '', cb)")));

                JsonElement wrong = sdk.Ask("sdk:Login('amy', 'bad', cb)");
                Assert.Equal(1003, Errno(wrong));
                Assert.Equal("wrong account or password", wrong.GetProperty("msg").GetString());
                // A failed login leaves the saved user empty.
                Assert.Equal("", sdk.User().GetProperty("uid").GetString());

                JsonElement login = sdk.Ask("sdk:Login('amy', 'pw1', cb)");
                string uid = Result(login, "uid"), token = Result(login, "token");
                Assert.Equal("amy", sdk.User().GetProperty("account").GetString());
                Assert.Equal(token, sdk.User().GetProperty("token").GetString());
                Assert.Equal(0, Errno(sdk.Ask("sdk:AuthCurrentToken(cb)")));

                // A refresh is an auto login: the new token replaces the saved one and the old one is void.
                string refreshed = Result(sdk.Ask("sdk:RefreshCurrentToken(cb)"), "token");
                Assert.NotEqual(token, refreshed);
                Assert.Equal(refreshed, sdk.User().GetProperty("token").GetString());
                // After the refresh the first token is rejected with 1004, while the refreshed one
                // still logs in.
                Assert.Equal(1004, Errno(sdk.Ask($"sdk:AuthToken('{uid}', '{token}', cb)")));
                Assert.Equal("amy", Result(sdk.Ask($"sdk:AutoLogin('{uid}', '{refreshed}', cb)"), "account"));
                // AutoLogin saved a new token, so later signed calls must read it again.
                token = sdk.User().GetProperty("token").GetString();

                Assert.Equal("1", Result(sdk.Ask($"sdk:BindIdCard('{uid}', '{token}', '110101199003070011', 'Amy Li', cb)"), "is_bind"));
                // After the ID card is bound, a fresh login reports is_bind "1"; the token is
                // reread because that login replaced it.
                Assert.Equal("1", Result(sdk.Ask("sdk:Login('amy', 'pw1', cb)"), "is_bind"));
                token = sdk.User().GetProperty("token").GetString();

                Assert.Equal(0, Errno(sdk.Ask($"sdk:ReportGameData('{uid}', '{token}', 's1', 'Server 1', 'Hero', 'r42', 30, 'levelUp', cb)")));
                // Reports[0] is the first report the service received. Expected values follow the
                // Lua arguments, plus the IP given to InitSDK and the installer tag sent as
                // adver_str.
                var report = sdk.service.Reports[0];
                Assert.Equal(new[] { "s1", "Server 1", "Hero", "r42", "30", "levelUp", "10.1.2.3", "v1.0.6_beta", "YOUR_GAME_ID" },
                    new[] { report["sid"], report["sname"], report["rname"], report["rid"], report["level"], report["data_type"], report["ip"], report["adver_str"], report["gameid"] });
                // The sign is only checked to be 32 lowercase hex digits, not recomputed.
                Assert.Matches("^[0-9a-f]{32}$", report["sign"]);

                Assert.Equal(0, Errno(sdk.Ask("sdk:SendMobileCode('13800000000', cb)")));
                // CodeSentTo reads back the code the service issued to that number, so the login
                // can be completed in the test.
                Assert.Equal("1", Result(sdk.Ask($"sdk:MobileLogin('13800000000', '{sdk.service.CodeSentTo("13800000000")}', cb)"), "isreg"));
                Assert.Equal("13800000000", sdk.User().GetProperty("account").GetString());

                LuaManager.lua.DoString("CS.JAOSDKManager.Instance:ClearUserInfo()");
                Assert.Equal("", sdk.User().GetProperty("token").GetString());
                // After ClearUserInfo there is no token to send, and AuthCurrentToken answers -1.
                Assert.Equal(-1, Errno(sdk.Ask("sdk:AuthCurrentToken(cb)")));
            }
            finally { Environment.SetEnvironmentVariable("TMPDIR", tmp); }
        }
    }

    [Fact]
    public void PayOrderIsSentAndAnswersUnpaid()
    {
        using (Sdk sdk = new Sdk())
        {
            sdk.Ask("sdk:Register('bob', 'pw', '', '', cb)");
            JsonElement login = sdk.Ask("sdk:Login('bob', 'pw', cb)");
            string uid = Result(login, "uid"), token = Result(login, "token");
            JsonElement pay = sdk.Ask($"sdk:Pay('{uid}', '{token}', 's1', 'r42', 'Server 1', 'Hero', 'gem60', '60 gems', '6.00', '6.00', '60', 'G-7', 'x', 'http://game.example/cb', 'pc', cb)");
            Assert.Equal(0, Errno(pay));
            // A new order answers paid "0" and echoes the game's order id "G-7".
            Assert.Equal("0", Result(pay, "paid"));
            Assert.Equal("G-7", Result(pay, "game_order_id"));
            var order = sdk.service.Orders[0];
            Assert.Equal(new[] { "gem60", "60 gems", "6.00", "60", "pc" }, new[] { order["product_id"], order["product_name"], order["money"], order["coins"], order["from"] });
            // A token the service never issued is refused with 1004.
            Assert.Equal(1004, Errno(sdk.Ask($"sdk:Pay('{uid}', 'stale', 's1', 'r42', 'Server 1', 'Hero', 'gem60', '60 gems', '6.00', '6.00', '60', 'G-8', 'x', '', 'pc', cb)")));
        }
    }

    [Fact]
    public void NativeResultsReachTheCallbackReceiver()
    {
        // A plain Game without the SDK service, since only native callbacks are sent.
        using (Game game = new Game())
        {
            Main main = game.Boot();
            // The finally block removes the listener bound from Lua, because MuInterface.Instance
            // outlives this test.
            try
            {
                // Stubs Event and EventManager so Dispatch records its event name and value in
                // globals instead of running game handlers.
                LuaManager.lua.DoString(@"Event = { CallBack_SendSession = 'session', Call_OnPayCall = 'pay' }
                    EventManager = { Dispatch = function(e, v) dispatched, value = e, v end }
                    CS.MuInterface.Instance:BindLoginSucListener(function(info) login = info end)");
                // Messages are checked right after each SendMessage with no frame stepping, so the
                // receiver handles them at once.
                GameObject receiver = GameObject.Find("(Android_Callback)");
                receiver.SendMessage("OnAndroidLoginSuc", "{\"userid\":\"u1\",\"name\":\"Amy\",\"token\":\"t1\",\"type\":\"guest\",\"channel\":102,\"ext\":null}");
                LoginInfo info = LuaManager.GetGlobal<LoginInfo>("login");
                // The numeric channel 102 is read back as the text "102"; the absent pid and the
                // null ext both stay null.
                Assert.Equal(new[] { "u1", "Amy", "t1", "guest", "102", null, null }, new[] { info.userid, info.name, info.token, info.loginType, info.channel, info.pid, info.ext });

                receiver.SendMessage("SendSession", "sess-9");
                Assert.Equal("sess-9", main.SdkSession);
                Assert.Equal("session", LuaManager.GetGlobal<string>("dispatched"));

                // A pay result waits for the Lua Main table; numeric text arrives as a number.
                receiver.SendMessage("OnPayCall", " 42 ");
                // The first pay result, sent while Main is undefined, dispatches nothing, so
                // dispatched still holds "session".
                Assert.Equal("session", LuaManager.GetGlobal<string>("dispatched"));
                LuaManager.lua.DoString("Main = Main or {}");
                receiver.SendMessage("OnPayCall", " 42 ");
                Assert.Equal("pay", LuaManager.GetGlobal<string>("dispatched"));
                // The padded text " 42 " still arrives as the number 42.
                Assert.Equal(42.0, LuaManager.GetGlobal<double>("value"));
            }
            finally { MuInterface.Instance.RemoveLoginSucListener(); }
        }
    }

    [Fact]
    public void VersionConfigAndUpdateAddresses()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // As the launcher keeps Version.json and the addresses it builds from it.
            MuInterface mu = MuInterface.Instance;
            mu.VersionConfig = "{\"PlatformName\":\"Windows\",\"resUrl\":\"http://res.example/XY_2\",\"zipUrl\":\"zip\",\"IsShowProgressBar\":1}";
            mu.ResUrl = "http://res.example/XY_2/Windows/";
            object[] r = LuaManager.lua.DoString(@"local mu = CS.MuInterface.Instance
                return mu:GetVersionConfigValueByKey('resUrl'), mu:GetVersionConfigValueByKey('IsShowProgressBar'), mu:GetVersionConfigValueByKey('serverListUrl')");
            // Values come back as strings even when the JSON holds a number (1 gives "1"), and a
            // key that is not present gives null.
            Assert.Equal(new object[] { "http://res.example/XY_2", "1", null }, r);
            Assert.Equal(mu.VersionConfig, mu.GetVersionConfig());
            Assert.Equal("http://res.example/XY_2/Windows/", mu.GetResUpdateUrl());
            // The expected address shares the XY_2/Windows/ path with ResUrl but has a different
            // host and ends in Version.json.
            Assert.Equal("http://update.example/XY_2/Windows/Version.json", mu.GetHotUpdateConfigUrl());
            // Pins the data file names that Game.Install writes under StreamingAssets and
            // persistent data.
            Assert.Equal(new[] { "ewthdg.gkjh", "ksfagga.sljnfoa" }, new[] { ResourceAsset.VERSION_FILE, ResourceAsset.BUNDLES_FILE });
        }
    }
}
