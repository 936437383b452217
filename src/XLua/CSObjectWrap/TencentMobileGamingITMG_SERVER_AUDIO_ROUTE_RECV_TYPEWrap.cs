#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using System;


namespace XLua.CSObjectWrap
{
    public class TencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPEWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, 
				    -1);
			Utils.EndObjectRegister(type, L, translator, null, null, null,
                    null, null);

		    Utils.BeginClassRegister(type, L, null, 6, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"AUDIO_ROUTE_RECV_INQUIRE_ERROR", TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_INQUIRE_ERROR);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"AUDIO_ROUTE_NOT_RECV_FROM_ANYONE", TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_NOT_RECV_FROM_ANYONE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"AUDIO_ROUTE_RECV_FROM_ALL", TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_FROM_ALL);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"AUDIO_ROUTE_RECV_BLACK_LIST", TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_BLACK_LIST);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"AUDIO_ROUTE_RECV_WHITE_LIST", TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_WHITE_LIST);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(type, L, translator);
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
		private static int __CastFrom(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
				translator.PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPE(L, (TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if (LuaAPI.xlua_is_eq_str(L, 1, "AUDIO_ROUTE_RECV_INQUIRE_ERROR")) {
					translator.PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPE(L, TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_INQUIRE_ERROR);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "AUDIO_ROUTE_NOT_RECV_FROM_ANYONE")) {
					translator.PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPE(L, TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_NOT_RECV_FROM_ANYONE);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "AUDIO_ROUTE_RECV_FROM_ALL")) {
					translator.PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPE(L, TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_FROM_ALL);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "AUDIO_ROUTE_RECV_BLACK_LIST")) {
					translator.PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPE(L, TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_BLACK_LIST);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "AUDIO_ROUTE_RECV_WHITE_LIST")) {
					translator.PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPE(L, TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE.AUDIO_ROUTE_RECV_WHITE_LIST);
				}
				else {
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE! Expect number or string, got + " + lua_type);
			}
			return 1;
		}
        
        
		
		
		
    }
}
