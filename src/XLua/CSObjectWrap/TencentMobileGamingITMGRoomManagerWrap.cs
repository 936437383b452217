/*
 * Exposes the room manager type to Lua so scripts can call its instance methods and reach its
 * shared instance. __Register builds an object method table and a class table in the Lua state.
 * Each _m_ function is a Lua-callable entry that takes the receiver and arguments off the Lua
 * stack, calls the matching C# method and pushes one result back. Scripts can't construct the type
 * from Lua, so they obtain an object through the static GetInstance entry. Each method entry
 * catches C# exceptions and turns them into Lua errors, so a failure surfaces in the calling
 * script.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using System;
using UnityEngine;
using XLua;

namespace XLua.CSObjectWrap {
    public class TencentMobileGamingITMGRoomManagerWrap {
        /// <summary>
        /// Object registration is opened and closed before class registration starts. Each
        /// RegisterFunc call sits inside the Begin/End pair for the table it fills: METHOD_IDX for
        /// instance methods and CLS_IDX for the static one.
        /// </summary>
        public static void __Register(System.IntPtr L) {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(TencentMobileGaming.ITMGRoomManager);
            // The 9 here is the number of instance methods registered just below. Keep it in step
            // when adding or removing a RegisterFunc line.
            Utils.BeginObjectRegister(type, L, translator, 0, 9, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableMic", _m_EnableMic);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableSpeaker", _m_EnableSpeaker);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioCaptureDevice", _m_EnableAudioCaptureDevice);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioPlayDevice", _m_EnableAudioPlayDevice);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioSend", _m_EnableAudioSend);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnableAudioRecv", _m_EnableAudioRecv);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ForbidUserOperation", _m_ForbidUserOperation);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMicState", _m_GetMicState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSpeakerState", _m_GetSpeakerState);

            
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            // __CreateInstance is installed as the type's creator, so calling the type like a
            // constructor from Lua ends in the error below instead of producing an object.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            // This entry is registered under CLS_IDX, so Lua calls it with a dot on the type table
            // and no receiver is placed on the stack.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetInstance", _m_GetInstance_xlua_st_);
            
			
			
            
            Utils.EndClassRegister(type, L, translator);
        }

        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            // luaL_error raises a Lua error with this message, so a script attempting construction
            // fails at the call site.
            return LuaAPI.luaL_error(L, "TencentMobileGaming.ITMGRoomManager does not have a constructor!");
            
        }
        
		
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetInstance_xlua_st_(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // This is a static call, so no stack slots are read. Whatever object comes back is
			    // handed to translator.Push and becomes the single Lua return value.
			    var gen_ret = TencentMobileGaming.ITMGRoomManager.GetInstance(  );
                translator.Push(L, gen_ret);
			    
			    
			    // Returning 1 tells Lua that exactly one value was pushed.
			    return 1;
		    } catch(System.Exception gen_e) {
			    // Concatenating the exception uses its ToString, so the Lua error message carries
			    // the exception type, message and stack trace.
			    return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
		    }
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableMic(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			// Slot 1 is the receiver. A script writes mgr:EnableMic(true, info), and the colon
			// puts mgr in slot 1, true in slot 2 and info in slot 3. The cast throws if slot 1
			// holds an object of another type, and the catch below turns that into a Lua error.
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            // lua_toboolean follows Lua truthiness: only nil and false give false. A number such
            // as 0 counts as true, and an omitted argument reads as nil and therefore false.
            bool _enable = LuaAPI.lua_toboolean(L, 2);
            string _extroInfo = LuaAPI.lua_tostring(L, 3);
            
            
            // The int status from the C# call is pushed back unchanged; the wrapper does not
            // interpret it.
            int gen_ret = gen_to_be_invoked.EnableMic( _enable, _extroInfo );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            // One integer is on the stack, so one value returns to the script.
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableSpeaker(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            // The stack layout matches EnableMic: receiver in slot 1, flag in slot 2, text in slot
            // 3.
            bool _enable = LuaAPI.lua_toboolean(L, 2);
            string _extroInfo = LuaAPI.lua_tostring(L, 3);
            
            
            int gen_ret = gen_to_be_invoked.EnableSpeaker( _enable, _extroInfo );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioCaptureDevice(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            bool _enable = LuaAPI.lua_toboolean(L, 2);
            string _extroInfo = LuaAPI.lua_tostring(L, 3);
            
            
            // The pattern is the same as the other toggles: the flag and text pass straight
            // through, and the status int is returned.
            int gen_ret = gen_to_be_invoked.EnableAudioCaptureDevice( _enable, _extroInfo );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioPlayDevice(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            bool _enable = LuaAPI.lua_toboolean(L, 2);
            string _extroInfo = LuaAPI.lua_tostring(L, 3);
            
            
            // The same three-slot layout as the other enable calls applies here.
            int gen_ret = gen_to_be_invoked.EnableAudioPlayDevice( _enable, _extroInfo );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioSend(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            bool _enable = LuaAPI.lua_toboolean(L, 2);
            // Slot 3 is passed as the room id here rather than extra info. The stack shape is
            // unchanged, so scripts call obj:EnableAudioSend(flag, roomId).
            string _itmgRoomId = LuaAPI.lua_tostring(L, 3);
            
            
            int gen_ret = gen_to_be_invoked.EnableAudioSend( _enable, _itmgRoomId );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_EnableAudioRecv(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            bool _enable = LuaAPI.lua_toboolean(L, 2);
            // Receiving mirrors the send toggle: the flag comes from slot 2 and the room id from
            // slot 3.
            string _itmgRoomId = LuaAPI.lua_tostring(L, 3);
            
            
            int gen_ret = gen_to_be_invoked.EnableAudioRecv( _enable, _itmgRoomId );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_ForbidUserOperation(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            // The flag and room id follow the same slots as the audio send and receive toggles.
            bool _enable = LuaAPI.lua_toboolean(L, 2);
            string _itmgRoomId = LuaAPI.lua_tostring(L, 3);
            
            
            int gen_ret = gen_to_be_invoked.ForbidUserOperation( _enable, _itmgRoomId );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetMicState(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            // There is no flag in this call, so the room id sits in slot 2, right after the
            // receiver.
            string _itmgRoomId = LuaAPI.lua_tostring(L, 2);
            
            
            int gen_ret = gen_to_be_invoked.GetMicState( _itmgRoomId );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
        
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetSpeakerState(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			TencentMobileGaming.ITMGRoomManager gen_to_be_invoked = (TencentMobileGaming.ITMGRoomManager)translator.FastGetCSObj(L, 1);
            string _itmgRoomId = LuaAPI.lua_tostring(L, 2);
            
            
            // The state is returned as a plain int with no mapping in the wrapper.
            int gen_ret = gen_to_be_invoked.GetSpeakerState( _itmgRoomId );

            LuaAPI.xlua_pushinteger(L, gen_ret);
        
            
            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        
        }
        
		
		
		
    }
}
