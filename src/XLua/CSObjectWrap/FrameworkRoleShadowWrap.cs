/*
 * Exposes RoleShadow to Lua through xLua: a constructor, the SetTarget method, and a getter and
 * setter for each of its nine public members. Every callback fetches the RoleShadow from stack
 * slot 1, reads or writes one member, and turns a C# exception into a Lua error holding the
 * exception text. Getters push one value and return 1; setters read slot 2 and return 0. Booleans
 * and numbers go through the raw Lua API, while the material, transform and Vector3 go through the
 * object translator.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class FrameworkRoleShadowWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.RoleShadow);
            // The counts match the registrations below: no metamethods, one method, nine getters
            // and nine setters.
            Utils.BeginObjectRegister(type, L, translator, 0, 1, 9, 9, -1);
            Utils.RegisterFunc(L, -3, "SetTarget", new lua_CSFunction(_m_SetTarget));
            // Lua keys are case-sensitive, so Alive and alive are separate entries; both reach
            // the field alive.
            Utils.RegisterFunc(L, -2, "Alive", new lua_CSFunction(_g_get_Alive));
            Utils.RegisterFunc(L, -2, "shadowMat", new lua_CSFunction(_g_get_shadowMat));
            Utils.RegisterFunc(L, -2, "alive", new lua_CSFunction(_g_get_alive));
            Utils.RegisterFunc(L, -2, "detection", new lua_CSFunction(_g_get_detection));
            Utils.RegisterFunc(L, -2, "tempPos", new lua_CSFunction(_g_get_tempPos));
            Utils.RegisterFunc(L, -2, "tempHeight", new lua_CSFunction(_g_get_tempHeight));
            Utils.RegisterFunc(L, -2, "cellHeight", new lua_CSFunction(_g_get_cellHeight));
            Utils.RegisterFunc(L, -2, "curHeight", new lua_CSFunction(_g_get_curHeight));
            Utils.RegisterFunc(L, -2, "targetPosTrans", new lua_CSFunction(_g_get_targetPosTrans));
            // Writes the auto-property Alive, leaving the field alive unchanged.
            Utils.RegisterFunc(L, -1, "Alive", new lua_CSFunction(_s_set_Alive));
            Utils.RegisterFunc(L, -1, "shadowMat", new lua_CSFunction(_s_set_shadowMat));
            Utils.RegisterFunc(L, -1, "alive", new lua_CSFunction(_s_set_alive));
            Utils.RegisterFunc(L, -1, "detection", new lua_CSFunction(_s_set_detection));
            Utils.RegisterFunc(L, -1, "tempPos", new lua_CSFunction(_s_set_tempPos));
            Utils.RegisterFunc(L, -1, "tempHeight", new lua_CSFunction(_s_set_tempHeight));
            Utils.RegisterFunc(L, -1, "cellHeight", new lua_CSFunction(_s_set_cellHeight));
            Utils.RegisterFunc(L, -1, "curHeight", new lua_CSFunction(_s_set_curHeight));
            Utils.RegisterFunc(L, -1, "targetPosTrans", new lua_CSFunction(_s_set_targetPosTrans));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // Only the class-level field count is nonzero; RoleShadow has no static members to
            // expose.
            Utils.BeginClassRegister(type, L, new lua_CSFunction(__CreateInstance), 1, 0, 0);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // One stack slot means no constructor arguments; the new shadow starts with both
                // flags false, zero heights and position, and no material or target.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.RoleShadow instance = new Framework.RoleShadow();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when Lua passes any constructor argument, since RoleShadow has only the
            // parameterless constructor.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.RoleShadow constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_SetTarget(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleShadow self = (Framework.RoleShadow)translator.FastGetCSObj(L, 1);
                // A nil argument arrives as a null Transform, which SetTarget ignores.
                UnityEngine.Transform target = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                self.SetTarget(target);
                return 0;
            }
            catch (Exception e)
            {
                // luaL_error does not return normally; the returned int only satisfies the
                // lua_CSFunction signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_Alive(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Reads the auto-property Alive, not the field alive, so the two can report
                // different values.
                LuaAPI.lua_pushboolean(L, self.Alive);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_shadowMat(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleShadow self = (Framework.RoleShadow)translator.FastGetCSObj(L, 1);
                // Pushes the Material reference, so Lua sees the same object and changes made
                // through it reach the shadow's material.
                translator.Push(L, self.shadowMat);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_alive(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Reads the field alive, initialised to false in RoleShadow.
                LuaAPI.lua_pushboolean(L, self.alive);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_detection(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Pushed as a Lua boolean, true or false, never nil.
                LuaAPI.lua_pushboolean(L, self.detection);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_tempPos(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleShadow self = (Framework.RoleShadow)translator.FastGetCSObj(L, 1);
                // Vector3 is a struct, so Lua receives a copy; changing that copy leaves tempPos
                // as it was until it is assigned back through the setter.
                translator.PushUnityEngineVector3(L, self.tempPos);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_tempHeight(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // The stored float widens to a Lua number exactly, so 0.1 written by the setter
                // reads back as the float nearest 0.1, not as 0.1 itself.
                LuaAPI.lua_pushnumber(L, self.tempHeight);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_cellHeight(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                LuaAPI.lua_pushnumber(L, self.cellHeight);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_curHeight(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Pushed as a Lua number; 0 until curHeight is first set.
                LuaAPI.lua_pushnumber(L, self.curHeight);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_targetPosTrans(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleShadow self = (Framework.RoleShadow)translator.FastGetCSObj(L, 1);
                // Pushes the Transform last assigned by SetTarget or by the targetPosTrans setter;
                // both write the same field.
                translator.Push(L, self.targetPosTrans);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_Alive(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // lua_toboolean treats only nil and false as false, so passing 0 sets Alive to
                // true, and a missing argument sets it to false.
                self.Alive = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_shadowMat(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleShadow self = (Framework.RoleShadow)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to a Material; the shadow then holds that same
                // material object, not a copy.
                self.shadowMat = (UnityEngine.Material)translator.GetObject(L, 2, typeof(UnityEngine.Material));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_alive(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Writes the field alive; same truthiness rule as the Alive setter, so passing 0
                // stores true.
                self.alive = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_detection(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Same truthiness rule: only nil and false clear detection.
                self.detection = LuaAPI.lua_toboolean(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_tempPos(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleShadow self = (Framework.RoleShadow)translator.FastGetCSObj(L, 1);
                UnityEngine.Vector3 position;
                // translator.Get reads a Vector3 from slot 2 into a local, and the whole struct is
                // then stored, so all three components are replaced at once.
                translator.Get(L, 2, out position);
                self.tempPos = position;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_tempHeight(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // lua_tonumber gives 0 for a value it cannot convert, so nil sets tempHeight to 0;
                // the double is narrowed to float, so 0.1 is stored as the nearest float.
                self.tempHeight = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_cellHeight(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Same conversion as tempHeight: non-numbers become 0 and the value is narrowed to
                // float.
                self.cellHeight = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_curHeight(IntPtr L)
        {
            try
            {
                Framework.RoleShadow self = (Framework.RoleShadow)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Same conversion: a string such as "3" becomes 3, and other non-numbers become 0.
                self.curHeight = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_targetPosTrans(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleShadow self = (Framework.RoleShadow)translator.FastGetCSObj(L, 1);
                // Writes the same field SetTarget writes, so either path sets the transform held
                // in targetPosTrans.
                self.targetPosTrans = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
