/*
 * Exposes the static PersistantDataFile API to Lua as six static functions plus dir and PersisDir
 * as read-only static fields, and rejects construction. The stubs read plain Lua strings for file
 * names, pass text and bytes through Lua strings and push the results back. LoadText alone checks
 * argument types, to choose between its two overloads. Thrown C# exceptions, such as a failed
 * write, become Lua errors.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class FrameworkPersistantDataFileWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.PersistantDataFile);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // 7 is one more than the six static functions at -4, and 2 counts the getters at -2.
            Utils.BeginClassRegister(type, L, new lua_CSFunction(__CreateInstance), 7, 2, 0);
            Utils.RegisterFunc(L, -4, "Exists", new lua_CSFunction(_m_Exists_xlua_st_));
            Utils.RegisterFunc(L, -4, "GetSize", new lua_CSFunction(_m_GetSize_xlua_st_));
            Utils.RegisterFunc(L, -4, "Load", new lua_CSFunction(_m_Load_xlua_st_));
            Utils.RegisterFunc(L, -4, "LoadText", new lua_CSFunction(_m_LoadText_xlua_st_));
            Utils.RegisterFunc(L, -4, "Save", new lua_CSFunction(_m_Save_xlua_st_));
            Utils.RegisterFunc(L, -4, "SaveText", new lua_CSFunction(_m_SaveText_xlua_st_));
            // These are registered as static getters, so Lua reads PersistantDataFile.dir as a
            // field, not as a call.
            Utils.RegisterFunc(L, -2, "dir", new lua_CSFunction(_g_get_dir));
            Utils.RegisterFunc(L, -2, "PersisDir", new lua_CSFunction(_g_get_PersisDir));
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaAPI.luaL_error(L, "Framework.PersistantDataFile does not have a constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Exists_xlua_st_(IntPtr L)
        {
            try
            {
                // lua_tostring gives the name, which is taken relative to dir.
                string file = LuaAPI.lua_tostring(L, 1);
                bool exists = Framework.PersistantDataFile.Exists(file);
                LuaAPI.lua_pushboolean(L, exists);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_GetSize_xlua_st_(IntPtr L)
        {
            try
            {
                string file = LuaAPI.lua_tostring(L, 1);
                int size = Framework.PersistantDataFile.GetSize(file);
                // The size goes back as a Lua integer, 0 for a missing file.
                LuaAPI.xlua_pushinteger(L, size);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Load_xlua_st_(IntPtr L)
        {
            try
            {
                string file = LuaAPI.lua_tostring(L, 1);
                // A missing file gives null from Load.
                byte[] data = Framework.PersistantDataFile.Load(file);
                // The byte array is pushed as a Lua string, which can carry binary data.
                LuaAPI.lua_pushstring(L, data);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_LoadText_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int argCount = LuaAPI.lua_gettop(L);
                // A nil file name is allowed through this type test.
                bool fileIsString = LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING;

                // Two slots need an object assignable to System.Text.Encoding in slot 2.
                if (argCount == 2 && fileIsString && translator.Assignable<System.Text.Encoding>(L, 2))
                {
                    string file = LuaAPI.lua_tostring(L, 1);
                    var encoding = (System.Text.Encoding)translator.GetObject(L, 2, typeof(System.Text.Encoding));
                    string text = Framework.PersistantDataFile.LoadText(file, encoding);
                    LuaAPI.lua_pushstring(L, text);
                    return 1;
                }
                if (argCount == 1 && fileIsString)
                {
                    string file = LuaAPI.lua_tostring(L, 1);
                    // With one slot, the null encoding selects UTF-8 inside LoadText.
                    string text = Framework.PersistantDataFile.LoadText(file, null);
                    LuaAPI.lua_pushstring(L, text);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Any other count or type, such as a number in slot 1, ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.PersistantDataFile.LoadText!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Save_xlua_st_(IntPtr L)
        {
            try
            {
                string file = LuaAPI.lua_tostring(L, 1);
                // lua_tobytes takes the raw bytes of a Lua string, so binary data is written
                // unchanged.
                byte[] data = LuaAPI.lua_tobytes(L, 2);
                Framework.PersistantDataFile.Save(file, data);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_SaveText_xlua_st_(IntPtr L)
        {
            try
            {
                string file = LuaAPI.lua_tostring(L, 1);
                // SaveText encodes this text as UTF-8 before writing.
                string text = LuaAPI.lua_tostring(L, 2);
                Framework.PersistantDataFile.SaveText(file, text);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_dir(IntPtr L)
        {
            try
            {
                // dir is the persistent data path with a trailing slash; PersisDir below has none.
                LuaAPI.lua_pushstring(L, Framework.PersistantDataFile.dir);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_PersisDir(IntPtr L)
        {
            try
            {
                // The path is pushed anew on each read, so Lua sees whatever Unity reports at that
                // moment.
                LuaAPI.lua_pushstring(L, Framework.PersistantDataFile.PersisDir);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
    }
}
