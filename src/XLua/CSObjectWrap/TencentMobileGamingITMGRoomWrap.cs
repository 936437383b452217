/*
 * Binds the room type to Lua so scripts can call its instance methods and subscribe to its
 * room-type change event. __Register fills one object table with fifteen entries: fourteen method
 * wrappers and one event accessor. The class table's creator only raises an error, so scripts must
 * receive a room object from C# rather than build one. Each method wrapper reads the receiver from
 * stack slot 1 and its arguments from the following slots, converting ints, strings and bytes with
 * direct stack reads and arrays, lists and enums through the translator, then pushes one result.
 * The event accessor takes "+" or "-" plus a callback and adds or removes that callback on the C#
 * event.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap {
    public class TencentMobileGamingITMGRoomWrap {
        public static void __Register(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(TencentMobileGaming.ITMGRoom);
            // The 15 counts every entry registered below, including the event accessor. The
            // accessor is stored under METHOD_IDX like a method, so Lua reaches it with colon
            // syntax.
            Utils.BeginObjectRegister(type, L, translator, 0, 15, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetQualityTips", _m_GetQualityTips);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ChangeRoomType", _m_ChangeRoomType);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomType", _m_GetRoomType);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomID", _m_GetRoomID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateAudioRecvRange", _m_UpdateAudioRecvRange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateSelfPosition", _m_UpdateSelfPosition);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartRoomSharing", _m_StartRoomSharing);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopRoomSharing", _m_StopRoomSharing);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SwitchRoom", _m_SwitchRoom);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendCustomData", _m_SendCustomData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopSendCustomData", _m_StopSendCustomData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetServerAudioRouteSendOperateType", _m_SetServerAudioRouteSendOperateType);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurrentSendAudioRoute", _m_GetCurrentSendAudioRoute);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurrentRecvAudioRoute", _m_GetCurrentRecvAudioRoute);
            // The event is exposed as a callable entry rather than a field, so a script writes
            // room:OnChangeRoomtypeCallback("+", fn) to subscribe and "-" to unsubscribe.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnChangeRoomtypeCallback", _e_OnChangeRoomtypeCallback);
            
            
            
            
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // No static members are registered before EndClassRegister, so the class table only
            // carries the constructor stub.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            
			
			
            
            Utils.EndClassRegister(type, L, translator);
        }

        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            // A script that calls the type like a constructor gets this Lua error instead of an
            // object.
            return LuaAPI.luaL_error(L, "TencentMobileGaming.ITMGRoom does not have a constructor!");
            
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetQualityTips(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			// Slot 1 is the receiver, placed there by a script's colon call such as
			// room:GetQualityTips(). The cast throws for an object of another type, and the catch
			// reports that as a Lua error.
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    string gen_ret = gen_to_be_invoked.GetQualityTips(  );
                    // The string result goes out with lua_pushstring as the single return value.
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ChangeRoomType(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            // The enum argument is not read with a raw stack call. It goes through the
            // translator's out-parameter Get for the enum type, which converts the Lua value in
            // slot 2.
            TencentMobileGaming.ITMGRoomType _roomType;translator.Get(L, 2, out _roomType);
            
            
                
                {
                    int gen_ret = gen_to_be_invoked.ChangeRoomType( _roomType );
                    // The int status from the C# call is returned unchanged.
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetRoomType(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    int gen_ret = gen_to_be_invoked.GetRoomType(  );
                    // The room type is returned as an int, not as the enum type taken by
                    // ChangeRoomType.
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetRoomID(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    string gen_ret = gen_to_be_invoked.GetRoomID(  );
                    LuaAPI.lua_pushstring(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateAudioRecvRange(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            // xlua_tointeger reads slot 2 as an int. The range is passed on without any bounds
            // check in the wrapper.
            int _audioRecvRange = LuaAPI.xlua_tointeger(L, 2);
            
            
                
                {
                    int gen_ret = gen_to_be_invoked.UpdateAudioRecvRange( _audioRecvRange );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateSelfPosition(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            // Slots 2 to 5 are fetched with GetObject and the requested array type, so the
            // translator performs the conversion. The position is an int array and the other three
            // are float arrays, and all four go to the call in slot order: position, face
            // orientation, forward axis, right axis.
            int[] _pos = (int[])translator.GetObject(L, 2, typeof(int[]));
            float[] _faceOrientation = (float[])translator.GetObject(L, 3, typeof(float[]));
            float[] _axisForward = (float[])translator.GetObject(L, 4, typeof(float[]));
            float[] _axisRight = (float[])translator.GetObject(L, 5, typeof(float[]));
            
            
                
                {
                    // All four arrays reach the C# method in the order they were read.
                    int gen_ret = gen_to_be_invoked.UpdateSelfPosition( _pos, _faceOrientation, _axisForward, _axisRight );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StartRoomSharing(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            string _appid = LuaAPI.lua_tostring(L, 2);
            string _openid = LuaAPI.lua_tostring(L, 3);
            // The access token is read with lua_tobytes, so it arrives as a byte array rather than
            // as text. The app id and open id are read as strings from slots 2 and 3.
            byte[] _accessToken = LuaAPI.lua_tobytes(L, 4);
            
            
                
                {
                    int gen_ret = gen_to_be_invoked.StartRoomSharing( _appid, _openid, _accessToken );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StopRoomSharing(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // This call takes no arguments beyond the receiver and returns only the status
                    // int.
                    int gen_ret = gen_to_be_invoked.StopRoomSharing(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SwitchRoom(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            // The room id comes from slot 2 and the token bytes from slot 3, so scripts call
            // room:SwitchRoom(id, token).
            string _roomID = LuaAPI.lua_tostring(L, 2);
            byte[] _accessToken = LuaAPI.lua_tobytes(L, 3);
            
            
                
                {
                    int gen_ret = gen_to_be_invoked.SwitchRoom( _roomID, _accessToken );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SendCustomData(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            // The data bytes come from slot 2 and the length separately from slot 3, and the
            // wrapper does not derive one from the other. A call such as room:SendCustomData(data,
            // 4) passes 4 whatever the byte array's actual size.
            byte[] _customData = LuaAPI.lua_tobytes(L, 2);
            int _customDataLength = LuaAPI.xlua_tointeger(L, 3);
            
            
                
                {
                    int gen_ret = gen_to_be_invoked.SendCustomData( _customData, _customDataLength );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_StopSendCustomData(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // Like StopRoomSharing, this call reads only the receiver.
                    int gen_ret = gen_to_be_invoked.StopSendCustomData(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetServerAudioRouteSendOperateType(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            // On the Lua side the arguments run: send type, send route list, receive type, receive
            // route list, in slots 2 to 5. The enum slots go through translator.Get and the string
            // arrays through GetObject.
            TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE _sendType;translator.Get(L, 2, out _sendType);
            string[] _sendRoute = (string[])translator.GetObject(L, 3, typeof(string[]));
            TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE _recvType;translator.Get(L, 4, out _recvType);
            string[] _recvRoute = (string[])translator.GetObject(L, 5, typeof(string[]));
            
            
                
                {
                    int gen_ret = gen_to_be_invoked.SetServerAudioRouteSendOperateType( _sendType, _sendRoute, _recvType, _recvRoute );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetCurrentSendAudioRoute(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            // The List<string> argument is obtained through GetObject with the generic list type,
            // so the translator decides how the Lua value in slot 2 becomes that list.
            System.Collections.Generic.List<string> _sendRoute = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
            
            
                
                {
                    TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE gen_ret = gen_to_be_invoked.GetCurrentSendAudioRoute( _sendRoute );
                    // The enum result is pushed with the translator's push helper for this
                    // specific enum type, not with a generic object push.
                    translator.PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_SEND_TYPE(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetCurrentRecvAudioRoute(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
            // This mirrors the send-route query. A list comes from slot 2, and the receive-type
            // enum is pushed with its own helper.
            System.Collections.Generic.List<string> _recvRoute = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
            
            
                
                {
                    TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE gen_ret = gen_to_be_invoked.GetCurrentRecvAudioRoute( _recvRoute );
                    translator.PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPE(L, gen_ret);
                    
                
                
                
                return 1;
            }
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        
        
        
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_OnChangeRoomtypeCallback(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
			    // The argument count is read so that only the three-slot form (receiver, operator
			    // string, callback) reaches the add or remove branches.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.ITMGRoom gen_to_be_invoked = (TencentMobileGaming.ITMGRoom)translator.FastGetCSObj(L, 1);
                // Slot 3 is converted to a QAVCallback delegate before the count or the operator
                // is checked. If that yields null, the error names argument 3, even when the
                // operator in slot 2 is also wrong.
                TencentMobileGaming.QAVCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVCallback>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVCallback!");
                }
                
                if(gen_param_count == 3)
                {
                
                    // xlua_is_eq_str compares the Lua value in slot 2 with the operator text, and
                    // "+" attaches the delegate to the C# event.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnChangeRoomtypeCallback += gen_delegate;
                        // Returning 0 tells Lua that nothing was pushed back to the script.
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        // C# delegate removal drops the last subscription that compares equal and
                        // does nothing if none matches. A "-" therefore only undoes a "+" whose
                        // delegate compares equal to this one.
                        gen_to_be_invoked.OnChangeRoomtypeCallback -= gen_delegate;
                        return 0;
                    }
                
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // This is reached when the count isn't 3 or slot 2 is neither "+" nor "-". For
            // example, room:OnChangeRoomtypeCallback("*", fn) has three slots but matches no
            // branch and ends here with a Lua error.
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.ITMGRoom.OnChangeRoomtypeCallback!");
            return 0;
        }
        
        
        
		
		
		
		
    }
}
