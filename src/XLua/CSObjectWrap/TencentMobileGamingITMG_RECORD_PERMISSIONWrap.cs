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
    public class TencentMobileGamingITMG_RECORD_PERMISSIONWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.ITMG_RECORD_PERMISSION);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, 
				    -1);
			Utils.EndObjectRegister(type, L, translator, null, null, null,
                    null, null);

		    Utils.BeginClassRegister(type, L, null, 5, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_PERMISSION_GRANTED", TencentMobileGaming.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_GRANTED);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_PERMISSION_Denied", TencentMobileGaming.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_Denied);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_PERMISSION_NotDetermined", TencentMobileGaming.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_NotDetermined);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_PERMISSION_ERROR", TencentMobileGaming.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_ERROR);
			
			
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
				translator.PushTencentMobileGamingITMG_RECORD_PERMISSION(L, (TencentMobileGaming.ITMG_RECORD_PERMISSION)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_PERMISSION_GRANTED")) {
					translator.PushTencentMobileGamingITMG_RECORD_PERMISSION(L, TencentMobileGaming.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_GRANTED);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_PERMISSION_Denied")) {
					translator.PushTencentMobileGamingITMG_RECORD_PERMISSION(L, TencentMobileGaming.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_Denied);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_PERMISSION_NotDetermined")) {
					translator.PushTencentMobileGamingITMG_RECORD_PERMISSION(L, TencentMobileGaming.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_NotDetermined);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_PERMISSION_ERROR")) {
					translator.PushTencentMobileGamingITMG_RECORD_PERMISSION(L, TencentMobileGaming.ITMG_RECORD_PERMISSION.ITMG_PERMISSION_ERROR);
				}
				else {
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMG_RECORD_PERMISSION!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMG_RECORD_PERMISSION! Expect number or string, got + " + lua_type);
			}
			return 1;
		}
        
        
		
		
		
    }
}
