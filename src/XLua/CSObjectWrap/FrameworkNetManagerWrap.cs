/*
 * Exposes Framework.NetManager to Lua as seven instance methods, a static instance getter and a
 * constructor. Each method stub reads self from stack slot 1, converts the remaining Lua
 * arguments, calls the C# method and pushes any result, and C# exceptions become Lua errors.
 * Connect chooses among its overloads by argument count and type, and the two setters turn Lua
 * functions into C# delegates.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;

namespace XLua.CSObjectWrap
{
    public class FrameworkNetManagerWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.NetManager);
            // The 7 is the method count and matches the RegisterFunc calls at index -3 below.
            Utils.BeginObjectRegister(type, L, translator, 0, 7, 0, 0, -1);
            Utils.RegisterFunc(L, -3, "Update", new lua_CSFunction(_m_Update));
            Utils.RegisterFunc(L, -3, "IsConnect", new lua_CSFunction(_m_IsConnect));
            Utils.RegisterFunc(L, -3, "Connect", new lua_CSFunction(_m_Connect));
            Utils.RegisterFunc(L, -3, "Close", new lua_CSFunction(_m_Close));
            Utils.RegisterFunc(L, -3, "Send", new lua_CSFunction(_m_Send));
            Utils.RegisterFunc(L, -3, "SetOnReceiveAction", new lua_CSFunction(_m_SetOnReceiveAction));
            Utils.RegisterFunc(L, -3, "SetOnDisconnectAction", new lua_CSFunction(_m_SetOnDisconnectAction));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The static getter count of 1 covers instance, which is registered at index -2 below.
            Utils.BeginClassRegister(type, L, new lua_CSFunction(__CreateInstance), 1, 1, 0);
            Utils.RegisterFunc(L, -2, "instance", new lua_CSFunction(_g_get_instance));
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Exactly one slot, the class table, means the constructor was called with no
                // arguments.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    // This makes a new NetManager separate from the singleton, though both forward
                    // to the same Main.instance.net.
                    var created = new Framework.NetManager();
                    translator.Push(L, created);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.NetManager constructor!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Update(IntPtr L)
        {
            try
            {
                // Lua calls this as obj:Update(), so slot 1 holds self; the stubs below read it
                // the same way.
                var self = (Framework.NetManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                self.Update();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_IsConnect(IntPtr L)
        {
            try
            {
                // IsConnect's result goes back as a single Lua boolean.
                var self = (Framework.NetManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                bool connected = self.IsConnect();
                LuaAPI.lua_pushboolean(L, connected);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Connect(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                var self = (Framework.NetManager)translator.FastGetCSObj(L, 1);
                int argCount = LuaAPI.lua_gettop(L);

                // A nil host passes this test and reaches Connect as null.
                bool hostIsString = LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING;

                // Slot counts include self: net:Connect(h, p, cb, t) makes 5, net:Connect(h, p,
                // cb) makes 4 and net:Connect(h, p) makes 3.
                if (argCount == 5 && hostIsString
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<Action<bool>>(L, 4)
                    && LuaAPI.lua_type(L, 5) == LuaTypes.LUA_TNUMBER)
                {
                    string host = LuaAPI.lua_tostring(L, 2);
                    int port = LuaAPI.xlua_tointeger(L, 3);
                    Action<bool> onConnect = translator.GetDelegate<Action<bool>>(L, 4);
                    // The Lua number is narrowed to float seconds.
                    float timeout = (float)LuaAPI.lua_tonumber(L, 5);
                    self.Connect(host, port, onConnect, timeout);
                    return 0;
                }
                // Four slots mean a callback but no timeout.
                if (argCount == 4 && hostIsString
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER
                    && translator.Assignable<Action<bool>>(L, 4))
                {
                    string host = LuaAPI.lua_tostring(L, 2);
                    int port = LuaAPI.xlua_tointeger(L, 3);
                    Action<bool> onConnect = translator.GetDelegate<Action<bool>>(L, 4);
                    // Without a timeout argument, the 5-second default of the C# signature is
                    // passed explicitly.
                    self.Connect(host, port, onConnect, 5f);
                    return 0;
                }
                // Three slots mean only host and port.
                if (argCount == 3 && hostIsString
                    && LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
                {
                    string host = LuaAPI.lua_tostring(L, 2);
                    int port = LuaAPI.xlua_tointeger(L, 3);
                    // With no callback, the result of the connect attempt is not reported to Lua.
                    self.Connect(host, port, null, 5f);
                    return 0;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Reached when no shape matches, for example when the port is passed as a string.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.NetManager.Connect!");
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Close(IntPtr L)
        {
            try
            {
                var self = (Framework.NetManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                self.Close();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_Send(IntPtr L)
        {
            try
            {
                var self = (Framework.NetManager)ObjectTranslatorPool.Instance.Find(L).FastGetCSObj(L, 1);
                // Unlike Connect, these arguments are read without type checks, and the body comes
                // from a Lua string through lua_tobytes.
                int msgId = LuaAPI.xlua_tointeger(L, 2);
                byte[] data = LuaAPI.lua_tobytes(L, 3);
                self.Send(msgId, data);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_SetOnReceiveAction(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                var self = (Framework.NetManager)translator.FastGetCSObj(L, 1);
                // GetDelegate wraps the Lua function, so C# can call it with its four arguments.
                var action = translator.GetDelegate<Action<int, short, IntPtr, int>>(L, 2);
                self.SetOnReceiveAction(action);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _m_SetOnDisconnectAction(IntPtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                var self = (Framework.NetManager)translator.FastGetCSObj(L, 1);
                // The Lua function becomes a parameterless Action and is passed on as it is.
                var action = translator.GetDelegate<Action>(L, 2);
                self.SetOnDisconnectAction(action);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(lua_CSFunction))]
        private static int _g_get_instance(IntPtr L)
        {
            try
            {
                // Reading NetManager.instance from Lua creates the singleton on first use.
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.NetManager.instance);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
    }
}
