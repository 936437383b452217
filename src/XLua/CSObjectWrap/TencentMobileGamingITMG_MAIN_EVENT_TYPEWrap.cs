/*
 * Lets Lua code name and convert values of the ITMG_MAIN_EVENT_TYPE enum. __Register fills a class
 * table for the given Lua state with eight boxed constants and a __CastFrom function, bracketed by
 * the Begin and End class calls. __CastFrom takes its first Lua argument and branches on its type:
 * a number is cast straight to the enum, and a string is compared against the eight member names
 * in order. A match is pushed as the single result; anything else raises a Lua error. Adding a
 * member means editing three places that must agree: the count, a RegisterObject line and a string
 * branch.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class TencentMobileGamingITMG_MAIN_EVENT_TYPEWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The object side is registered empty: no methods, getters or setters are supplied for
			// values of this enum.
			Utils.BeginObjectRegister(typeof(TencentMobileGaming.ITMG_MAIN_EVENT_TYPE), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(TencentMobileGaming.ITMG_MAIN_EVENT_TYPE), L, translator, null, null, null, null, null);

		    // The count of nine is the eight constants registered below plus __CastFrom.
		    Utils.BeginClassRegister(typeof(TencentMobileGaming.ITMG_MAIN_EVENT_TYPE), L, null, 9, 0, 0);
			// Each constant is keyed by its exact C# member name, so Lua code must use the long
			// prefixed form.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_MAIN_EVENT_TYPE_NUMBER_OF_USERS_UPDATE", (object)TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_NUMBER_OF_USERS_UPDATE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_MAIN_EVENT_TYPE_NUMBER_OF_AUDIOSTREAMS_UPDATE", (object)TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_NUMBER_OF_AUDIOSTREAMS_UPDATE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_MAIN_EVENT_TYPE_SWITCH_ROOM", (object)TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_SWITCH_ROOM);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_MAIN_EVENT_TYPE_SERVER_AUDIO_ROUTE_EVENT", (object)TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_SERVER_AUDIO_ROUTE_EVENT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_MAIN_EVENT_TYPE_CUSTOMDATA_UPDATE", (object)TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_CUSTOMDATA_UPDATE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_MAIN_EVENT_TYPE_REALTIME_ASR", (object)TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_REALTIME_ASR);
			// The key is spelled EVNET, exactly as the member is declared. Lua code must use that
			// spelling, because both this key and the matching string branch in __CastFrom use it.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR", (object)TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_MAIN_EVENT_TYPE_CHANGETEAMID", (object)TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_CHANGETEAMID);
            
			
            
			
			
			
			// Added last so the class table holds both the constants and the converter before
			// EndClassRegister closes it.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(TencentMobileGaming.ITMG_MAIN_EVENT_TYPE), L, translator);
        }

		/// <summary>
		/// Called from the Lua runtime through this attribute, so the method must stay static and
		/// keep this signature.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			// Only numbers and strings are accepted; the type is read once and drives the whole
			// branch.
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // An event code arriving as an integer is cast without validation. A value outside
			    // the eight members still yields an ITMG_MAIN_EVENT_TYPE and is pushed.
			    translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, (TencentMobileGaming.ITMG_MAIN_EVENT_TYPE)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    string str = LuaAPI.lua_tostring(L, 1);
                // Comparisons are ordinal and case-sensitive. A string that differs in case or
                // spelling from every member falls through to the error.
                if(str == "ITMG_MAIN_EVENT_TYPE_NUMBER_OF_USERS_UPDATE") 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_NUMBER_OF_USERS_UPDATE);
				}
				else if(str == "ITMG_MAIN_EVENT_TYPE_NUMBER_OF_AUDIOSTREAMS_UPDATE") 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_NUMBER_OF_AUDIOSTREAMS_UPDATE);
				}
				else if(str == "ITMG_MAIN_EVENT_TYPE_SWITCH_ROOM") 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_SWITCH_ROOM);
				}
				else if(str == "ITMG_MAIN_EVENT_TYPE_SERVER_AUDIO_ROUTE_EVENT") 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_SERVER_AUDIO_ROUTE_EVENT);
				}
				else if(str == "ITMG_MAIN_EVENT_TYPE_CUSTOMDATA_UPDATE") 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_CUSTOMDATA_UPDATE);
				}
				else if(str == "ITMG_MAIN_EVENT_TYPE_REALTIME_ASR") 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_REALTIME_ASR);
				}
				else if(str == "ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR") 
				{
					// Matching here requires the EVNET spelling; the text
					// "ITMG_MAIN_EVENT_TYPE_ROOM_MANAGEMENT_OPERATOR" matches no branch and raises
					// the invalid-string error.
					translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR);
				}
				else if(str == "ITMG_MAIN_EVENT_TYPE_CHANGETEAMID") 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE.ITMG_MAIN_EVENT_TYPE_CHANGETEAMID);
				}
				else
				{
					// luaL_error raises a Lua error and does not return to this method, so no
					// value is pushed.
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMG_MAIN_EVENT_TYPE!");
				}
			}
			else
			{
				// Reached for nil, booleans, tables, functions and userdata; the reported type
				// comes from the LuaTypes value read above.
				return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMG_MAIN_EVENT_TYPE! Expect number or string, got + " + lua_type);
			}
            // Each successful branch pushed one enum value, which Lua receives as the call's only
            // result.
            return 1;
        }
		
		
		
		
		
    }
}
