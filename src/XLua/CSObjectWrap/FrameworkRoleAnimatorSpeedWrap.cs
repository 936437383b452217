/*
 * Exposes RoleAnimatorSpeed to Lua through xLua. __Register adds the AnimatorSpeed getter and
 * setter to the instance tables and a constructor to the class table. Each callback fetches the C#
 * object from stack slot 1, reads or writes the property, and turns any C# exception into a Lua
 * error carrying the exception text.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class FrameworkRoleAnimatorSpeedWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.RoleAnimatorSpeed);
            // The counts match what is registered below: no metamethods, no methods, one getter
            // and one setter.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 1, -1);
            Utils.RegisterFunc(L, -2, "AnimatorSpeed", new lua_CSFunction(_g_get_AnimatorSpeed));
            Utils.RegisterFunc(L, -1, "AnimatorSpeed", new lua_CSFunction(_s_set_AnimatorSpeed));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            Utils.BeginClassRegister(type, L, new lua_CSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Exactly one stack slot means the class was called with no arguments, so the
                // parameterless constructor is used; any other count falls through to the argument
                // error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.RoleAnimatorSpeed instance = new Framework.RoleAnimatorSpeed();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.RoleAnimatorSpeed constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_AnimatorSpeed(IntPtr L)
        {
            try
            {
                Framework.RoleAnimatorSpeed self = (Framework.RoleAnimatorSpeed)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.AnimatorSpeed);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_AnimatorSpeed(IntPtr L)
        {
            try
            {
                Framework.RoleAnimatorSpeed self = (Framework.RoleAnimatorSpeed)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // lua_tonumber yields 0 for values it cannot convert, so assigning nil sets the
                // speed to 0, while the string "2.5" gives 2.5.
                self.AnimatorSpeed = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
