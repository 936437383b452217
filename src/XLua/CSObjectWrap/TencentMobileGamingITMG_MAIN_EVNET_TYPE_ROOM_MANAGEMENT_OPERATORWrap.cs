/*
 * Exposes the C# enum ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR to Lua through xLua.
 * __Register runs against one Lua state. It builds an empty instance side and a class table that
 * holds the nine enum values as named constants, plus a __CastFrom function. __CastFrom converts a
 * Lua number or member-name string into the enum and pushes it back through the translator tied to
 * that state. Both methods fetch the translator from ObjectTranslatorPool with the same state
 * pointer, so that state must already have a translator in the pool.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using XLua;


namespace XLua.CSObjectWrap
{
    public class TencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATORWrap 
    {

        /// <summary>
        /// Must run once per Lua state before Lua code touches this enum; object registration has
        /// to be opened and closed before class registration starts.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR);
			// The four zero counts declare no metamethods, methods, getters or setters, which
			// matches the empty block before EndObjectRegister.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			// The null arguments register no custom handlers for the instance side, so enum values
			// carry no wrapper-specific methods in Lua.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The 10 sizes the class table for its fields: nine enum constants plus __CastFrom.
		    // Adding a member means raising it; the zeros declare no static getters or setters.
		    Utils.BeginClassRegister(type, L, null, 10, 0, 0);
			// Each Lua key repeats the C# member name letter for letter, so Lua scripts must use
			// exactly these spellings.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGEMENT_CAPTURE_OP", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_CAPTURE_OP);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGEMENT_PLAY_OP", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_PLAY_OP);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGEMENT_AUDIO_SEND_OP", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_AUDIO_SEND_OP);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGEMENT_AUDIO_REC_OP", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_AUDIO_REC_OP);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGEMENT_MIC_OP", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_MIC_OP);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGEMENT_SPEAKER_OP", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_SPEAKER_OP);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGEMENT_GET_MIC_STATE", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_GET_MIC_STATE);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGEMENT_GET_SPEAKER_STATE", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_GET_SPEAKER_STATE);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITMG_ROOM_MANAGERMENT_FOBIN_OP", TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGERMENT_FOBIN_OP);
			
			// Lets Lua turn a raw number or a name string into this enum type.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
			Utils.EndClassRegister(type, L, translator);
        }

        
        /// <summary>
        /// The attribute lets this static method be handed to native Lua as a callback on
        /// ahead-of-time platforms such as IL2CPP.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Only stack slot 1 is inspected; any further arguments are ignored.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // The integer is cast straight to the enum with no range check. For example, 42
                // yields an enum holding 42 even if no member has that value.
                translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, (TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR)LuaAPI.xlua_tointeger(L, 1));
            }
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // Names are compared one by one in declaration order. Matching is exact, so a
                // lowercase or partial name falls through to the error branch.
                if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGEMENT_CAPTURE_OP")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_CAPTURE_OP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGEMENT_PLAY_OP")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_PLAY_OP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGEMENT_AUDIO_SEND_OP")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_AUDIO_SEND_OP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGEMENT_AUDIO_REC_OP")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_AUDIO_REC_OP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGEMENT_MIC_OP")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_MIC_OP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGEMENT_SPEAKER_OP")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_SPEAKER_OP);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGEMENT_GET_MIC_STATE")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_GET_MIC_STATE);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGEMENT_GET_SPEAKER_STATE")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGEMENT_GET_SPEAKER_STATE);
				}
				else if(LuaAPI.xlua_is_eq_str(L, 1, "ITMG_ROOM_MANAGERMENT_FOBIN_OP")) 
				{
					translator.PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR.ITMG_ROOM_MANAGERMENT_FOBIN_OP);
				}
				else
				{
					// No value is pushed; luaL_error raises a Lua error, and its result is
					// returned by convention.
					return LuaAPI.luaL_error(L, "invalid string for TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR!");
				}
            }
            else
            {
                // Reached for nil, booleans, tables and any other non-number, non-string argument;
                // the message appends the LuaTypes value it received.
                return LuaAPI.luaL_error(L, "invalid lua type for TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR! Expect number or string, got + " + lua_type);
            }

            // Exactly one value, the converted enum, was pushed by whichever branch matched.
            return 1;
        }
    }
}
