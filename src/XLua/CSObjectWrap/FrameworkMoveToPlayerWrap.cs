/*
 * Registers Framework.MoveToPlayer with an xLua state, so Lua can construct it with no arguments
 * and read or assign its targetTrans field. __Register builds the instance tables with one getter
 * and one setter, then the class table, whose creator is __CreateInstance. Every callback turns a
 * thrown C# exception into a Lua error that carries the exception text.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class FrameworkMoveToPlayerWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.MoveToPlayer);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 1, 1, -1);
            // Index -2 is the getter table and -1 the setter table opened above, so the same name
            // serves both reads and writes.
            Utils.RegisterFunc(L, -2, "targetTrans", new lua_CSFunction(_g_get_targetTrans));
            Utils.RegisterFunc(L, -1, "targetTrans", new lua_CSFunction(_s_set_targetTrans));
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
                // When Lua calls the constructor with no arguments, the stack holds only the class
                // table; any extra argument falls through to the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    var created = new Framework.MoveToPlayer();
                    translator.Push(L, created);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.MoveToPlayer constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_targetTrans(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Argument 1 is the instance; a wrong value fails the cast or the field access,
                // and the catch turns that into a Lua error.
                var self = (Framework.MoveToPlayer)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.targetTrans);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // One value, the transform, goes back to Lua; the setter below returns none.
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_targetTrans(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                var self = (Framework.MoveToPlayer)translator.FastGetCSObj(L, 1);
                self.targetTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
