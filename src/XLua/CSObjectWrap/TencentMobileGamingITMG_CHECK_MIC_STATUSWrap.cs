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
    public class TencentMobileGamingITMG_CHECK_MIC_STATUSWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.ITMG_CHECK_MIC_STATUS);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, 
				    -1);
			Utils.EndObjectRegister(type, L, translator, null, null, null,
                    null, null);

		    Utils.BeginClassRegister(type, L, null, 7, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_CHECK_MIC_STATUS_MIC_AVAILABLE", TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_MIC_AVAILABLE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_CHECK_MIC_STATUS_ERROR_FUNC", TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_ERROR_FUNC);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_CHECK_MIC_STATUS_NO_GRANTED", TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_NO_GRANTED);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_CHECK_MIC_STATUS_INVALID_MIC", TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_INVALID_MIC);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_CHECK_MIC_STATUS_JNI_ERROR", TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_JNI_ERROR);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_CHECK_MIC_STATUS_NOT_INIT", TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_NOT_INIT);
			
			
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
				translator.PushTencentMobileGamingITMG_CHECK_MIC_STATUS(L, (TencentMobileGaming.ITMG_CHECK_MIC_STATUS)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_CHECK_MIC_STATUS_MIC_AVAILABLE")) {
					translator.PushTencentMobileGamingITMG_CHECK_MIC_STATUS(L, TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_MIC_AVAILABLE);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_CHECK_MIC_STATUS_ERROR_FUNC")) {
					translator.PushTencentMobileGamingITMG_CHECK_MIC_STATUS(L, TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_ERROR_FUNC);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_CHECK_MIC_STATUS_NO_GRANTED")) {
					translator.PushTencentMobileGamingITMG_CHECK_MIC_STATUS(L, TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_NO_GRANTED);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_CHECK_MIC_STATUS_INVALID_MIC")) {
					translator.PushTencentMobileGamingITMG_CHECK_MIC_STATUS(L, TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_INVALID_MIC);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_CHECK_MIC_STATUS_JNI_ERROR")) {
					translator.PushTencentMobileGamingITMG_CHECK_MIC_STATUS(L, TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_JNI_ERROR);
				}
				else if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_CHECK_MIC_STATUS_NOT_INIT")) {
					translator.PushTencentMobileGamingITMG_CHECK_MIC_STATUS(L, TencentMobileGaming.ITMG_CHECK_MIC_STATUS.ITMG_CHECK_MIC_STATUS_NOT_INIT);
				}
				else {
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMG_CHECK_MIC_STATUS!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMG_CHECK_MIC_STATUS! Expect number or string, got + " + lua_type);
			}
			return 1;
		}
        
        
		
		
		
    }
}
