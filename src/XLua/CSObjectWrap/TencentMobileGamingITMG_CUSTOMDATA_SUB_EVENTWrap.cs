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
    public class TencentMobileGamingITMG_CUSTOMDATA_SUB_EVENTWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, 
				    -1);
			Utils.EndObjectRegister(type, L, translator, null, null, null,
                    null, null);

		    Utils.BeginClassRegister(type, L, null, 2, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX,"ITMG_CUSTOMDATA_AV_SUB_EVENT_UPDATE", TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT.ITMG_CUSTOMDATA_AV_SUB_EVENT_UPDATE);
			
			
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
				translator.PushTencentMobileGamingITMG_CUSTOMDATA_SUB_EVENT(L, (TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT)LuaAPI.xlua_tointeger(L, 1));
			}
			else if (lua_type == LuaTypes.LUA_TSTRING)
			{
				if (LuaAPI.xlua_is_eq_str(L, 1, "ITMG_CUSTOMDATA_AV_SUB_EVENT_UPDATE")) {
					translator.PushTencentMobileGamingITMG_CUSTOMDATA_SUB_EVENT(L, TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT.ITMG_CUSTOMDATA_AV_SUB_EVENT_UPDATE);
				}
				else {
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT! Expect number or string, got + " + lua_type);
			}
			return 1;
		}
        
        
		
		
		
    }
}
