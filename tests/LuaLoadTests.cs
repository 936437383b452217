/*
 * Checks how LuaManager finds and runs Lua files. With the source folder present, scripts under
 * Assets/Src/Lua can be required, reloaded, and read as bytes or text. With Game(null), a
 * Main.bytes under Assets/Res/Lua is what runs at boot.
 */
using System.IO;
using Framework;
using Xunit;

public class LuaLoadTests
{
    [Fact]
    public void RequireReloadGlobalsAndFilesThroughTheEditorLoader()
    {
        using (Game game = new Game())
        {
            game.Write("Assets/Src/Lua/ui/counter.lua", "count = (count or 0) + 1\nGame = { UI = { title = 'hello' } }");
            game.Boot();
            // The second plain Require does not run the file again, so count stays 1; passing true
            // forces a rerun.
            LuaManager.Require("ui/counter");
            LuaManager.Require("ui/counter");
            Assert.Equal(1, LuaManager.GetGlobal<int>("count"));
            LuaManager.Require("ui/counter", true);
            Assert.Equal(2, LuaManager.GetGlobal<int>("count"));
            // A colon separates the table path from the field, and a missing table on the path
            // gives null.
            Assert.Equal("hello", LuaManager.GetGlobal<string>("Game.UI:title"));
            Assert.Null(LuaManager.GetGlobal<string>("Game.Missing:title"));
            Assert.Equal(File.ReadAllBytes(game.root + "/Assets/Src/Lua/ui/counter.lua"), LuaManager.LoadFile("ui/counter.lua"));
            Assert.StartsWith("count =", LuaManager.LoadFileText("ui/counter", ".lua"));
            Assert.True(LuaManager.Exists("ui/counter.lua"));
            Assert.False(LuaManager.Exists("ui/none.lua"));
        }
    }

    [Fact]
    public void WithoutTheSourceFolderTheBytesLoaderServesRequire()
    {
        using (Game game = new Game(null))
        {
            game.Write("Assets/Res/Lua/Main.bytes", "started = 'from bytes'");
            game.Boot();
            Assert.Equal("from bytes", LuaManager.GetGlobal<string>("started"));
            // Exists finds Main by its .lua name although only the .bytes file was written.
            Assert.True(LuaManager.Exists("Main", ".lua"));
        }
    }
}
