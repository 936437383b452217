/*
 * Drives the xLua state held by LuaManager from xUnit tests, checking that Lua can create and call
 * C# objects, statics, enums and delegates, both through generated wraps and by reflection. Each
 * test builds a Game and boots it before touching LuaManager.lua. It then runs a chunk and asserts
 * on the returned values or on the C# side effects. Numbers come back from Lua as Lua numbers, so
 * integers are compared as long and fractions as double, and tests that need the game loop poll it
 * with StepUntil.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Framework;
using UnityEngine;
using XLua;
using Xunit;

public class LuaBridgeTests
{
    /// <summary>
    /// Runs one chunk on the shared Lua state and returns all of its results in order; every test
    /// calls it only after Boot.
    /// </summary>
    static object[] Lua(string chunk) { return LuaManager.lua.DoString(chunk); }

    [Fact]
    public void LuaReachesClassesWithoutAWrapByReflection()
    {
        using (Game game = new Game())
        {
            Main main = game.Boot();
            // The loop makes the incremental collector run many small steps while C# objects keep
            // being pushed and compared, and each pass checks that going from go to its transform
            // and back still yields an object equal to go. The throwaway table only adds garbage.
            // Bounds takes plain tables with x, y and z fields where Vector3 values are expected,
            // and Restart(nil) asks Main to restart with no arguments.
            Lua(@"local go = CS.UnityEngine.GameObject('Box')
                  go.transform.position = CS.UnityEngine.Vector3(1, 2, 3)
                  box = go:AddComponent(typeof(CS.UnityEngine.BoxCollider))
                  version = CS.Framework.GameVersion('1.2.3')
                  CS.Main.instance:Restart(nil)
                  bounds = CS.UnityEngine.Bounds({x = 1, y = 2, z = 3}, {x = 1, y = 1, z = 1})
                  collectgarbage('incremental', 10, 100, 1)
                  for i = 1, 20000 do
                      assert((function() return go.transform.gameObject == go end)())
                      local junk = { tostring(i) }
                  end");
            Assert.Equal(new Vector3(1, 2, 3), GameObject.Find("Box").transform.position);
            Assert.NotNull(GameObject.Find("Box").GetComponent<BoxCollider>());
            // resourceVer of '1.2.3' is expected to be 3, the last part of the string.
            Assert.Equal(3, LuaManager.GetGlobal<GameVersion>("version").resourceVer);
            Assert.Equal(new Vector3(1, 2, 3), LuaManager.GetGlobal<Bounds>("bounds").center);
            // The restart does not happen at once, so the game is stepped until Main reports it.
            Assert.True(game.StepUntil(() => main.restart));
        }
    }

    [Fact]
    public void WrappedStaticsInstancesFieldsPropertiesAndOverloads()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // Sets static fields on a wrapped manager, round-trips a non-ASCII string through the
            // persistent file store and reads an instance property before and after writing it.
            // The System.Single calls check overload choice on a plain system type.
            object[] r = Lua(@"local file = CS.Framework.PersistantDataFile
                  file.SaveText('notes/a.txt', 'héllo')
                  local mgr = CS.Framework.HotUpdatePorcessMgr
                  mgr.useMobileData = true
                  mgr.totalDownloadCount = 4
                  local speed = CS.Framework.RoleAnimatorSpeed()
                  local before = speed.AnimatorSpeed
                  speed.AnimatorSpeed = 2.5
                  return file.LoadText('notes/a.txt'), file.Exists('notes/a.txt'), before, speed.AnimatorSpeed,
                      CS.System.Single.Parse('1.5'), CS.System.Single.IsNaN(0)");
            Assert.Equal("héllo", r[0]);
            Assert.Equal(true, r[1]);
            // A new RoleAnimatorSpeed starts at 1.
            Assert.Equal(1.0, Convert.ToDouble(r[2]));
            Assert.Equal(2.5, Convert.ToDouble(r[3]));
            Assert.Equal(1.5, Convert.ToDouble(r[4]));
            Assert.Equal(false, r[5]);
            Assert.True(HotUpdatePorcessMgr.useMobileData);
            Assert.Equal(4, HotUpdatePorcessMgr.totalDownloadCount);
        }
    }

    [Fact]
    public void LuaBuildsAHudTitleThroughItsWrap()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // T and B hold the title and blood enums. The title is built between BeginTitle and
            // EndTitle, and GetBloodType is read once before Clear and once after it.
            object[] r = Lua(@"local T, B = CS.Framework.HUDTilteType, CS.Framework.HUDBloodType
                  local title = CS.Framework.HUDTitleInfo()
                  title.m_tf = CS.UnityEngine.GameObject('Hero').transform
                  title:BeginTitle()
                  title:PushTitle('Hero', T.PlayerName, 0)
                  local line = title:PushCustomColorTitle('Guild', T.PlayerCorp, CS.UnityEngine.Color32(255, 0, 0, 255), 0)
                  title:PushBlood(B.Blood_Red, T.Blood, 50, 100)
                  title:EndTitle()
                  local blood = title:GetBloodType()
                  title:Clear()
                  return line, blood, title:GetBloodType(), title.m_tf.name");
            // The custom colour line is the second push, and the number it returns is 1.
            Assert.Equal(1L, Convert.ToInt64(r[0]));
            Assert.Equal(HUDBloodType.Blood_Red, r[1]);
            // After Clear the blood type is back to Blood_None.
            Assert.Equal(HUDBloodType.Blood_None, r[2]);
            Assert.Equal("Hero", r[3]);
        }
    }

    [Fact]
    public void EnumsReadAndCastFromNumbersAndNames()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // __CastFrom turns either a number or a member name into the enum value, so 2 and
            // 'LeftUp' are compared with the named members.
            object[] r = Lua(@"local D = CS.Framework.Direction8
                  return D.Left, D.__CastFrom(2) == D.Right, D.__CastFrom('LeftUp') == D.LeftUp,
                      CS.Framework.Direction8Utility.GetOppositeDirection(D.Up) == D.Down");
            Assert.Equal(Direction8.Left, r[0]);
            Assert.Equal(new object[] { true, true, true }, new[] { r[1], r[2], r[3] });
        }
    }

    [Fact]
    public void AWrongArgumentRaisesALuaErrorThatPcallCatches()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // The first call leaves out the required path argument, and the second passes a table
            // where a Direction8 is expected. pcall catches each error, so the chunk goes on and
            // returns.
            object[] r = Lua(@"local ok, err = pcall(function() CS.Framework.PersistantDataFile.LoadText() end)
                  local ok2, err2 = pcall(function() CS.Framework.Direction8Utility.GetOppositeDirection({}) end)
                  return ok, err, ok2, 1 + 1, err2");
            Assert.Equal(false, r[0]);
            Assert.Contains("invalid arguments to Framework.PersistantDataFile.LoadText!", (string)r[1]);
            Assert.Equal(false, r[2]);
            Assert.Contains("GetOppositeDirection", (string)r[4]);
            // 1 + 1 shows that the state still runs code after both errors, and it comes back as a
            // long.
            Assert.Equal(2L, r[3]);
        }
    }

    [Fact]
    public void LuaFunctionsBecomeCSharpDelegates()
    {
        using (Game game = new Game())
        {
            game.Boot();
            Lua(@"Panel = { OnEnter = function(self) self.entered = true end }
                  function Add(a, b) return a + b end");
            // The dotted name reaches a function inside a table. The delegate passes the Lua table
            // as self, so the entered flag set in Lua can be read back from C#.
            Action<LuaTable> enter = LuaManager.GetGlobal<Action<LuaTable>>("Panel.OnEnter");
            LuaTable panel = LuaManager.GetGlobal<LuaTable>("Panel");
            enter(panel);
            Assert.True(panel.Get<string, bool>("entered"));
            // Add becomes a typed Func, and its Lua sum is converted back to int.
            Assert.Equal(5, LuaManager.GetGlobal<Func<int, int, int>>("Add")(2, 3));
        }
    }

    [Fact]
    public void TcpRunsFromLuaWithLuaCallbacks()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // Port 0 lets the system pick a free loopback port, which is read back from
            // LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The receive callback folds id, flag and size into the single global got so the test
            // can poll one number. The connect callback sends only from inside the callback that
            // reports the connection result.
            Lua(@"local net = CS.Framework.NetManager.instance
                  net:SetOnReceiveAction(function(id, flag, ptr, size) got = id * 1000 + flag * 10 + size end)
                  net:Connect('127.0.0.1', " + port + @", function(ok)
                      connected = ok
                      net:Send(9, 'hi')
                  end)");
            // AcceptSocket blocks until the Lua-side Connect reaches the listener.
            Socket peer = listener.AcceptSocket();
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<bool>("connected")));
            byte[] frame = new byte[12];
            // Receive may return fewer bytes than asked, so it loops until all twelve bytes of the
            // frame are in.
            for (int n = 0; n < 12;) n += peer.Receive(frame, n, 12 - n, SocketFlags.None);
            // The frame ends with the two bytes of 'hi' passed to Send(9, 'hi').
            Assert.Equal(new byte[] { 0, 0, 0, 2, 0, 0, 0, 9, 0, 0, (byte)'h', (byte)'i' }, frame);
            peer.Send(new byte[] { 0, 0, 0, 1, 0, 0, 0, 4, 0, 3, 7 });
            // The reply reaches the Lua callback only on a later game step, so the test steps
            // until got holds the expected combined value.
            Assert.True(game.StepUntil(() => LuaManager.GetGlobal<int>("got") == 4031));
            peer.Close();
            listener.Stop();
        }
    }
}
