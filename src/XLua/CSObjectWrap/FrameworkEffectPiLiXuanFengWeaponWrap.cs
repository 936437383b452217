/*
 * Exposes EffectPiLiXuanFengWeapon to Lua through xLua: Play, the ten public fields as getter and
 * setter pairs, and a constructor. Each callback looks up the translator for the state, takes the
 * component from stack slot 1 and converts arguments from later slots. It then returns the number
 * of values it pushed or raises a Lua error with the C# exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class FrameworkEffectPiLiXuanFengWeaponWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.EffectPiLiXuanFengWeapon);
            // Counts are 0 metamethods, 1 method, 10 getters and 10 setters, matching the
            // registrations below. Exposing another field needs both its count and its
            // registration.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 10, 10, -1);

            // The method, getter and setter tables sit at stack indexes -3, -2 and -1 during
            // registration.
            Utils.RegisterFunc(L, -3, "Play", _m_Play);

            Utils.RegisterFunc(L, -2, "rotateObject", _g_get_rotateObject);
            Utils.RegisterFunc(L, -2, "radius", _g_get_radius);
            Utils.RegisterFunc(L, -2, "center", _g_get_center);
            Utils.RegisterFunc(L, -2, "RotateOnceInAngle", _g_get_RotateOnceInAngle);
            Utils.RegisterFunc(L, -2, "startRevolutionPos", _g_get_startRevolutionPos);
            Utils.RegisterFunc(L, -2, "startSelfRotation", _g_get_startSelfRotation);
            Utils.RegisterFunc(L, -2, "duration", _g_get_duration);
            Utils.RegisterFunc(L, -2, "revolutionSpeed", _g_get_revolutionSpeed);
            Utils.RegisterFunc(L, -2, "framePerUpdate", _g_get_framePerUpdate);
            Utils.RegisterFunc(L, -2, "propertyInfo", _g_get_propertyInfo);

            Utils.RegisterFunc(L, -1, "rotateObject", _s_set_rotateObject);
            Utils.RegisterFunc(L, -1, "radius", _s_set_radius);
            Utils.RegisterFunc(L, -1, "center", _s_set_center);
            Utils.RegisterFunc(L, -1, "RotateOnceInAngle", _s_set_RotateOnceInAngle);
            Utils.RegisterFunc(L, -1, "startRevolutionPos", _s_set_startRevolutionPos);
            Utils.RegisterFunc(L, -1, "startSelfRotation", _s_set_startSelfRotation);
            Utils.RegisterFunc(L, -1, "duration", _s_set_duration);
            Utils.RegisterFunc(L, -1, "revolutionSpeed", _s_set_revolutionSpeed);
            Utils.RegisterFunc(L, -1, "framePerUpdate", _s_set_framePerUpdate);
            Utils.RegisterFunc(L, -1, "propertyInfo", _s_set_propertyInfo);

            // The type's tables are closed with no extra indexer or base fallbacks.
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class table receives __CreateInstance and has no static getters or setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Exactly one stack value, the class table, is accepted; any constructor argument
                // from Lua falls through to the argument error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.EffectPiLiXuanFengWeapon instance = new Framework.EffectPiLiXuanFengWeapon();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error does not return normally; its result is returned only to satisfy the
                // signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.EffectPiLiXuanFengWeapon constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Play(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // The buff id is read as a 64-bit integer and keeps full precision, while the
                // range in slot 3 is read as a double and narrowed to float.
                long buffInstanceId = LuaAPI.lua_toint64(L, 2);
                float dotWeaponRange = (float)LuaAPI.lua_tonumber(L, 3);
                Framework.EffectPiLiXuanFengWeapon.CallBack callBack = translator.GetDelegate<Framework.EffectPiLiXuanFengWeapon.CallBack>(L, 4);
                // Play iterates propertyInfo and fetches components on each piece. A null array,
                // or a piece lacking UpdateTweenTool, throws there and reaches Lua as an error
                // through the catch below.
                self.Play(buffInstanceId, dotWeaponRange, callBack);
                // Play is void, so no results are returned.
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_rotateObject(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.rotateObject);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Getters return 1 for the single value pushed.
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_radius(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // Float fields are pushed as Lua numbers.
                LuaAPI.lua_pushnumber(L, self.radius);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_center(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // center is a Vector3 struct, so Lua receives a copy. Changing its components in
                // Lua does not move the rotation center; the whole vector must be assigned through
                // the setter.
                translator.PushUnityEngineVector3(L, self.center);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_RotateOnceInAngle(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.RotateOnceInAngle);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_startRevolutionPos(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.startRevolutionPos);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_startSelfRotation(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.startSelfRotation);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_duration(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.duration);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_revolutionSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.revolutionSpeed);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_framePerUpdate(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.framePerUpdate);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_propertyInfo(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.propertyInfo);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_rotateObject(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // Play reads rotateObject's angles, and FrameUpdate rotates it on every update, so
                // it must be set before Play runs.
                self.rotateObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_radius(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // FrameUpdate reads radius on every update, so a new value moves running pieces
                // from their next update.
                self.radius = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_center(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 center;
                // translator.Get fills a local Vector3 from slot 2, and storing it replaces the
                // whole center at once. Play uses center for the collider range only when called,
                // while FrameUpdate reads it on every update.
                translator.Get(L, 2, out center);
                self.center = center;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_RotateOnceInAngle(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                self.RotateOnceInAngle = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_startRevolutionPos(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // Added in degrees to the revolution angle on every update; for example, 90 puts
                // each piece a quarter turn ahead, at center plus (0, 0, radius) when no time has
                // passed.
                self.startRevolutionPos = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_startSelfRotation(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // Play subtracts this from rotateObject's z angle and adds the difference to each
                // piece's z angle when the piece starts.
                self.startSelfRotation = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_duration(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // Sets the shared lifetime used by pieces without their own duration, scaled by
                // their speedRate. A 0, which a non-number also yields, leaves those pieces at
                // angle 0 and destroys them after a zero wait.
                self.duration = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_revolutionSpeed(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // Measured in turns per second. FrameUpdate multiplies it by 360, elapsed seconds
                // and the piece's speed scale, so 1 with scale 0.5 gives 180 degrees per second.
                self.revolutionSpeed = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_framePerUpdate(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // Each update turns rotateObject by 360 times this value in degrees, whatever the
                // frame rate.
                self.framePerUpdate = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_propertyInfo(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.EffectPiLiXuanFengWeapon self = (Framework.EffectPiLiXuanFengWeapon)translator.FastGetCSObj(L, 1);
                // Play reads this array only when called, so replacing it affects later Play calls
                // and not pieces already running.
                self.propertyInfo = (Framework.PiLiXuanFengInspectorInfo[])translator.GetObject(L, 2, typeof(Framework.PiLiXuanFengInspectorInfo[]));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Setters return 0 as they push nothing.
            return 0;
        }
    }
}
