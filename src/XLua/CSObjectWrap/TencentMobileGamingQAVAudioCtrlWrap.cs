/*
 * Exposes TencentMobileGaming.QAVAudioCtrl to Lua through xLua. __Register binds 34 instance
 * methods, two event accessors, two static callbacks and the constructor __CreateInstance to the
 * type for a given Lua state. Each instance wrapper follows the same steps: find the
 * ObjectTranslator for the state, read self from stack slot 1, convert the later slots to C#
 * values, call the matching QAVAudioCtrl member, push its int or bool result and return how many
 * values it pushed. The event entries take a "+" or "-" string and a delegate, and add it to or
 * remove it from the C# event. Every wrapper catches C# exceptions and raises them as Lua errors
 * that carry the exception text.
 */
using System;
using UnityEngine;
using XLua;
using TencentMobileGaming;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members: the registration routine and the lua_CSFunction callbacks it
    /// installs. No state is kept between calls, because each callback gets everything it needs
    /// from the Lua stack and the translator pool.
    /// </summary>
    public class TencentMobileGamingQAVAudioCtrlWrap
    {
		/// <summary>
		/// Binds every wrapper below under its Lua-visible name for the state L. Lua code can reach
		/// these functions only after this has run for that state. The begin and end calls for the
		/// object part must stay paired, and so must the begin and end calls for the class part.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// The translator is looked up per Lua state, so all wrappers registered here share the
			// object mapping that belongs to L.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.QAVAudioCtrl);
			// The 36 here equals the number of RegisterFunc calls before EndObjectRegister: 34
			// methods plus the two event entries. Keep the two in step when an entry is added or
			// removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 36, 0, 0, -1);
			
			
			// Each string is the key Lua code uses, so it must match the call site exactly. Lua
			// calls these with colon syntax, ctrl:EnableMic(true), which places the instance in
			// slot 1 and the arguments after it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioCaptureDevice", _m_EnableAudioCaptureDevice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioPlayDevice", _m_EnableAudioPlayDevice);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAudioCaptureDeviceEnabled", _m_IsAudioCaptureDeviceEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAudioPlayDeviceEnabled", _m_IsAudioPlayDeviceEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioSend", _m_EnableAudioSend);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioRecv", _m_EnableAudioRecv);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAudioSendEnabled", _m_IsAudioSendEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAudioRecvEnabled", _m_IsAudioRecvEnabled);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckDeviceMuteState", _m_CheckDeviceMuteState);
			// EnableMic and EnableSpeaker sit beside the lower-level device, send and receive
			// toggles above. Each of these is a separate entry and a separate wrapper below.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableMic", _m_EnableMic);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMicState", _m_GetMicState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableSpeaker", _m_EnableSpeaker);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerState", _m_GetSpeakerState);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMicLevel", _m_GetMicLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetMicVolume", _m_SetMicVolume);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMicVolume", _m_GetMicVolume);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerLevel", _m_GetSpeakerLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSpeakerVolume", _m_SetSpeakerVolume);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerVolume", _m_GetSpeakerVolume);
			// The ByOpenID, blacklist and same-team entries all take a string openId as their
			// first Lua argument after self.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSpeakerVolumeByOpenID", _m_SetSpeakerVolumeByOpenID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerVolumeByOpenID", _m_GetSpeakerVolumeByOpenID);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVolumeById", _m_GetVolumeById);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableLoopBack", _m_EnableLoopBack);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddAudioBlackList", _m_AddAudioBlackList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveAudioBlackList", _m_RemoveAudioBlackList);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSendStreamLevel", _m_GetSendStreamLevel);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRecvStreamLevel", _m_GetRecvStreamLevel);
			// The spatializer group (init, enable, query, team add and remove) and
			// SetAudioMixCount each map to their own QAVAudioCtrl method, with no order of calls
			// enforced here.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitSpatializer", _m_InitSpatializer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableSpatializer", _m_EnableSpatializer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsEnableSpatializer", _m_IsEnableSpatializer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAudioMixCount", _m_SetAudioMixCount);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddSameTeamSpatializer", _m_AddSameTeamSpatializer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveSameTeamSpatializer", _m_RemoveSameTeamSpatializer);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioDispatcher", _m_EnableAudioDispatcher);
            
			
			// The events are registered as ordinary methods, so Lua subscribes with
			// ctrl:OnAudioRouteChangeComplete("+", fn) and unsubscribes with "-". Self is slot 1,
			// the sign is slot 2 and the delegate is slot 3.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioRouteChangeComplete", _e_OnAudioRouteChangeComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnIOSMuteSwitchResult", _e_OnIOSMuteSwitchResult);
			
			
			// Null is passed for every optional handler, so the 36 functions registered above are
			// all that is supplied for instances here.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // Class-level registration installs __CreateInstance as the constructor that Lua calls
		    // through the type. The static functions that follow are reached on the type itself.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 3, 0, 0);
			// The static callbacks are called as QAVAudioCtrl.s_OnAudioRouteChangeComplete(route)
			// with no instance, so their wrappers read arguments from slot 1.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "s_OnAudioRouteChangeComplete", _m_s_OnAudioRouteChangeComplete_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "s_OnIOSMuteSwitchResult", _m_s_OnIOSMuteSwitchResult_xlua_st_);
			
           
			
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// MonoPInvokeCallback marks each wrapper so native Lua can call it as a lua_CSFunction
        /// under AOT builds. This wrapper builds a new QAVAudioCtrl and hands it to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				// The constructor is accepted only when the stack holds exactly one value. Any
				// other count skips creation and reaches the "invalid arguments" error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
				    
					TencentMobileGaming.QAVAudioCtrl gen_ret = new TencentMobileGaming.QAVAudioCtrl();
					// The translator wraps the new object for Lua. Returning 1 tells Lua that one
					// value, the instance, was pushed.
					translator.Push(L, gen_ret);
					return 1;
				}
				
            } catch(System.Exception gen_e) {
                // String concatenation uses the exception's ToString, so the Lua error text holds
                // the exception type, message and stack trace after the "c# exception:" prefix.
                // luaL_error raises the Lua error, and its return value only satisfies the int
                // signature.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count check failed and no exception was thrown.
            return LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVAudioCtrl constructor!");
            
        }
        
        /// <summary>
        /// Turns audio capture on or off and pushes the int result of EnableAudioCaptureDevice.
        /// Lua: n = ctrl:EnableAudioCaptureDevice(true).
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioCaptureDevice(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // FastGetCSObj reads the instance from slot 1. If the object there is not a
                // QAVAudioCtrl, the cast throws; if it is null, the method call throws. Either way
                // the catch below turns it into a Lua error.
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    // lua_toboolean follows Lua truth rules: only nil, false and a missing
                    // argument give false. So EnableAudioCaptureDevice(0) enables capture, because
                    // 0 is true in Lua.
                    bool _isEnable = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.EnableAudioCaptureDevice( _isEnable );
                        // The int result goes back to Lua as an integer and is not checked here.
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    // Exactly one value was pushed, so the Lua caller receives a single result.
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Mirrors the capture wrapper for the playback device, using the same Lua truth rule on
        /// slot 2. Calling it with no argument passes false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioPlayDevice(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    bool _isEnable = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.EnableAudioPlayDevice( _isEnable );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no Lua arguments beyond self and pushes the bool result of
        /// IsAudioCaptureDeviceEnabled as a Lua boolean. Any extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsAudioCaptureDeviceEnabled(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsAudioCaptureDeviceEnabled(  );
                        // lua_pushboolean turns the C# bool into a true Lua boolean, so the result
                        // can go straight into an if test.
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads the playback-device state: self only, one boolean result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsAudioPlayDeviceEnabled(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsAudioPlayDeviceEnabled(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a truthy or falsy slot 2 to EnableAudioSend and returns its int. A Lua string
        /// such as "false" is still true and so enables sending.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioSend(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    bool _isEnable = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.EnableAudioSend( _isEnable );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as EnableAudioSend but calls EnableAudioRecv. Slot 2 is read with Lua truth
        /// rules.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioRecv(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    bool _isEnable = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.EnableAudioRecv( _isEnable );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the bool from IsAudioSendEnabled, reading nothing beyond self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsAudioSendEnabled(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsAudioSendEnabled(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the bool from IsAudioRecvEnabled, reading nothing beyond self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsAudioRecvEnabled(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsAudioRecvEnabled(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no Lua arguments beyond self and returns CheckDeviceMuteState's int unchanged. Its
        /// meaning is left to the caller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CheckDeviceMuteState(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        int gen_ret = gen_to_be_invoked.CheckDeviceMuteState(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls EnableMic with the truth value of slot 2 and returns its int. Passing nil or
        /// leaving the argument out disables, because both read as false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableMic(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    bool _isEnable = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.EnableMic( _isEnable );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns GetMicState's int as a Lua integer, taking only self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMicState(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        int gen_ret = gen_to_be_invoked.GetMicState(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Calls EnableSpeaker with the truth value of slot 2 and returns its int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableSpeaker(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    bool _isEnable = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.EnableSpeaker( _isEnable );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns GetSpeakerState's int as a Lua integer, taking only self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerState(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        int gen_ret = gen_to_be_invoked.GetSpeakerState(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns GetMicLevel's int as is, taking only self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMicLevel(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        int gen_ret = gen_to_be_invoked.GetMicLevel(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads slot 2 as an int volume and forwards it to SetMicVolume. No range check is made
        /// here, so any limits are up to QAVAudioCtrl. The int result is pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetMicVolume(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    // No Lua type check precedes this conversion; what a non-number in slot 2
                    // turns into is decided by xlua_tointeger.
                    int _volume = LuaAPI.xlua_tointeger(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.SetMicVolume( _volume );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns GetMicVolume's int, taking only self. It pairs with SetMicVolume above.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMicVolume(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        int gen_ret = gen_to_be_invoked.GetMicVolume(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns GetSpeakerLevel's int, taking only self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerLevel(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        int gen_ret = gen_to_be_invoked.GetSpeakerLevel(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads slot 2 as an int volume, calls SetSpeakerVolume and pushes its int result. Range
        /// handling is left to QAVAudioCtrl.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetSpeakerVolume(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    int _volume = LuaAPI.xlua_tointeger(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.SetSpeakerVolume( _volume );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Returns GetSpeakerVolume's int, taking only self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerVolume(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        int gen_ret = gen_to_be_invoked.GetSpeakerVolume(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes two Lua arguments after self, in this order: openId string in slot 2 and int
        /// volume in slot 3. Swapping them at the Lua call site gives the wrong conversions.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetSpeakerVolumeByOpenID(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    // The string is read from slot 2 without a type check, so whatever
                    // lua_tostring yields for the value there is passed straight to the C# method.
                    string _openId = LuaAPI.lua_tostring(L, 2);
                    int _volume = LuaAPI.xlua_tointeger(L, 3);
                    
                        int gen_ret = gen_to_be_invoked.SetSpeakerVolumeByOpenID( _openId, _volume );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads the openId string from slot 2 and pushes the int from GetSpeakerVolumeByOpenID.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerVolumeByOpenID(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    string _openId = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.GetSpeakerVolumeByOpenID( _openId );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Same argument layout as GetSpeakerVolumeByOpenID: openId in slot 2, one int result. It
        /// calls GetVolumeById instead.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetVolumeById(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    string _openId = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.GetVolumeById( _openId );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards the truth value of slot 2 to EnableLoopBack and pushes its int result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableLoopBack(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    bool _isEnable = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.EnableLoopBack( _isEnable );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static entry for s_OnAudioRouteChangeComplete. With no instance, the route int is read
        /// from slot 1, and the wrapper returns 0 because the C# method returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_s_OnAudioRouteChangeComplete_xlua_st_(RealStatePtr L)
		{
		    try {
            
            
            
			    
                {
                    // Slot 1 holds the first argument because
                    // QAVAudioCtrl.s_OnAudioRouteChangeComplete(route) is a dot call with no self.
                    int _newRoute = LuaAPI.xlua_tointeger(L, 1);
                    
                    TencentMobileGaming.QAVAudioCtrl.s_OnAudioRouteChangeComplete( _newRoute );
                    
                    
                    
                    // Returning 0 means the Lua call yields no values.
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Static entry for s_OnIOSMuteSwitchResult. The muted flag is read from slot 1 with Lua
        /// truth rules, so nil or a missing argument passes false. No values are returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_s_OnIOSMuteSwitchResult_xlua_st_(RealStatePtr L)
		{
		    try {
            
            
            
			    
                {
                    bool _muted = LuaAPI.lua_toboolean(L, 1);
                    
                    TencentMobileGaming.QAVAudioCtrl.s_OnIOSMuteSwitchResult( _muted );
                    
                    
                    
                    return 0;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
		
        
		
        /// <summary>
        /// Reads an openId string from slot 2, passes it to AddAudioBlackList and pushes the int
        /// result. RemoveAudioBlackList below takes the same argument.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddAudioBlackList(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    string _openId = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.AddAudioBlackList( _openId );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Counterpart of AddAudioBlackList, with the same slot-2 openId and one int result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveAudioBlackList(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    string _openId = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.RemoveAudioBlackList( _openId );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes no arguments beyond self and pushes GetSendStreamLevel's int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSendStreamLevel(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        int gen_ret = gen_to_be_invoked.GetSendStreamLevel(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Unlike GetSendStreamLevel, this one needs an openId string in slot 2 and returns
        /// GetRecvStreamLevel's int for it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRecvStreamLevel(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    string _openId = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.GetRecvStreamLevel( _openId );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes the string in slot 2 to InitSpatializer and returns its int result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitSpatializer(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    string _slabInfo = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.InitSpatializer( _slabInfo );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Takes two independent flags, slot 2 for enableSpatializer and slot 3 for audioFilter,
        /// each read with Lua truth rules. So ctrl:EnableSpatializer(true) passes true and false,
        /// because the missing third argument reads as false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableSpatializer(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    bool _enableSpatializer = LuaAPI.lua_toboolean(L, 2);
                    bool _audioFilter = LuaAPI.lua_toboolean(L, 3);
                    
                        int gen_ret = gen_to_be_invoked.EnableSpatializer( _enableSpatializer, _audioFilter );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Pushes the bool from IsEnableSpatializer, taking only self.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsEnableSpatializer(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    
                        bool gen_ret = gen_to_be_invoked.IsEnableSpatializer(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads slot 2 as an int player count, forwards it to SetAudioMixCount and pushes the int
        /// result. No bounds are checked here.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetAudioMixCount(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    int _playerCount = LuaAPI.xlua_tointeger(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.SetAudioMixCount( _playerCount );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards the openId in slot 2 to AddSameTeamSpatializer and returns its int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AddSameTeamSpatializer(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    string _openId = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.AddSameTeamSpatializer( _openId );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Counterpart of AddSameTeamSpatializer, using the same slot-2 openId and returning one
        /// int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_RemoveSameTeamSpatializer(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    string _openId = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.RemoveSameTeamSpatializer( _openId );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards the truth value of slot 2 to EnableAudioDispatcher and returns its int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioDispatcher(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
            
			    
                {
                    bool _enable = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.EnableAudioDispatcher( _enable );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
		
		
		
        /// <summary>
        /// Adds or removes a route-change handler on the instance's OnAudioRouteChangeComplete
        /// event. Lua calls ctrl:OnAudioRouteChangeComplete("+", fn) to subscribe and "-" with the
        /// same fn to unsubscribe. Nothing is returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnAudioRouteChangeComplete(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The count is taken before anything is read so the exact-three check below can
                // reject calls that leave out the sign or the delegate.
                int gen_param_count = LuaAPI.lua_gettop(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
                // The delegate is read from slot 3 before the count is checked, so a call missing
                // slot 3 fails with the "#3 need" message rather than the general
                // invalid-arguments one.
                TencentMobileGaming.QAVAudioRouteChangeCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioRouteChangeCallback>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioRouteChangeCallback!");
                }
                
                // Only self, sign and delegate are accepted. With four values, even a valid "+"
                // falls through to the error.
                if (gen_param_count == 3)
                {
                    // The sign must be exactly "+" or "-"; any other string, such as "add",
                    // matches neither branch.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        gen_to_be_invoked.OnAudioRouteChangeComplete += gen_delegate;
                        return 0;
                    }
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        // Under C# delegate equality, removal only takes effect when the delegate
                        // equals one already added. Otherwise the event is left as it was.
                        gen_to_be_invoked.OnAudioRouteChangeComplete -= gen_delegate;
                        return 0;
                    }
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the count is not 3 or the sign is neither "+" nor "-". luaL_error
            // raises the Lua error, so the return 0 after it only satisfies the signature.
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVAudioCtrl.OnAudioRouteChangeComplete!");
            return 0;
        }
        
        /// <summary>
        /// Same subscription protocol as OnAudioRouteChangeComplete, applied to
        /// OnIOSMuteSwitchResult: "+" or "-" in slot 2 and a QAVAudioIOSMuteSwitchResultCallback in
        /// slot 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnIOSMuteSwitchResult(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
                TencentMobileGaming.QAVAudioCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioCtrl)translator.FastGetCSObj(L, 1);
                // The delegate must convert to QAVAudioIOSMuteSwitchResultCallback. A null result
                // stops the call with the "#3 need" error before the sign is looked at.
                TencentMobileGaming.QAVAudioIOSMuteSwitchResultCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioIOSMuteSwitchResultCallback>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioIOSMuteSwitchResultCallback!");
                }
                
                if (gen_param_count == 3)
                {
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+")) 
                    {
                        // The handler is added to the event on this instance only, not on the
                        // static s_OnIOSMuteSwitchResult entry.
                        gen_to_be_invoked.OnIOSMuteSwitchResult += gen_delegate;
                        return 0;
                    }
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-")) 
                    {
                        gen_to_be_invoked.OnIOSMuteSwitchResult -= gen_delegate;
                        return 0;
                    }
                }
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any call that is not exactly (self, "+" or "-", delegate) ends here with a Lua error
            // naming the event.
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVAudioCtrl.OnIOSMuteSwitchResult!");
            return 0;
        }
        
	}
}
