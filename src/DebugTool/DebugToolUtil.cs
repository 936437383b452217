using Framework;

namespace DebugTool
{
    public static class DebugToolUtil
    {
        /// <summary>Runs a Lua chunk in the game's Lua VM and returns what it returns.</summary>
        public static object[] LuaDoString(string chunk)
        {
            return LuaManager.lua.DoString(chunk);
        }
    }
}
