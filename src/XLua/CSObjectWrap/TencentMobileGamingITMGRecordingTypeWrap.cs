/*
 * Gives Lua access to the ITMGRecordingType enum. __Register places its two members and a
 * __CastFrom function into a class table bound to the given Lua state's translator. __CastFrom
 * accepts either an integer or an exact member name and pushes the matching enum value as its only
 * result. Everything else makes it raise a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class TencentMobileGamingITMGRecordingTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(TencentMobileGaming.ITMGRecordingType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(TencentMobileGaming.ITMGRecordingType), L, translator, null, null, null, null, null);

		    // The count of three is the two constants plus __CastFrom.
		    Utils.BeginClassRegister(typeof(TencentMobileGaming.ITMGRecordingType), L, null, 3, 0, 0);
			// The boxed value is stored under the member's own name, so the Lua key and the C#
			// identifier are spelled identically.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_AUDIO_RECORDING_SELF", (object)TencentMobileGaming.ITMGRecordingType.ITMG_AUDIO_RECORDING_SELF);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_AUDIO_RECORDING_KTV", (object)TencentMobileGaming.ITMGRecordingType.ITMG_AUDIO_RECORDING_KTV);
            
			
            
			
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(TencentMobileGaming.ITMGRecordingType), L, translator);
        }

		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // The numeric path trusts the caller: the integer is converted without comparing
			    // it to the defined members.
			    translator.PushTencentMobileGamingITMGRecordingType(L, (TencentMobileGaming.ITMGRecordingType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    string str = LuaAPI.lua_tostring(L, 1);
                // Strings must equal a member name character for character.
                // "ITMG_AUDIO_RECORDING_SELF" matches, but the same text in lower case raises the
                // invalid-string error.
                if(str == "ITMG_AUDIO_RECORDING_SELF") 
				{
					translator.PushTencentMobileGamingITMGRecordingType(L, TencentMobileGaming.ITMGRecordingType.ITMG_AUDIO_RECORDING_SELF);
				}
				else if(str == "ITMG_AUDIO_RECORDING_KTV") 
				{
					translator.PushTencentMobileGamingITMGRecordingType(L, TencentMobileGaming.ITMGRecordingType.ITMG_AUDIO_RECORDING_KTV);
				}
				else
				{
					// luaL_error unwinds into Lua, so an unknown name never yields a value.
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMGRecordingType!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMGRecordingType! Expect number or string, got + " + lua_type);
			}
            // Reached only after one successful push, so the Lua caller receives one result.
            return 1;
        }
		
		
		
		
		
    }
}
