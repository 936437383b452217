/*
 * Exposes EffectLineRendererCommon to Lua through xLua. __Register builds the type's method,
 * getter and setter tables plus a constructor. Each callback finds the ObjectTranslator for the
 * Lua state, reads the target component from stack slot 1, then converts further arguments or
 * pushes results. Any C# exception becomes a Lua error carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class FrameworkEffectLineRendererCommonWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.EffectLineRendererCommon);
            // The counts after the translator are metamethods, methods, getters and setters: 0, 2,
            // 5 and 5. They must stay in step with the registrations below whenever a member is
            // added or removed.
            Utils.BeginObjectRegister(type, L, translator, 0, 2, 5, 5, -1);

            // Indexes -3, -2 and -1 address the method, getter and setter tables that
            // BeginObjectRegister left on the Lua stack.
            Utils.RegisterFunc(L, -3, "PlayEffect", _m_PlayEffect);
            Utils.RegisterFunc(L, -3, "OnDisable", _m_OnDisable);

            Utils.RegisterFunc(L, -2, "randomOffsetMax", _g_get_randomOffsetMax);
            Utils.RegisterFunc(L, -2, "randomOffsetMin", _g_get_randomOffsetMin);
            Utils.RegisterFunc(L, -2, "updateTime", _g_get_updateTime);
            Utils.RegisterFunc(L, -2, "startTrans", _g_get_startTrans);
            Utils.RegisterFunc(L, -2, "endTrans", _g_get_endTrans);

            Utils.RegisterFunc(L, -1, "randomOffsetMax", _s_set_randomOffsetMax);
            Utils.RegisterFunc(L, -1, "randomOffsetMin", _s_set_randomOffsetMin);
            Utils.RegisterFunc(L, -1, "updateTime", _s_set_updateTime);
            Utils.RegisterFunc(L, -1, "startTrans", _s_set_startTrans);
            Utils.RegisterFunc(L, -1, "endTrans", _s_set_endTrans);

            // The type's tables are closed with no extra indexer or base fallbacks.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class table receives __CreateInstance as its constructor and has no static
            // getters or setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Only a call with exactly one stack value, the class table itself, builds an
                // instance. Any other count falls through to the argument error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.EffectLineRendererCommon instance = new Framework.EffectLineRendererCommon();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error raises the Lua error and does not return normally; its result is
                // returned only to satisfy the int signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.EffectLineRendererCommon constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_PlayEffect(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                // Lua passes endTrans before startTrans, matching the C# parameter order, so slot
                // 2 is the end and slot 3 is the start.
                UnityEngine.Transform endTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                UnityEngine.Transform startTrans = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                self.PlayEffect(endTrans, startTrans);
                // PlayEffect is void, so zero results go back to Lua.
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_OnDisable(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                // Calling this from Lua kills the running tween and clears isPlaying, the same as
                // when Unity disables the component.
                self.OnDisable();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_randomOffsetMax(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.randomOffsetMax);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Each getter returns 1 to tell Lua it left one value on the stack.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_randomOffsetMin(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.randomOffsetMin);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_updateTime(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.updateTime);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_startTrans(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.startTrans);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_endTrans(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.endTrans);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_randomOffsetMax(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                self.randomOffsetMax = (UnityEngine.Vector3[])translator.GetObject(L, 2, typeof(UnityEngine.Vector3[]));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_randomOffsetMin(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                // PlayEffect indexes this array with every index of randomOffsetMax, so it needs
                // at least that many entries.
                self.randomOffsetMin = (UnityEngine.Vector3[])translator.GetObject(L, 2, typeof(UnityEngine.Vector3[]));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_updateTime(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                // lua_tonumber gives 0 for a value that is neither a number nor a numeric string,
                // so a bad argument sets a zero tween duration instead of raising an error.
                self.updateTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_startTrans(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                // A tween that is already running picks up the new start point, because its
                // callback reads this field on every step.
                self.startTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_endTrans(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectLineRendererCommon self = (Framework.EffectLineRendererCommon)translator.FastGetCSObj(L, 1);
                self.endTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Setters return 0 because they push no results.
            return 0;
        }
    }
}
