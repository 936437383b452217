/*
 * Boots Main through Game and checks startup, restart and engine callbacks. Lua sets started,
 * frames reach the update delegates, Restart swaps in a new Lua VM after a delay, and scene loads
 * and low memory are forwarded to Main's delegates.
 */
using System;
using Framework;
using UnityEngine;
using UnityEngine.SceneManagement;
using XLua;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartRunsMainLuaThenPumpsEveryFrame()
    {
        using (Game game = new Game())
        {
            float seen = -1;
            int late = 0;
            Main main = game.Boot(m =>
            {
                m.updateWithTime = (time, unscaled) => seen = time;
                m.lateUpdate = () => late++;
            });
            Assert.Equal(ResourceMode.Package, ResourceAsset.instance.mode);
            Assert.NotNull(AudioManager.instance.GetTransform());
            Assert.Equal(1, LuaManager.GetGlobal<int>("started"));
            game.Step(2);
            Assert.Equal(Time.time, seen);
            // Three LateUpdate calls after two steps means Boot itself ran one frame.
            Assert.Equal(3, late);
            Assert.False(main.restart);
        }
    }

    [Fact]
    public void RestartRunsAfterATenthOfASecondWithAFreshLuaVm()
    {
        using (Game game = new Game())
        {
            Main main = game.Boot();
            LuaEnv first = LuaManager.lua;
            first.DoString("marker = 1");
            main.Restart(null);
            // One frame is too soon for the restart. The new VM has lost marker, so GetGlobal
            // returns 0, while main Lua has set started again.
            game.Step();
            Assert.False(main.restart);
            Assert.True(game.StepUntil(() => main.restart));
            Assert.NotSame(first, LuaManager.lua);
            Assert.Equal(0, LuaManager.GetGlobal<int>("marker"));
            Assert.Equal(1, LuaManager.GetGlobal<int>("started"));
        }
    }

    [Fact]
    public void SceneLoadedLowMemoryAndFrameTimeReachMainsDelegates()
    {
        using (Game game = new Game())
        {
            string loaded = null;
            bool low = false;
            Main main = game.Boot(m =>
            {
                m.onSceneLoaded = name => loaded = name;
                m.onLowMemory = () => low = true;
            });
            // Launch and Town are registered as scene builders, and Main must remain alive after
            // Town loads.
            SceneManager.AddScene("Launch", () => { });
            SceneManager.AddScene("Town", () => new GameObject("Town"));
            SceneManager.LoadScene("Town");
            game.Step();
            Assert.Equal("Town", loaded);
            Assert.True(main, "Main survives a scene load");
            Assert.NotNull(GameObject.Find("Town"));
            Application.RaiseLowMemory();
            Assert.True(low);
        }
    }
}
