/*
 * Exposes the ITMGAudioRecordCtrl recording controller to Lua through xLua. __Register builds a
 * method table for instances and a class table whose only function is GetInstance, and it blocks
 * construction from Lua. Each instance wrapper takes the target object from Lua stack slot 1
 * through the state's ObjectTranslator, converts the later slots to C# arguments, calls the
 * matching interface method and pushes its int result back as the single Lua return value. The
 * three event entries take an operator string and a Lua function, and add or remove the converted
 * delegate on the matching event. Any C# exception raised inside a wrapper reaches Lua as an error
 * carrying the exception text, not as a return value.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    /// <summary>
    /// Holds no state: every member is static, and each entry point takes the Lua state pointer as
    /// its only input, so one class serves every Lua state that registers it.
    /// </summary>
    public class TencentMobileGamingITMGAudioRecordCtrlWrap 
    {
        /// <summary>
        /// Must run before Lua code touches the type, because it fills the instance method table
        /// and then the class table in that order. Begin and End calls must stay paired around
        /// their RegisterFunc calls.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// Looks up the translator tied to this Lua state; every conversion between Lua values
			// and C# objects below goes through it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.ITMGAudioRecordCtrl);
			// The 24 passed here equals the number of METHOD_IDX registrations that follow (21
			// methods plus 3 event entries). Keep it in step when a registration is added or
			// removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 24, 0, 0, -1);
			
			// Each registration binds a Lua-visible name to a static wrapper. Lua code calls these
			// with colon syntax, for example ctrl:StopRecord(), so the instance lands in slot 1
			// where the wrappers read it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartRecord", _m_StartRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopRecord", _m_StopRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PauseRecord", _m_PauseRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumeRecord", _m_ResumeRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAccompanyFile", _m_SetAccompanyFile);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAccompanyTotalTimeByMs", _m_GetAccompanyTotalTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRecordTimeByMs", _m_GetRecordTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRecordTimeByMs", _m_SetRecordTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRecordKaraokeType", _m_SetRecordKaraokeType);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRecordFileDurationByMs", _m_GetRecordFileDurationByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartPreview", _m_StartPreview);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopPreview", _m_StopPreview);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PausePreview", _m_PausePreview);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumePreview", _m_ResumePreview);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPreviewTimeByMs", _m_SetPreviewTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPreviewTimeByMs", _m_GetPreviewTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetMixWeights", _m_SetMixWeights);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AdjustAudioTimeByMs", _m_AdjustAudioTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MixRecordFile", _m_MixRecordFile);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancelMixRecordFile", _m_CancelMixRecordFile);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CleanTask", _m_CleanTask);
			
			// Events are registered as ordinary methods. From Lua they are called as
			// ctrl:OnAudioRecordComplete("+", fn) to attach a handler, or with "-" to detach one.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioRecordComplete", _e_OnAudioRecordComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioRecordPreviewComplete", _e_OnAudioRecordPreviewComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioRecordMixComplete", _e_OnAudioRecordMixComplete);
			
			
			// No metamethods, getters or setters are supplied, so the interface's members are
			// reachable from Lua only through the method names registered above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // __CreateInstance is supplied as the creator, so any attempt to construct this type
		    // from Lua ends in the error it raises.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			// GetInstance is the one static function on the class table, and it is the way Lua
			// code obtains a controller object to pass to the instance methods.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetInstance", _m_GetInstance_xlua_st_);
            
			
            
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		/// <summary>
		/// The attribute marks the method as a native callback of the lua_CSFunction shape.
		/// Ahead-of-time compiled builds need this to hand a managed static method to the Lua C
		/// library.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			// Raises a Lua error whose text names the type, so a construction attempt from Lua
			// fails visibly instead of yielding an object.
			return LuaDLL.Lua.luaL_error(L, "TencentMobileGaming.ITMGAudioRecordCtrl does not have a constructor!");
        }
        
		/// <summary>
		/// Backs the static GetInstance on the class table. It reads no arguments, so any values
		/// passed from Lua are ignored.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetInstance_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
                
                    
                    {
                        // Whatever instance the interface's static GetInstance returns is what
                        // every later Lua call operates on.
                        TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_ret = TencentMobileGaming.ITMGAudioRecordCtrl.GetInstance();
                        // Pushes the returned controller onto the Lua stack, where it becomes the
                        // value Lua code later passes back in slot 1 of the instance wrappers.
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    // The int returned to Lua is the count of values pushed, here the one
                    // controller object.
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                // Converts any exception into a Lua error whose message is "c# exception:"
                // followed by the exception's text, so the failure propagates on the Lua side.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Expects slot 1 to hold the controller, followed by four arguments in the order recording
        /// type, file path, param and escapeChar.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartRecord(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // If slot 1 does not hold this interface type, the explicit cast throws
                // InvalidCastException. If it yields null, the cast succeeds and the method call
                // below throws instead. Either way the catch turns the failure into a Lua error.
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // Converts slot 2 to the ITMGRecordingType enum through the translator, not
                    // with a raw integer read.
                    TencentMobileGaming.ITMGRecordingType f_type;translator.Get(L, 2, out f_type);
                    // Follows Lua's lua_tostring rules: a number in this slot is converted to its
                    // text form, and a value that is neither string nor number gives no string.
                    string filePath = LuaAPI.lua_tostring(L, 3);
                    string param = LuaAPI.lua_tostring(L, 4);
                    string escapeChar = LuaAPI.lua_tostring(L, 5);
                    
                    // The four values are passed in slot order 2 to 5. Swapping arguments on the
                    // Lua side silently swaps them here, since no types are checked beyond the
                    // conversions above.
                    int __cl_gen_ret = __cl_gen_to_be_invoked.StartRecord( f_type, filePath, param, escapeChar );
                    // The int status code from the interface method is handed to Lua unchanged;
                    // interpreting it is left to the Lua caller.
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    // Exactly one value was pushed, so Lua sees one return value.
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                // The same exception-to-Lua-error conversion is used by every instance wrapper in
                // the file.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes only the controller in slot 1. Extra Lua arguments are not read and are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopRecord(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.StopRecord(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as StopRecord: no arguments beyond the controller, with the int result
        /// returned to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PauseRecord(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.PauseRecord(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as PauseRecord, calling ResumeRecord on the slot 1 controller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResumeRecord(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.ResumeRecord(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads one string argument from slot 2 after the controller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetAccompanyFile(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // A non-string, non-number value here yields no string, and that result is
                    // passed straight to SetAccompanyFile without a check.
                    string filePath = LuaAPI.lua_tostring(L, 2);
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.SetAccompanyFile( filePath );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes only the controller and returns the interface's int result, a millisecond value
        /// judging by the name, without any conversion.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAccompanyTotalTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.GetAccompanyTotalTimeByMs(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Same shape as GetAccompanyTotalTimeByMs, reading GetRecordTimeByMs from the controller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRecordTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.GetRecordTimeByMs(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads two integers from slots 2 and 3. For example, ctrl:SetRecordTimeByMs(1000, 5000)
        /// passes startTimeMs = 1000 and endTimeMs = 5000.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetRecordTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // Follows Lua's integer conversion: a value that is not a number reads as 0,
                    // so a missing end argument would pass 0 for endTimeMs.
                    int startTimeMs = LuaAPI.xlua_tointeger(L, 2);
                    int endTimeMs = LuaAPI.xlua_tointeger(L, 3);
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.SetRecordTimeByMs( startTimeMs, endTimeMs );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Forwards a plain int from slot 2 as accompanyType. No range check is made here; any
        /// accepted values are decided by the interface implementation.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetRecordKaraokeType(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // A non-number argument reads as 0 under Lua's integer conversion.
                    int accompanyType = LuaAPI.xlua_tointeger(L, 2);
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.SetRecordKaraokeType( accompanyType );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes only the controller and returns the int from GetRecordFileDurationByMs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRecordFileDurationByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.GetRecordFileDurationByMs(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// The four preview wrappers that start here (StartPreview, StopPreview, PausePreview,
        /// ResumePreview) share one shape: only the controller in slot 1, with the int result
        /// pushed back.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartPreview(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.StartPreview(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Calls StopPreview on the slot 1 controller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopPreview(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.StopPreview(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Calls PausePreview on the slot 1 controller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PausePreview(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.PausePreview(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Calls ResumePreview on the slot 1 controller.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResumePreview(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.ResumePreview(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads one millisecond integer from slot 2 and passes it to SetPreviewTimeByMs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetPreviewTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // A non-number value reads as 0 here.
                    int timeMs = LuaAPI.xlua_tointeger(L, 2);
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.SetPreviewTimeByMs( timeMs );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes only the controller and returns GetPreviewTimeByMs as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPreviewTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.GetPreviewTimeByMs(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads two Lua numbers from slots 2 and 3 and narrows each to float before the call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetMixWeights(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // lua_tonumber yields a double, and the cast keeps the nearest float. For
                    // example, 0.8 becomes 0.800000011920929, and a non-number reads as 0.
                    float inWeight = (float)LuaAPI.lua_tonumber(L, 2);
                    float accompanyWeight = (float)LuaAPI.lua_tonumber(L, 3);
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.SetMixWeights( inWeight, accompanyWeight );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Passes the integer in slot 2 as timeOffset. Negative values pass through unchanged,
        /// since no sign check is made.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AdjustAudioTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // A non-number value reads as 0 here.
                    int timeOffset = LuaAPI.xlua_tointeger(L, 2);
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.AdjustAudioTimeByMs( timeOffset );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Reads one boolean from slot 2 and forwards it as enableAux.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_MixRecordFile(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    // Follows Lua truth rules: only nil and false give false. A Lua 0 or an empty
                    // string gives true, and an omitted argument gives false.
                    bool enableAux = LuaAPI.lua_toboolean(L, 2);
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.MixRecordFile( enableAux );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes only the controller and returns the int from CancelMixRecordFile.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CancelMixRecordFile(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.CancelMixRecordFile(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        /// <summary>
        /// Takes only the controller and returns the int from CleanTask.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CleanTask(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    
                    int __cl_gen_ret = __cl_gen_to_be_invoked.CleanTask(  );
                    LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        /// <summary>
        /// Expects exactly three stack values: the controller, the operator string "+" or "-", and
        /// a Lua function convertible to QAVAudioRecordCallback. Any other shape ends in a Lua
        /// error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnAudioRecordComplete(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The argument count is read first, so the count check below sees the stack
			    // exactly as Lua passed it.
			    int __gen_param_count = LuaAPI.lua_gettop(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
                // The delegate is read from slot 3 before the count is checked, so a missing or
                // unconvertible handler reports the "#3 need" error even when the count is also
                // wrong.
                TencentMobileGaming.QAVAudioRecordCallback __cl_gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioRecordCallback>(L, 3);
                // A null delegate stops here with an error naming the expected delegate type, so a
                // null handler is never added to or removed from the event.
                if(__cl_gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioRecordCallback!");
                }
                
                // With any count other than 3, control skips both branches and reaches the error
                // after the try block.
                if (__gen_param_count == 3)
                {
                    
                    // Only the exact string "+" attaches the handler. Returning 0 means Lua gets
                    // no values back.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        __cl_gen_to_be_invoked.OnAudioRecordComplete += __cl_gen_delegate;
                        return 0;
                    }
                    
                    // Removal uses .NET delegate equality, so it detaches a handler only if this
                    // delegate equals one added earlier; otherwise the event is left unchanged.
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        __cl_gen_to_be_invoked.OnAudioRecordComplete -= __cl_gen_delegate;
                        return 0;
                    }
                    
                }
                
            } catch(System.Exception __gen_e) {
                // Exceptions from the cast, the delegate conversion or the event accessors become
                // a Lua error with the exception text.
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            // Reached when the count is not 3, or when slot 2 is neither "+" nor "-". It reports
            // an error naming the event, and the following return only satisfies the int
            // signature.
            LuaDLL.Lua.luaL_error(L, "invalid arguments to TencentMobileGaming.ITMGAudioRecordCtrl.OnAudioRecordComplete!");
            return 0;
        }
        
        /// <summary>
        /// Same "+" and "-" protocol as OnAudioRecordComplete, but slot 3 must convert to
        /// QAVAudioRecordPreviewCallback and the OnAudioRecordPreviewComplete event is changed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnAudioRecordPreviewComplete(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVAudioRecordPreviewCallback __cl_gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioRecordPreviewCallback>(L, 3);
                if(__cl_gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioRecordPreviewCallback!");
                }
                
                if (__gen_param_count == 3)
                {
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        __cl_gen_to_be_invoked.OnAudioRecordPreviewComplete += __cl_gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        __cl_gen_to_be_invoked.OnAudioRecordPreviewComplete -= __cl_gen_delegate;
                        return 0;
                    }
                    
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            LuaDLL.Lua.luaL_error(L, "invalid arguments to TencentMobileGaming.ITMGAudioRecordCtrl.OnAudioRecordPreviewComplete!");
            return 0;
        }
        
        /// <summary>
        /// Same "+" and "-" protocol again, with slot 3 converted to QAVAudioRecordMixCallback for
        /// the OnAudioRecordMixComplete event. A wrong operator or count falls through to the error
        /// naming this event.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnAudioRecordMixComplete(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    int __gen_param_count = LuaAPI.lua_gettop(L);
                TencentMobileGaming.ITMGAudioRecordCtrl __cl_gen_to_be_invoked = (TencentMobileGaming.ITMGAudioRecordCtrl)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVAudioRecordMixCallback __cl_gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioRecordMixCallback>(L, 3);
                if(__cl_gen_delegate == null) 
                {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioRecordMixCallback!");
                }
                
                if (__gen_param_count == 3)
                {
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        __cl_gen_to_be_invoked.OnAudioRecordMixComplete += __cl_gen_delegate;
                        return 0;
                    }
                    
                    if (LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        __cl_gen_to_be_invoked.OnAudioRecordMixComplete -= __cl_gen_delegate;
                        return 0;
                    }
                    
                }
                
            } catch(System.Exception __gen_e) {
                return LuaDLL.Lua.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            LuaDLL.Lua.luaL_error(L, "invalid arguments to TencentMobileGaming.ITMGAudioRecordCtrl.OnAudioRecordMixComplete!");
            return 0;
        }
        
        
		
		
		
		
    }
}
