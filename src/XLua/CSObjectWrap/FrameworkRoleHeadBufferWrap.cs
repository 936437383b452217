/*
 * Exposes RoleHeadBuffer to Lua through xLua: its five methods, getters and setters for
 * commandBuffer, rtGBuffer and mainPlayer, a static Instance getter and a constructor. Each
 * callback takes the C# object from stack slot 1 and any argument from slot 2, calls straight into
 * RoleHeadBuffer, and converts a C# exception into a Lua error carrying its text. Lua must keep
 * the order RoleHeadBuffer needs: set mainPlayer, call InitRoleHead, then UpdateTargetRenderers
 * and Update, and finish with OnRealse.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class FrameworkRoleHeadBufferWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.RoleHeadBuffer);
            // The counts match the registrations below: no metamethods, five methods, three
            // getters and three setters.
            Utils.BeginObjectRegister(type, L, translator, 0, 5, 3, 3, -1);
            Utils.RegisterFunc(L, -3, "InitRoleHead", new lua_CSFunction(_m_InitRoleHead));
            Utils.RegisterFunc(L, -3, "UpdateTargetRenderers", new lua_CSFunction(_m_UpdateTargetRenderers));
            Utils.RegisterFunc(L, -3, "UpdateTargetViewMatrix", new lua_CSFunction(_m_UpdateTargetViewMatrix));
            Utils.RegisterFunc(L, -3, "Update", new lua_CSFunction(_m_Update));
            Utils.RegisterFunc(L, -3, "OnRealse", new lua_CSFunction(_m_OnRealse));
            Utils.RegisterFunc(L, -2, "commandBuffer", new lua_CSFunction(_g_get_commandBuffer));
            Utils.RegisterFunc(L, -2, "rtGBuffer", new lua_CSFunction(_g_get_rtGBuffer));
            Utils.RegisterFunc(L, -2, "mainPlayer", new lua_CSFunction(_g_get_mainPlayer));
            Utils.RegisterFunc(L, -1, "commandBuffer", new lua_CSFunction(_s_set_commandBuffer));
            Utils.RegisterFunc(L, -1, "rtGBuffer", new lua_CSFunction(_s_set_rtGBuffer));
            Utils.RegisterFunc(L, -1, "mainPlayer", new lua_CSFunction(_s_set_mainPlayer));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);
            // One class field and one static getter, Instance, with no static setter, so Instance
            // is read-only from Lua.
            Utils.BeginClassRegister(type, L, new lua_CSFunction(__CreateInstance), 1, 1, 0);
            Utils.RegisterFunc(L, -2, "Instance", new lua_CSFunction(_g_get_Instance));
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A single stack slot means the class was called without arguments; this builds a
                // new object rather than returning Instance.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    Framework.RoleHeadBuffer instance = new Framework.RoleHeadBuffer();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.RoleHeadBuffer constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_InitRoleHead(IntPtr L)
        {
            try
            {
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // lua_tostring converts a number argument to its text, so 12 becomes the shader
                // name "12".
                string shaderName = LuaAPI.lua_tostring(L, 2);
                // InitRoleHead reads mainPlayer's SkinnedMeshRenderer and Camera.main, so
                // mainPlayer must be set first; a null there throws, and the catch reports it as a
                // Lua error.
                self.InitRoleHead(shaderName);
                return 0;
            }
            catch (Exception e)
            {
                // luaL_error raises a Lua error and does not return normally; the int return only
                // satisfies the callback signature.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_UpdateTargetRenderers(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)translator.FastGetCSObj(L, 1);
                // An empty array makes UpdateTargetRenderers fall back to the skinned renderers
                // under the main camera; renderers not yet held are appended to the command
                // buffer.
                UnityEngine.SkinnedMeshRenderer[] renderers = (UnityEngine.SkinnedMeshRenderer[])translator.GetObject(L, 2, typeof(UnityEngine.SkinnedMeshRenderer[]));
                self.UpdateTargetRenderers(renderers);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_UpdateTargetViewMatrix(IntPtr L)
        {
            try
            {
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Re-records the whole buffer from the held renderers with the current camera
                // matrices; Update does the same, so either can be called each frame.
                self.UpdateTargetViewMatrix();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Update(IntPtr L)
        {
            try
            {
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // After OnRealse the command buffer is null, so this throws and returns a Lua
                // error until InitRoleHead runs again.
                self.Update();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_OnRealse(IntPtr L)
        {
            try
            {
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                self.OnRealse();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_Instance(IntPtr L)
        {
            try
            {
                // Pushes the singleton from CSingletonLife; this and __CreateInstance can give Lua
                // two different objects.
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.RoleHeadBuffer.Instance);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_commandBuffer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)translator.FastGetCSObj(L, 1);
                // Pushes null after OnRealse, since that method sets the field to null.
                translator.Push(L, self.commandBuffer);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_rtGBuffer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)translator.FastGetCSObj(L, 1);
                // Pushes the texture field even after OnRealse has returned it to the pool,
                // because OnRealse does not clear this field.
                translator.Push(L, self.rtGBuffer);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_mainPlayer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)translator.FastGetCSObj(L, 1);
                translator.Push(L, self.mainPlayer);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_commandBuffer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)translator.FastGetCSObj(L, 1);
                // Update and OnRealse work on whichever buffer this field holds when they run;
                // InitRoleHead is the only place that attaches a buffer to Camera.main.
                self.commandBuffer = (UnityEngine.Rendering.CommandBuffer)translator.GetObject(L, 2, typeof(UnityEngine.Rendering.CommandBuffer));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_rtGBuffer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)translator.FastGetCSObj(L, 1);
                // InitRoleHead binds the texture to the material's MainTex once, while Update sets
                // the render target from this field on every call, so a texture set here is drawn
                // into but not rebound to the material.
                self.rtGBuffer = (UnityEngine.RenderTexture)translator.GetObject(L, 2, typeof(UnityEngine.RenderTexture));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _s_set_mainPlayer(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.RoleHeadBuffer self = (Framework.RoleHeadBuffer)translator.FastGetCSObj(L, 1);
                // mainPlayer is read only by InitRoleHead, so changing it after initialisation
                // does not change what is drawn.
                self.mainPlayer = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
