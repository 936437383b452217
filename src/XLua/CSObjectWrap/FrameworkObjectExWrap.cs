/*
 * Binds the static ObjectEx helpers into an xLua class table. Lua gets Destroy and IsNull as
 * static functions, and any constructor call raises an error. Each stub reads slot 1 as a
 * UnityEngine.Object and forwards it.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class FrameworkObjectExWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.ObjectEx);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class field count of 3 is one more than the two static functions registered at
            // index -4.
            Utils.BeginClassRegister(type, L, new lua_CSFunction(__CreateInstance), 3, 0, 0);
            Utils.RegisterFunc(L, -4, "Destroy", new lua_CSFunction(_m_Destroy_xlua_st_));
            Utils.RegisterFunc(L, -4, "IsNull", new lua_CSFunction(_m_IsNull_xlua_st_));
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            // ObjectEx is a static class, so construction from Lua always fails.
            return LuaAPI.luaL_error(L, "Framework.ObjectEx does not have a constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Destroy_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                var target = (UnityEngine.Object)translator.GetObject(L, 1, typeof(UnityEngine.Object));
                // A null target makes Destroy return without doing anything.
                Framework.ObjectEx.Destroy(target);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_IsNull_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                var target = (UnityEngine.Object)translator.GetObject(L, 1, typeof(UnityEngine.Object));
                // Unity's null rules apply, so a destroyed object also yields true in Lua.
                bool isNull = Framework.ObjectEx.IsNull(target);
                LuaAPI.lua_pushboolean(L, isNull);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
