/*
 * Publishes the ITMGRoomType enum to Lua. __Register writes its three members as named constants,
 * plus a __CastFrom converter, into a class table for the Lua state. __CastFrom reads its first
 * Lua argument: an integer is cast directly, while a string is matched against the three member
 * names. Either way the resulting enum value is pushed as the single result. To keep Lua and C# in
 * step, the registration list and the string branches must list the same names.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class TencentMobileGamingITMGRoomTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(TencentMobileGaming.ITMGRoomType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(TencentMobileGaming.ITMGRoomType), L, translator, null, null, null, null, null);

		    // The count of four is the three constants plus __CastFrom.
		    Utils.BeginClassRegister(typeof(TencentMobileGaming.ITMGRoomType), L, null, 4, 0, 0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_TYPE_FLUENCY", (object)TencentMobileGaming.ITMGRoomType.ITMG_ROOM_TYPE_FLUENCY);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_TYPE_STANDARD", (object)TencentMobileGaming.ITMGRoomType.ITMG_ROOM_TYPE_STANDARD);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_TYPE_HIGHQUALITY", (object)TencentMobileGaming.ITMGRoomType.ITMG_ROOM_TYPE_HIGHQUALITY);
            
			
            
			
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(TencentMobileGaming.ITMGRoomType), L, translator);
        }

		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // Numbers skip all name checks, so any integer becomes an ITMGRoomType, including
			    // values matching none of the three names.
			    translator.PushTencentMobileGamingITMGRoomType(L, (TencentMobileGaming.ITMGRoomType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    string str = LuaAPI.lua_tostring(L, 1);
                // The branches are tried in declaration order and compare exactly. A string that
                // matches none of them raises the invalid-string error instead of pushing
                // anything.
                if(str == "ITMG_ROOM_TYPE_FLUENCY") 
				{
					translator.PushTencentMobileGamingITMGRoomType(L, TencentMobileGaming.ITMGRoomType.ITMG_ROOM_TYPE_FLUENCY);
				}
				else if(str == "ITMG_ROOM_TYPE_STANDARD") 
				{
					translator.PushTencentMobileGamingITMGRoomType(L, TencentMobileGaming.ITMGRoomType.ITMG_ROOM_TYPE_STANDARD);
				}
				else if(str == "ITMG_ROOM_TYPE_HIGHQUALITY") 
				{
					translator.PushTencentMobileGamingITMGRoomType(L, TencentMobileGaming.ITMGRoomType.ITMG_ROOM_TYPE_HIGHQUALITY);
				}
				else
				{
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMGRoomType!");
				}
			}
			else
			{
				// Any Lua type other than number or string ends here. The message appends the
				// LuaTypes value, so a table argument reports its type name.
				return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMGRoomType! Expect number or string, got + " + lua_type);
			}
            // One pushed value is returned to Lua.
            return 1;
        }
		
		
		
		
		
    }
}
