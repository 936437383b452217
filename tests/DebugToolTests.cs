/*
 * Drives the debug tool by clicking GUILayout buttons and stepping frames, then reads back the
 * labels and buttons laid out on the last frame. The first test hands a Lua table to a
 * DebugLuaPanel and checks that its OnEnter, Update, OnGUI and OnLeave functions run as the page
 * is opened, drawn and switched away from. The second test samples the Lua tables twice in the
 * profiler panel and checks the rows listed as grown.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;
using Xunit;

public class DebugToolTests
{
    /// <summary>
    /// Main.lua prefix for the second test, giving a global tableex.count that counts a table's
    /// keys with pairs.
    /// </summary>
    const string TableCount = "tableex = { count = function(t) local n = 0 for _ in pairs(t) do n = n + 1 end return n end }\n";

    /// <summary>
    /// The click is queued before the step so that the frame which runs handles it, and the list
    /// returned is what that same frame laid out.
    /// </summary>
    static List<string> ClickAndStep(Game game, string button)
    {
        GUILayout.Click(button);
        game.Step();
        return GUILayout.laidOut;
    }

    [Fact]
    public void TheLuaPanelCallsItsTableAsItIsEnteredUpdatedDrawnAndLeft()
    {
        using (Game game = new Game())
        {
            game.Boot();
            // Each frame now lasts 0.25 s, so the FPS label reads 1 / 0.25 = 4.0 once frames have
            // passed; the finally block restores 0 for the other tests.
            Time.captureDeltaTime = 0.25f;
            try
            {
                LuaManager.lua.DoString(@"log = {}
                      page = { frames = 0 }
                      function page.OnEnter(self) table.insert(log, 'enter') end
                      function page.Update(self) self.frames = self.frames + 1 end
                      function page.OnGUI(self) CS.UnityEngine.GUILayout.Label('frames ' .. self.frames) end
                      function page.OnLeave(self) table.insert(log, 'leave') end
                      local tool = CS.UnityEngine.GameObject('DebugTool'):AddComponent(typeof(CS.DebugTool.DebugTool))
                      local panel = CS.DebugTool.DebugLuaPanel()
                      panel.table = page
                      tool:AddPanel('Page', panel)");
                game.Step();
                // Before any panel is chosen, only the FPS label and one button per panel are
                // drawn; a chosen panel's first line lands at index 3.
                Assert.Equal(new[] { "Label: FPS: 0.0", "Button: Lua Profiler", "Button: Page" }, GUILayout.laidOut);
                Assert.Equal("Label: frames 0", ClickAndStep(game, "Page")[3]);
                // The page drew frames 0 on the click frame, and two more steps give frames 2, so
                // Update runs once per step.
                game.Step(2);
                Assert.Equal("Label: frames 2", GUILayout.laidOut[3]);
                Assert.Equal("Label: FPS: 4.0", GUILayout.laidOut[0]);
                // Switching to the profiler leaves the page, which completes the enter and leave
                // log.
                Assert.Equal("Label: <b>Lua Table Runtime Memory Information</b>", ClickAndStep(game, "Lua Profiler")[3]);
                Assert.Equal("enter leave", LuaManager.lua.DoString("return table.concat(log, ' ')")[0]);
            }
            finally { Time.captureDeltaTime = 0f; }
        }
    }

    [Fact]
    public void TheProfilerPanelListsTheLuaTablesThatGrew()
    {
        using (Game game = new Game(TableCount + "bag = { 1 }"))
        {
            game.Boot();
            new GameObject("DebugTool").AddComponent<DebugTool.DebugTool>();
            game.Step();
            Assert.Contains("Label: <b>Please take sample for Lua Tables first.</b>", ClickAndStep(game, "Lua Profiler"));
            ClickAndStep(game, "Take Sample for Lua Table");
            LuaManager.lua.DoString("for i = 2, 5 do bag[i] = i end");
            List<string> shown = ClickAndStep(game, "Take Sample for Lua Table");
            // Each grown table takes three labels after the Add header: path, count and growth, so
            // bag going from 1 to 5 entries shows 5 and 4.
            int row = shown.IndexOf("Label: <b>Add</b>") + 1;
            Assert.Equal(new[] { "Label: _G.bag", "Label: 5", "Label: 4" }, shown.GetRange(row, 3));
            // The globals table gained g_LastTables: one entry more.
            Assert.Equal(new[] { "Label: _G", "Label: 1" }, new[] { shown[row + 3], shown[row + 5] });
        }
    }
}
