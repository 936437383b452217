/*
 * Exposes the static PhysicsEx raycasts to Lua and turns each C# out parameter into an extra
 * return value. The three casts that return an object share PushHit, so Lua receives the hit
 * GameObject followed by x, y and z, while LinearCastGround returns only the three numbers.
 * MouseRaycast chooses between its default-mask and explicit-mask overloads by argument count; the
 * other stubs read their arguments without checks.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class FrameworkPhysicsExWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.PhysicsEx);
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // 5 is one more than the four static functions registered at -4.
            Utils.BeginClassRegister(type, L, new lua_CSFunction(__CreateInstance), 5, 0, 0);
            Utils.RegisterFunc(L, -4, "MouseRaycast", new lua_CSFunction(_m_MouseRaycast_xlua_st_));
            Utils.RegisterFunc(L, -4, "CameraPointRaycast", new lua_CSFunction(_m_CameraPointRaycast_xlua_st_));
            Utils.RegisterFunc(L, -4, "PointDirectionRaycast", new lua_CSFunction(_m_PointDirectionRaycast_xlua_st_));
            Utils.RegisterFunc(L, -4, "LinearCastGround", new lua_CSFunction(_m_LinearCastGround_xlua_st_));
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            return LuaAPI.luaL_error(L, "Framework.PhysicsEx does not have a constructor!");
        }

        /// <summary>
        /// Pushes four values and returns that count, so a stub can return it directly, as in local
        /// go, x, y, z = PhysicsEx.MouseRaycast(cam).
        /// </summary>
        private static int PushHit(IntPtr L, ObjectTranslator translator, UnityEngine.GameObject hitObject, float hitX, float hitY, float hitZ)
        {
            // On a miss the object is null and all three numbers are 0.
            translator.Push(L, hitObject);
            LuaAPI.lua_pushnumber(L, hitX);
            LuaAPI.lua_pushnumber(L, hitY);
            LuaAPI.lua_pushnumber(L, hitZ);
            return 4;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_MouseRaycast_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int argCount = LuaAPI.lua_gettop(L);
                float hitX, hitY, hitZ;

                // A single camera argument uses the default Ground and Interact mask.
                if (argCount == 1 && translator.Assignable<UnityEngine.Camera>(L, 1))
                {
                    var cam = (UnityEngine.Camera)translator.GetObject(L, 1, typeof(UnityEngine.Camera));
                    // PhysicsEx fills the out values, which are then pushed in order.
                    UnityEngine.GameObject hitObject = Framework.PhysicsEx.MouseRaycast(cam, out hitX, out hitY, out hitZ);
                    return PushHit(L, translator, hitObject, hitX, hitY, hitZ);
                }
                // A camera and a number select the explicit-mask overload; xlua_tointeger converts
                // the number.
                if (argCount == 2 && translator.Assignable<UnityEngine.Camera>(L, 1) && LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    var cam = (UnityEngine.Camera)translator.GetObject(L, 1, typeof(UnityEngine.Camera));
                    int layerMask = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.GameObject hitObject = Framework.PhysicsEx.MouseRaycast(cam, layerMask, out hitX, out hitY, out hitZ);
                    return PushHit(L, translator, hitObject, hitX, hitY, hitZ);
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Other argument shapes, such as a mask passed as a string, raise this error.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.PhysicsEx.MouseRaycast!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_CameraPointRaycast_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                var cam = (UnityEngine.Camera)translator.GetObject(L, 1, typeof(UnityEngine.Camera));
                UnityEngine.Vector3 point;
                // The screen point arrives as a Vector3, which translator.Get reads from slot 2.
                translator.Get(L, 2, out point);
                // Layer masks go over as plain integers; for example, 1 << 8 = 256 selects only
                // layer 8.
                int layerMask = LuaAPI.xlua_tointeger(L, 3);
                float hitX, hitY, hitZ;
                UnityEngine.GameObject hitObject = Framework.PhysicsEx.CameraPointRaycast(cam, point, layerMask, out hitX, out hitY, out hitZ);
                return PushHit(L, translator, hitObject, hitX, hitY, hitZ);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_PointDirectionRaycast_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UnityEngine.Vector3 point;
                // Origin and direction are both world-space Vector3 values, in slots 1 and 2.
                translator.Get(L, 1, out point);
                UnityEngine.Vector3 direction;
                translator.Get(L, 2, out direction);
                int layerMask = LuaAPI.xlua_tointeger(L, 3);
                float hitX, hitY, hitZ;
                UnityEngine.GameObject hitObject = Framework.PhysicsEx.PointDirectionRaycast(point, direction, layerMask, out hitX, out hitY, out hitZ);
                return PushHit(L, translator, hitObject, hitX, hitY, hitZ);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_LinearCastGround_xlua_st_(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                var cam = (UnityEngine.Camera)translator.GetObject(L, 1, typeof(UnityEngine.Camera));
                float hitX, hitY, hitZ;
                // No hit object is reported, so a miss looks the same as a hit at the origin.
                Framework.PhysicsEx.LinearCastGround(cam, out hitX, out hitY, out hitZ);
                LuaAPI.lua_pushnumber(L, hitX);
                LuaAPI.lua_pushnumber(L, hitY);
                LuaAPI.lua_pushnumber(L, hitZ);
                // Three return values: x, y and z.
                return 3;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
