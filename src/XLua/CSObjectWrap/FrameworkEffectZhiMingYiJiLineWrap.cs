/*
 * Exposes EffectZhiMingYiJiLine to Lua through xLua with a constructor and the single Show method.
 * Exceptions from C# come back as Lua errors with the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class FrameworkEffectZhiMingYiJiLineWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.EffectZhiMingYiJiLine);
            // 0 metamethods, 1 method and no getters or setters, since only Show is exposed.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 0, 0, -1);

            Utils.RegisterFunc(L, -3, "Show", _m_Show);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only the class table may be on the stack; constructor arguments from Lua fall
                // through to the error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.EffectZhiMingYiJiLine instance = new Framework.EffectZhiMingYiJiLine();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.EffectZhiMingYiJiLine constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Show(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectZhiMingYiJiLine self = (Framework.EffectZhiMingYiJiLine)translator.FastGetCSObj(L, 1);
                // Slot 2 is read as an integer and passed as the flag; Show does nothing for
                // values other than 0 through 3.
                int nflag = LuaAPI.xlua_tointeger(L, 2);
                self.Show(nflag);
                // Show is void, so nothing is returned to Lua.
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
