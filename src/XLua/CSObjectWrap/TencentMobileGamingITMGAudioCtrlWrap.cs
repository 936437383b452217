/*
 * Exposes the ITMGAudioCtrl type to Lua through xLua. __Register fills the instance metatable with
 * 34 method callbacks and two event callbacks, then builds a class table with a creator that
 * raises an error and with getters and setters for five static AUDIOROUTE_* fields. Each method
 * callback follows the same path: it finds the ObjectTranslator for the calling Lua state, takes
 * the C# object from stack slot 1, reads the remaining arguments by fixed position, calls the
 * member and pushes its int or bool result back as one Lua value. A C# exception is caught in
 * every callback and raised as a Lua error carrying the exception text, so managed exceptions do
 * not unwind through native Lua frames.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using System;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no state of its own: every member is static, and every callback receives the Lua state
    /// as its only parameter, reading inputs from that state's stack and writing outputs to it.
    /// </summary>
    public class TencentMobileGamingITMGAudioCtrlWrap
    {
        /// <summary>
        /// Must run against the Lua state that scripts will use before they touch ITMGAudioCtrl
        /// values or the class table. The Begin/End pairs bracket two separate phases, instance
        /// side first and class side second, so any new registration belongs between the matching
        /// pair.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
	    // The translator is the per-state bridge between Lua userdata and C# objects. It is looked
	    // up once here and handed to the object-phase calls and to EndClassRegister.
	    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(TencentMobileGaming.ITMGAudioCtrl);
            // Opens the instance-side registration. Every METHOD_IDX entry up to EndObjectRegister
            // is reached from Lua with colon syntax, as in ctrl:GetMicState(), which is why each
            // callback finds self at slot 1.
            Utils.BeginObjectRegister(type, L, translator, 0, 36, 0, 0, -1);
            
            // Each string is the key Lua code calls. Renaming one here changes the Lua-side name
            // without touching the C# member it forwards to.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableMic", _m_EnableMic);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMicState", _m_GetMicState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableSpeaker", _m_EnableSpeaker);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerState", _m_GetSpeakerState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckDeviceMuteState", _m_CheckDeviceMuteState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioCaptureDevice", _m_EnableAudioCaptureDevice);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioPlayDevice", _m_EnableAudioPlayDevice);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAudioCaptureDeviceEnabled", _m_IsAudioCaptureDeviceEnabled);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAudioPlayDeviceEnabled", _m_IsAudioPlayDeviceEnabled);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioSend", _m_EnableAudioSend);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioRecv", _m_EnableAudioRecv);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAudioSendEnabled", _m_IsAudioSendEnabled);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsAudioRecvEnabled", _m_IsAudioRecvEnabled);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMicLevel", _m_GetMicLevel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetMicVolume", _m_SetMicVolume);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMicVolume", _m_GetMicVolume);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerLevel", _m_GetSpeakerLevel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSpeakerVolume", _m_SetSpeakerVolume);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerVolume", _m_GetSpeakerVolume);
            // The ByOpenID pair and GetVolumeById below take a string identifier as the second Lua
            // argument. Their wrappers forward it as read.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetSpeakerVolumeByOpenID", _m_SetSpeakerVolumeByOpenID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerVolumeByOpenID", _m_GetSpeakerVolumeByOpenID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVolumeById", _m_GetVolumeById);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableLoopBack", _m_EnableLoopBack);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddAudioBlackList", _m_AddAudioBlackList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveAudioBlackList", _m_RemoveAudioBlackList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSendStreamLevel", _m_GetSendStreamLevel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRecvStreamLevel", _m_GetRecvStreamLevel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitSpatializer", _m_InitSpatializer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableSpatializer", _m_EnableSpatializer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsEnableSpatializer", _m_IsEnableSpatializer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAudioMixCount", _m_SetAudioMixCount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddSameTeamSpatializer", _m_AddSameTeamSpatializer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveSameTeamSpatializer", _m_RemoveSameTeamSpatializer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioDispatcher", _m_EnableAudioDispatcher);
            
			
            // Events go in the method slot, not as properties, so Lua subscribes by calling them:
            // ctrl:OnAudioRouteChangeComplete("+", fn) adds fn, and the same call with "-" removes
            // it.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioRouteChangeComplete", _e_OnAudioRouteChangeComplete);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnIOSMuteSwitchResult", _e_OnIOSMuteSwitchResult);
            
			
			
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // Opens the class-side table. __CreateInstance is the creator this table uses, so Lua
            // code that tries to construct the type reaches the stub below.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 5, 5);
            // Class getters take no instance. They read the static AUDIOROUTE_* fields on the type
            // itself, so the value Lua sees is whatever the field holds at that moment, including
            // earlier writes from Lua or C#.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AUDIOROUTE_OTHERS", _g_get_AUDIOROUTE_OTHERS);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AUDIOROUTE_BUILDINRECIEVER", _g_get_AUDIOROUTE_BUILDINRECIEVER);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AUDIOROUTE_SPEAKER", _g_get_AUDIOROUTE_SPEAKER);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AUDIOROUTE_HEADPHONE", _g_get_AUDIOROUTE_HEADPHONE);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AUDIOROUTE_BLUETOOTH", _g_get_AUDIOROUTE_BLUETOOTH);
            
            // Each setter key matches a getter key, so all five fields are both readable and
            // writable from Lua. A write changes the static field for all C# code that reads it.
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "AUDIOROUTE_OTHERS", _s_set_AUDIOROUTE_OTHERS);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "AUDIOROUTE_BUILDINRECIEVER", _s_set_AUDIOROUTE_BUILDINRECIEVER);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "AUDIOROUTE_SPEAKER", _s_set_AUDIOROUTE_SPEAKER);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "AUDIOROUTE_HEADPHONE", _s_set_AUDIOROUTE_HEADPHONE);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "AUDIOROUTE_BLUETOOTH", _s_set_AUDIOROUTE_BLUETOOTH);
            
			// Closes the class phase; from here on the class-level getters and setters are
			// reachable from Lua.
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Marks a static callback that the native Lua runtime invokes through a function pointer.
        /// Ahead-of-time compiled builds need this attribute to emit the reverse entry point.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(System.IntPtr L)
        {
			
            // The type offers no constructor to Lua, so instances have to come from C# code.
            // Calling the creator always raises this error instead of returning a value.
            return XLua.LuaDLL.Lua.luaL_error(L, "TencentMobileGaming.ITMGAudioCtrl does not have a constructor!");
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableMic(System.IntPtr L)
        {
            // The try covers the whole body, so a failed lookup, cast, argument read or member
            // call becomes a Lua error instead of an exception escaping into native code.
            try {
			
			// Looked up on each call rather than cached, so the callback serves whichever Lua
			// state invokes it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is self. If it holds something other than an ITMGAudioCtrl, the cast throws
            // InvalidCastException; if it yields null, the member call below throws
            // NullReferenceException. In both cases the catch reports the failure to Lua.
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // Follows Lua truthiness, where only nil and false are false. ctrl:EnableMic(0)
			    // therefore enables, because 0 is true in Lua, and ctrl:EnableMic() with no
			    // argument disables, because the empty slot reads as nil.
			    bool _enable = LuaAPI.lua_toboolean(L, 2);
                // The int result is passed back untouched. This wrapper gives no meaning to the
                // code, so Lua callers have to check it themselves.
                int __cs_ret = __cs_obj.EnableMic( _enable );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                // Returning 1 tells Lua that exactly one value, the pushed result code, is the
                // call's result.
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			// The concatenation calls the exception's ToString, so the Lua error text holds the
			// exception type, message and stack trace after the "c# exception:" prefix.
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMicState(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Nothing reads past slot 1, so extra Lua arguments are ignored rather than
                // rejected.
                int __cs_ret = __cs_obj.GetMicState(  );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableSpeaker(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // Same truthiness rule as EnableMic: ctrl:EnableSpeaker(false) and
			    // ctrl:EnableSpeaker(nil) both pass false.
			    bool _enable = LuaAPI.lua_toboolean(L, 2);
                int __cs_ret = __cs_obj.EnableSpeaker( _enable );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerState(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Takes only self. The int it returns reaches Lua unchanged, whatever its value.
                int __cs_ret = __cs_obj.GetSpeakerState(  );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CheckDeviceMuteState(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Any int, negative values included, is pushed as is; the wrapper never maps it to
                // a boolean.
                int __cs_ret = __cs_obj.CheckDeviceMuteState(  );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioCaptureDevice(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // Only the flag in slot 2 is forwarded. This switch and EnableAudioSend further
			    // down are separate members with separate wrappers.
			    bool _enable = LuaAPI.lua_toboolean(L, 2);
                int __cs_ret = __cs_obj.EnableAudioCaptureDevice( _enable );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioPlayDevice(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // Like the capture switch above, this passes a truthiness-converted flag and
			    // returns the member's int code.
			    bool _enable = LuaAPI.lua_toboolean(L, 2);
                int __cs_ret = __cs_obj.EnableAudioPlayDevice( _enable );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsAudioCaptureDeviceEnabled(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Boolean results go through lua_pushboolean, so Lua sees true or false rather
                // than 1 or 0, unlike the Enable* wrappers, which push an int code.
                bool __cs_ret = __cs_obj.IsAudioCaptureDeviceEnabled(  );
                
                LuaAPI.lua_pushboolean(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsAudioPlayDeviceEnabled(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Mirrors IsAudioCaptureDeviceEnabled for the play side: no arguments beyond self,
                // and one boolean result.
                bool __cs_ret = __cs_obj.IsAudioPlayDeviceEnabled(  );
                
                LuaAPI.lua_pushboolean(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioSend(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // The flag comes from slot 2 under the same truthiness rule: any value other than
			    // nil or false enables.
			    bool _enable = LuaAPI.lua_toboolean(L, 2);
                int __cs_ret = __cs_obj.EnableAudioSend( _enable );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioRecv(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    bool _enable = LuaAPI.lua_toboolean(L, 2);
                // Receive is toggled separately from send. Calling one switch does not change the
                // value forwarded to the other.
                int __cs_ret = __cs_obj.EnableAudioRecv( _enable );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsAudioSendEnabled(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Reports through a boolean, so a Lua caller can test it directly: if
                // ctrl:IsAudioSendEnabled() then ... end.
                bool __cs_ret = __cs_obj.IsAudioSendEnabled(  );
                
                LuaAPI.lua_pushboolean(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsAudioRecvEnabled(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Same shape as IsAudioSendEnabled, for the receive switch.
                bool __cs_ret = __cs_obj.IsAudioRecvEnabled(  );
                
                LuaAPI.lua_pushboolean(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMicLevel(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // A getter with no inputs. The level is an int produced by GetMicLevel and passed
                // through as is.
                int __cs_ret = __cs_obj.GetMicLevel(  );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetMicVolume(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // Read with xlua_tointeger and forwarded with no range or type check in this
			    // wrapper, so any bounds on the volume are left to SetMicVolume.
			    int _volume = LuaAPI.xlua_tointeger(L, 2);
                int __cs_ret = __cs_obj.SetMicVolume( _volume );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMicVolume(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Reads back through a separate member from GetMicLevel above. The two are
                // distinct entries even though both return an int.
                int __cs_ret = __cs_obj.GetMicVolume(  );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerLevel(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Same pattern as GetMicLevel, for the speaker side.
                int __cs_ret = __cs_obj.GetSpeakerLevel(  );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetSpeakerVolume(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // As with SetMicVolume, the integer is forwarded without clamping; the int the
			    // member returns is what Lua gets back.
			    int _volume = LuaAPI.xlua_tointeger(L, 2);
                int __cs_ret = __cs_obj.SetSpeakerVolume( _volume );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerVolume(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Returns the speaker volume as an int; nothing here ties it to the value last
                // passed to SetSpeakerVolume.
                int __cs_ret = __cs_obj.GetSpeakerVolume(  );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetSpeakerVolumeByOpenID(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // Arguments are positional: ctrl:SetSpeakerVolumeByOpenID("p1", 80) puts the
			    // identifier at slot 2 and the volume at slot 3.
			    string _openID = LuaAPI.lua_tostring(L, 2);
                    
			    // The volume comes from slot 3, so both arguments must be supplied in this order.
			    int _volume = LuaAPI.xlua_tointeger(L, 3);
                int __cs_ret = __cs_obj.SetSpeakerVolumeByOpenID( _openID, _volume );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerVolumeByOpenID(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    string _openID = LuaAPI.lua_tostring(L, 2);
                // Only the identifier is read. The per-identifier volume comes back as an int code
                // or value chosen by the member.
                int __cs_ret = __cs_obj.GetSpeakerVolumeByOpenID( _openID );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetVolumeById(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    string _openID = LuaAPI.lua_tostring(L, 2);
                // Takes the same single string argument as GetSpeakerVolumeByOpenID but calls a
                // different member.
                int __cs_ret = __cs_obj.GetVolumeById( _openID );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableLoopBack(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // The loopback flag follows Lua truthiness, so a missing argument passes false.
			    bool _enable = LuaAPI.lua_toboolean(L, 2);
                int __cs_ret = __cs_obj.EnableLoopBack( _enable );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddAudioBlackList(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    string _openID = LuaAPI.lua_tostring(L, 2);
                // The identifier is forwarded as read. Duplicate or unknown identifiers are
                // handled entirely by AddAudioBlackList, and its int result is the only feedback
                // Lua gets.
                int __cs_ret = __cs_obj.AddAudioBlackList( _openID );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveAudioBlackList(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    string _openID = LuaAPI.lua_tostring(L, 2);
                // The counterpart of AddAudioBlackList. Removal is keyed on the same string passed
                // in slot 2.
                int __cs_ret = __cs_obj.RemoveAudioBlackList( _openID );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSendStreamLevel(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Unlike GetRecvStreamLevel below, this takes no identifier and reads nothing past
                // self.
                int __cs_ret = __cs_obj.GetSendStreamLevel(  );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetRecvStreamLevel(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    string _openID = LuaAPI.lua_tostring(L, 2);
                // Needs the identifier in slot 2 to select whose receive level to read.
                int __cs_ret = __cs_obj.GetRecvStreamLevel( _openID );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_InitSpatializer(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // The configuration arrives as one string. This wrapper neither parses nor
			    // validates it, so malformed content is reported only through the returned int or
			    // an exception from InitSpatializer.
			    string _strConfigJson = LuaAPI.lua_tostring(L, 2);
                int __cs_ret = __cs_obj.InitSpatializer( _strConfigJson );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableSpatializer(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    bool _bEnable = LuaAPI.lua_toboolean(L, 2);
                    
			    // ctrl:EnableSpatializer(true) leaves slot 3 empty, so _bEnableRecv becomes false.
			    // Both flags must be passed for the second one to be true.
			    bool _bEnableRecv = LuaAPI.lua_toboolean(L, 3);
                int __cs_ret = __cs_obj.EnableSpatializer( _bEnable, _bEnableRecv );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_IsEnableSpatializer(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
                // Boolean result, pushed as a Lua boolean like the other Is* wrappers.
                bool __cs_ret = __cs_obj.IsEnableSpatializer(  );
                
                LuaAPI.lua_pushboolean(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetAudioMixCount(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // The mix count is an unchecked integer here. Zero or negative values are
			    // forwarded as given.
			    int _mixCount = LuaAPI.xlua_tointeger(L, 2);
                int __cs_ret = __cs_obj.SetAudioMixCount( _mixCount );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddSameTeamSpatializer(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    string _openID = LuaAPI.lua_tostring(L, 2);
                // The identifier is forwarded as read; membership rules for the same-team set live
                // in AddSameTeamSpatializer.
                int __cs_ret = __cs_obj.AddSameTeamSpatializer( _openID );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveSameTeamSpatializer(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    string _openID = LuaAPI.lua_tostring(L, 2);
                // Removes by the same string key used when adding. The int result reports the
                // outcome.
                int __cs_ret = __cs_obj.RemoveSameTeamSpatializer( _openID );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioDispatcher(System.IntPtr L)
        {
            try {
			
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                
            {
                
			    // Another truthiness-converted flag with an int result code.
			    bool _enable = LuaAPI.lua_toboolean(L, 2);
                int __cs_ret = __cs_obj.EnableAudioDispatcher( _enable );
                
                LuaAPI.xlua_pushinteger(L, __cs_ret);
                
                
                
                return 1;
            }
            
        } catch(System.Exception __gen_e) {
			return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
        }
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AUDIOROUTE_OTHERS(System.IntPtr L)
        {
            try {
                // A static field read needs no instance, so the getter ignores the stack and
                // pushes the field's current value.
                LuaAPI.xlua_pushinteger(L, TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_OTHERS);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // The return sits after the try, so the normal path always reports one pushed value,
            // while the catch path leaves through luaL_error.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AUDIOROUTE_BUILDINRECIEVER(System.IntPtr L)
        {
            try {
                // Pushes the current field value, including any value stored earlier through the
                // matching setter.
                LuaAPI.xlua_pushinteger(L, TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_BUILDINRECIEVER);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AUDIOROUTE_SPEAKER(System.IntPtr L)
        {
            try {
                // Same as the other route getters: one int pushed, no arguments read.
                LuaAPI.xlua_pushinteger(L, TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_SPEAKER);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AUDIOROUTE_HEADPHONE(System.IntPtr L)
        {
            try {
                // Reads the static field afresh on each access, so a later change is seen on the
                // next read.
                LuaAPI.xlua_pushinteger(L, TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_HEADPHONE);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_AUDIOROUTE_BLUETOOTH(System.IntPtr L)
        {
            try {
                // Last of the five route getters; the pattern is identical to the others.
                LuaAPI.xlua_pushinteger(L, TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_BLUETOOTH);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AUDIOROUTE_OTHERS(System.IntPtr L)
        {
            try {
                // The value being assigned is read from slot 1. After the assignment
                // ITMGAudioCtrl.AUDIOROUTE_OTHERS = 7 runs in Lua, the static field holds 7 for
                // every reader.
                TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_OTHERS = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Returns 0 because an assignment produces no Lua values.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AUDIOROUTE_BUILDINRECIEVER(System.IntPtr L)
        {
            try {
                // Overwrites the static field with no range check, so any integer Lua assigns is
                // stored.
                TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_BUILDINRECIEVER = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AUDIOROUTE_SPEAKER(System.IntPtr L)
        {
            try {
                // Same slot-1 read as the other setters. Changing this field alters what the
                // SPEAKER getter returns from now on.
                TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_SPEAKER = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AUDIOROUTE_HEADPHONE(System.IntPtr L)
        {
            try {
                // Stores the integer from slot 1 into the static HEADPHONE field.
                TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_HEADPHONE = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_AUDIOROUTE_BLUETOOTH(System.IntPtr L)
        {
            try {
                // Stores the integer from slot 1 into the static BLUETOOTH field; the matching
                // getter then returns it.
                TencentMobileGaming.ITMGAudioCtrl.AUDIOROUTE_BLUETOOTH = LuaAPI.xlua_tointeger(L, 1);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            return 0;
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_OnAudioRouteChangeComplete(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Counted before anything else is read, so the later check sees the number of
			    // values the caller actually passed.
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Self at slot 1, resolved the same way as in the method wrappers.
                TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                // The handler is converted from slot 3 before the count is checked, so a call
                // missing its handler fails with the "#3 need" message even when its count is also
                // wrong.
                TencentMobileGaming.QAVAudioRouteChangeCallback __cs_event = (TencentMobileGaming.QAVAudioRouteChangeCallback)translator.GetDelegate<TencentMobileGaming.QAVAudioRouteChangeCallback>(L, 3);
                if (__cs_event == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioRouteChangeCallback!");
                }
                // Exactly three values are accepted: self, the operator string and the handler.
                // ctrl:OnAudioRouteChangeComplete("+", f) has count 3 and adds f.
                if (__gen_param_count == 3)
                {
                    // Compares slot 2 with the literal "+"; any other string, such as "add", skips
                    // this branch.
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        
                        // Each "+" call performs another +=, so under ordinary C# event semantics
                        // repeated adds register the handler more than once.
                        __cs_obj.OnAudioRouteChangeComplete += __cs_event;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        
                        // Under C# delegate equality, -= only removes an entry when the delegate
                        // obtained here equals one that was added.
                        __cs_obj.OnAudioRouteChangeComplete -= __cs_event;
                        return 0;
                    }
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when the count is not 3 or slot 2 is neither "+" nor "-". luaL_error raises
            // the Lua error, so control does not normally reach the return below.
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.ITMGAudioCtrl.OnAudioRouteChangeComplete!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _e_OnIOSMuteSwitchResult(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // Captured up front, as in the route-change event, before any slot is converted.
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.ITMGAudioCtrl __cs_obj = (TencentMobileGaming.ITMGAudioCtrl)translator.FastGetCSObj(L, 1);
                // Same order as the route-change event: handler conversion first, then the count
                // and operator checks.
                TencentMobileGaming.QAVAudioIOSMuteSwitchResultCallback __cs_event = (TencentMobileGaming.QAVAudioIOSMuteSwitchResultCallback)translator.GetDelegate<TencentMobileGaming.QAVAudioIOSMuteSwitchResultCallback>(L, 3);
                if (__cs_event == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioIOSMuteSwitchResultCallback!");
                }
                if (__gen_param_count == 3)
                {
                    // A "+" in slot 2 with exactly three arguments subscribes the handler taken
                    // from slot 3.
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        
                        __cs_obj.OnIOSMuteSwitchResult += __cs_event;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        
                        // A "-" removes the handler, subject to the same delegate-equality rule as
                        // the route-change event.
                        __cs_obj.OnIOSMuteSwitchResult -= __cs_event;
                        return 0;
                    }
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Catches every other combination of count and operator and raises it as a Lua error
            // naming this event.
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.ITMGAudioCtrl.OnIOSMuteSwitchResult!");
            return 0;
        }
        
		
		
		
		
    }
}
