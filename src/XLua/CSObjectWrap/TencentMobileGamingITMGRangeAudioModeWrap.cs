/*
 * Makes the ITMGRangeAudioMode enum readable from Lua. __Register stores both members as named
 * constants, alongside a __CastFrom function, in a class table for the given Lua state. __CastFrom
 * converts a Lua number or exact member name into the enum and pushes it. Both methods find the
 * translator for the state. The constant list and the string branches must name the same members.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class TencentMobileGamingITMGRangeAudioModeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(TencentMobileGaming.ITMGRangeAudioMode), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(TencentMobileGaming.ITMGRangeAudioMode), L, translator, null, null, null, null, null);

		    // The count of three is the two constants plus __CastFrom; it must grow with any added
		    // member.
		    Utils.BeginClassRegister(typeof(TencentMobileGaming.ITMGRangeAudioMode), L, null, 3, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_RANGE_AUDIO_MODE_WORLD", (object)TencentMobileGaming.ITMGRangeAudioMode.ITMG_RANGE_AUDIO_MODE_WORLD);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_RANGE_AUDIO_MODE_TEAM", (object)TencentMobileGaming.ITMGRangeAudioMode.ITMG_RANGE_AUDIO_MODE_TEAM);
            
			
            
			
			
			
			// Placed before EndClassRegister so the function joins the constants in the same class
			// table.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(TencentMobileGaming.ITMGRangeAudioMode), L, translator);
        }

		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // Any integer is cast directly, so __CastFrom(5) still produces an
			    // ITMGRangeAudioMode even though neither registered name carries that value here.
			    translator.PushTencentMobileGamingITMGRangeAudioMode(L, (TencentMobileGaming.ITMGRangeAudioMode)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    string str = LuaAPI.lua_tostring(L, 1);
                // Only the two full member names match, compared exactly and case-sensitively; a
                // shortened form such as "WORLD" raises the invalid-string error.
                if(str == "ITMG_RANGE_AUDIO_MODE_WORLD") 
				{
					translator.PushTencentMobileGamingITMGRangeAudioMode(L, TencentMobileGaming.ITMGRangeAudioMode.ITMG_RANGE_AUDIO_MODE_WORLD);
				}
				else if(str == "ITMG_RANGE_AUDIO_MODE_TEAM") 
				{
					translator.PushTencentMobileGamingITMGRangeAudioMode(L, TencentMobileGaming.ITMGRangeAudioMode.ITMG_RANGE_AUDIO_MODE_TEAM);
				}
				else
				{
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMGRangeAudioMode!");
				}
			}
			else
			{
				// Tables, booleans and nil all land here; luaL_error throws into Lua, so nothing
				// after this runs.
				return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMGRangeAudioMode! Expect number or string, got + " + lua_type);
			}
            // Exactly one value is left on the stack as the result.
            return 1;
        }
		
		
		
		
		
    }
}
