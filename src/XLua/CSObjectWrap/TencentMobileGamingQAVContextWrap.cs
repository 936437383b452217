#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CSharpFunctionDelegate;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;
using System;


namespace XLua.CSObjectWrap
{
    public class TencentMobileGamingQAVContextWrap 
    {
        public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.QAVContext);
			
			Utils.BeginObjectRegister(type, L, translator, 0, 40, 1, 1);
			
			
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Poll", _m_Poll);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Pause", _m_Pause);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Resume", _m_Resume);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Uninit", _m_Uninit);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetSDKVersion", _m_GetSDKVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAppVersion", _m_SetAppVersion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRegion", _m_SetRegion);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLogLevel", _m_SetLogLevel);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetLogPath", _m_SetLogPath);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRecvMixStreamCount", _m_SetRecvMixStreamCount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRangeAudioMode", _m_SetRangeAudioMode);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRangeAudioTeamID", _m_SetRangeAudioTeamID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsRoomEntered", _m_IsRoomEntered);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckMic", _m_CheckMic);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckMicPermission", _m_CheckMicPermission);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterRoom", _m_EnterRoom);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ExitRoom", _m_ExitRoom);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoom", _m_GetRoom);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomManager", _m_GetRoomManager);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAdvanceParams", _m_GetAdvanceParams);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartRealTimeASR", _m_StartRealTimeASR);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopRealTimeASR", _m_StopRealTimeASR);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAdvanceParams", _m_SetAdvanceParams);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomInner", _m_GetRoomInner);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomManagerInner", _m_GetRoomManagerInner);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAudioCtrl", _m_GetAudioCtrl);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAudioCtrlInner", _m_GetAudioCtrlInner);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAudioEffectCtrl", _m_GetAudioEffectCtrl);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAudioEffectCtrlInner", _m_GetAudioEffectCtrlInner);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPttCtrl", _m_GetPttCtrl);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnterRoomCompleteEvent", _e_OnEnterRoomCompleteEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnExitRoomCompleteEvent", _e_OnExitRoomCompleteEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomDisconnectEvent", _e_OnRoomDisconnectEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEndpointsUpdateInfoEvent", _e_OnEndpointsUpdateInfoEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomTypeChangedEvent", _e_OnRoomTypeChangedEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioReadyEvent", _e_OnAudioReadyEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomChangeQualityEvent", _e_OnRoomChangeQualityEvent);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnCommonEventCallback", _e_OnCommonEventCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "onEventCallBack", _e_onEventCallBack);
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "mOpenID", _g_get_mOpenID);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "mOpenID", _s_set_mOpenID);
            
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 2, 1, 1);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetInstance", _m_GetInstance_xlua_st_);
            
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "ENGINE_VERSION", _g_get_ENGINE_VERSION);
            
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "ENGINE_VERSION", _s_set_ENGINE_VERSION);
            
			
			Utils.EndClassRegister(type, L, translator);
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            return LuaAPI.luaL_error(L, "TencentMobileGaming.QAVContext does not have a constructor!");
            
        }
        
		
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetInstance_xlua_st_(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
                    TencentMobileGaming.QAVContext __cs_ret = TencentMobileGaming.QAVContext.GetInstance();
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Poll(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    int __cs_ret = gen_to_be_invoked.Poll(  );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Pause(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    int __cs_ret = gen_to_be_invoked.Pause(  );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Resume(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    int __cs_ret = gen_to_be_invoked.Resume(  );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                string openID = LuaAPI.lua_tostring(L, 2);
                string openKey = LuaAPI.lua_tostring(L, 3);
            
            
            
                    int __cs_ret = gen_to_be_invoked.Init( openID, openKey );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Uninit(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    int __cs_ret = gen_to_be_invoked.Uninit(  );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetSDKVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    string __cs_ret = gen_to_be_invoked.GetSDKVersion(  );
                    LuaAPI.lua_pushstring(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetAppVersion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                string version = LuaAPI.lua_tostring(L, 2);
                
                gen_to_be_invoked.SetAppVersion( version );
                
                
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetRegion(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                string region = LuaAPI.lua_tostring(L, 2);
                
                gen_to_be_invoked.SetRegion( region );
                
                
                
                return 0;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetLogLevel(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                int printLevel = LuaAPI.xlua_tointeger(L, 2);
                int moduleLevel = LuaAPI.xlua_tointeger(L, 3);
            
            
            
                    int __cs_ret = gen_to_be_invoked.SetLogLevel( printLevel, moduleLevel );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetLogPath(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                string logPath = LuaAPI.lua_tostring(L, 2);
            
            
            
                    int __cs_ret = gen_to_be_invoked.SetLogPath( logPath );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetRecvMixStreamCount(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                int count = LuaAPI.xlua_tointeger(L, 2);
            
            
            
                    int __cs_ret = gen_to_be_invoked.SetRecvMixStreamCount( count );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetRangeAudioMode(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.ITMGRangeAudioMode mode;translator.Get(L, 2, out mode);
            
                    int __cs_ret = gen_to_be_invoked.SetRangeAudioMode( mode );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
            
            

            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetRangeAudioTeamID(RealStatePtr L)
        {
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                int teamId = LuaAPI.xlua_tointeger(L, 2);

                int __cs_ret = gen_to_be_invoked.SetRangeAudioTeamID(teamId);
                LuaAPI.xlua_pushinteger(L, __cs_ret);

                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }


        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsRoomEntered(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    bool __cs_ret = gen_to_be_invoked.IsRoomEntered(  );
                    LuaAPI.lua_pushboolean(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckMic(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.ITMG_CHECK_MIC_STATUS __cs_ret = gen_to_be_invoked.CheckMic(  );
                    translator.PushTencentMobileGamingITMG_CHECK_MIC_STATUS(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckMicPermission(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.ITMG_RECORD_PERMISSION __cs_ret = gen_to_be_invoked.CheckMicPermission(  );
                    translator.PushTencentMobileGamingITMG_RECORD_PERMISSION(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_EnterRoom(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                string roomID = LuaAPI.lua_tostring(L, 2);
                TencentMobileGaming.ITMGRoomType roomType;translator.Get(L, 3, out roomType);
                byte[] authBuffer = LuaAPI.lua_tobytes(L, 4);
            
            
            
                    int __cs_ret = gen_to_be_invoked.EnterRoom( roomID, roomType, authBuffer );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    

            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ExitRoom(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    int __cs_ret = gen_to_be_invoked.ExitRoom(  );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoom(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.ITMGRoom __cs_ret = gen_to_be_invoked.GetRoom(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoomManager(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.ITMGRoomManager __cs_ret = gen_to_be_invoked.GetRoomManager(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAdvanceParams(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
            
            
            
                    string __cs_ret = gen_to_be_invoked.GetAdvanceParams( key );
                    LuaAPI.lua_pushstring(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StartRealTimeASR(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                if(gen_param_count == 1) 
                {
                    
                            int __cs_ret = gen_to_be_invoked.StartRealTimeASR(  );
                            LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
                    
                    
                    
                    return 1;
                }
                if(gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    string pluginData = LuaAPI.lua_tostring(L, 2);
                    
                            int __cs_ret = gen_to_be_invoked.StartRealTimeASR( pluginData );
                            LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.StartRealTimeASR!");
            
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StopRealTimeASR(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    int __cs_ret = gen_to_be_invoked.StopRealTimeASR(  );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetAdvanceParams(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                string key = LuaAPI.lua_tostring(L, 2);
                string value = LuaAPI.lua_tostring(L, 3);
            
            
            
                    int __cs_ret = gen_to_be_invoked.SetAdvanceParams( key, value );
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoomInner(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.QAVRoom __cs_ret = gen_to_be_invoked.GetRoomInner(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoomManagerInner(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.ITMGRoomManager __cs_ret = gen_to_be_invoked.GetRoomManagerInner(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAudioCtrl(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.ITMGAudioCtrl __cs_ret = gen_to_be_invoked.GetAudioCtrl(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAudioCtrlInner(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.QAVAudioCtrl __cs_ret = gen_to_be_invoked.GetAudioCtrlInner(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAudioEffectCtrl(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.ITMGAudioEffectCtrl __cs_ret = gen_to_be_invoked.GetAudioEffectCtrl(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetAudioEffectCtrlInner(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.QAVAudioEffectCtrl __cs_ret = gen_to_be_invoked.GetAudioEffectCtrlInner(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetPttCtrl(RealStatePtr L)
        {
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
            
            
            
                    TencentMobileGaming.ITMGPTT __cs_ret = gen_to_be_invoked.GetPttCtrl(  );
                    translator.Push(L, __cs_ret);
                    
            
            
            
                return 1;
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_ENGINE_VERSION(RealStatePtr L)
        {
            try {
            
                LuaAPI.lua_pushstring(L, TencentMobileGaming.QAVContext.ENGINE_VERSION);
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_mOpenID(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                    TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.mOpenID);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_ENGINE_VERSION(RealStatePtr L)
        {
            try {
                
			    TencentMobileGaming.QAVContext.ENGINE_VERSION = LuaAPI.lua_tostring(L, 1);
            
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_mOpenID(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.mOpenID = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_OnEnterRoomCompleteEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVEnterRoomComplete gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVEnterRoomComplete>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVEnterRoomComplete!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnEnterRoomCompleteEvent += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnEnterRoomCompleteEvent -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.OnEnterRoomCompleteEvent!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_OnExitRoomCompleteEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVExitRoomComplete gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVExitRoomComplete>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVExitRoomComplete!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnExitRoomCompleteEvent += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnExitRoomCompleteEvent -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.OnExitRoomCompleteEvent!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_OnRoomDisconnectEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVRoomDisconnect gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVRoomDisconnect>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVRoomDisconnect!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnRoomDisconnectEvent += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnRoomDisconnectEvent -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.OnRoomDisconnectEvent!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_OnEndpointsUpdateInfoEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVEndpointsUpdateInfo gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVEndpointsUpdateInfo>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVEndpointsUpdateInfo!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnEndpointsUpdateInfoEvent += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnEndpointsUpdateInfoEvent -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.OnEndpointsUpdateInfoEvent!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_OnRoomTypeChangedEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVOnRoomTypeChangedEvent gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVOnRoomTypeChangedEvent>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVOnRoomTypeChangedEvent!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnRoomTypeChangedEvent += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnRoomTypeChangedEvent -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.OnRoomTypeChangedEvent!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_OnAudioReadyEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVAudioReadyCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioReadyCallback>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioReadyCallback!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnAudioReadyEvent += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnAudioReadyEvent -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.OnAudioReadyEvent!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_OnRoomChangeQualityEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVRoomChangeQualityCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVRoomChangeQualityCallback>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVRoomChangeQualityCallback!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnRoomChangeQualityEvent += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnRoomChangeQualityEvent -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.OnRoomChangeQualityEvent!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_OnCommonEventCallback(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVCommonEventCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVCommonEventCallback>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVCommonEventCallback!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.OnCommonEventCallback += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.OnCommonEventCallback -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.OnCommonEventCallback!");
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _e_onEventCallBack(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                TencentMobileGaming.QAVContext gen_to_be_invoked = (TencentMobileGaming.QAVContext)translator.FastGetCSObj(L, 1);
                TencentMobileGaming.QAVOnEventCallBack gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVOnEventCallBack>(L, 3);
                if (gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVOnEventCallBack!");
                }
                
                if (gen_param_count == 3)
                {
                    if(LuaAPI.xlua_is_eq_str(L, 2, "+"))
                    {
                        gen_to_be_invoked.onEventCallBack += gen_delegate;
                        return 0;
                    }
                    if(LuaAPI.xlua_is_eq_str(L, 2, "-"))
                    {
                        gen_to_be_invoked.onEventCallBack -= gen_delegate;
                        return 0;
                    }
                }
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVContext.onEventCallBack!");
            return 0;
        }
                
		
		
		
		
    }
}
