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


namespace XLua.CSObjectWrap
{
    public class JAOSDKManagerWrap
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(JAOSDKManager);
			Utils.BeginObjectRegister(type, L, translator, 0, 15, 0, 0);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "InitSDK", _m_InitSDK);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Activate", _m_Activate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Register", _m_Register);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Login", _m_Login);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SendMobileCode", _m_SendMobileCode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MobileLogin", _m_MobileLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AuthToken", _m_AuthToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AutoLogin", _m_AutoLogin);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BindIdCard", _m_BindIdCard);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReportGameData", _m_ReportGameData);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Pay", _m_Pay);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AuthCurrentToken", _m_AuthCurrentToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "RefreshCurrentToken", _m_RefreshCurrentToken);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCurrentUserInfo", _m_GetCurrentUserInfo);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearUserInfo", _m_ClearUserInfo);
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Instance", _g_get_Instance);
            
			Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    if(LuaAPI.lua_gettop(L) == 1)
			    {
				    JAOSDKManager __cl_gen_ret = new JAOSDKManager();
				    translator.Push(L, __cl_gen_ret);
                    
			        return 1;
			    }
			    
			} catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to JAOSDKManager constructor!");
            
        }
        
		
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_InitSDK(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    System.String _url = LuaAPI.lua_tostring(L, 2);
                    
                    __cl_gen_to_be_invoked.InitSDK( _url );
                    
                    
                    
                    return 0;
                }
                if(__gen_param_count == 1) 
                {
                    __cl_gen_to_be_invoked.InitSDK(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to JAOSDKManager.InitSDK!");
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Activate(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 2);
				
				
				
				
				{
					__cl_gen_to_be_invoked.Activate( callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Register(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string account = LuaAPI.lua_tostring(L, 2);
			    
			    string password = LuaAPI.lua_tostring(L, 3);
			    
			    string idName = LuaAPI.lua_tostring(L, 4);
			    
			    string idCard = LuaAPI.lua_tostring(L, 5);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 6);
				
				
				
				
				{
					__cl_gen_to_be_invoked.Register( account, password, idName, idCard, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Login(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string account = LuaAPI.lua_tostring(L, 2);
			    
			    string password = LuaAPI.lua_tostring(L, 3);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 4);
				
				
				
				
				{
					__cl_gen_to_be_invoked.Login( account, password, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SendMobileCode(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string phoneNumber = LuaAPI.lua_tostring(L, 2);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 3);
				
				
				
				
				{
					__cl_gen_to_be_invoked.SendMobileCode( phoneNumber, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_MobileLogin(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string phoneNumber = LuaAPI.lua_tostring(L, 2);
			    
			    string verifyCode = LuaAPI.lua_tostring(L, 3);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 4);
				
				
				
				
				{
					__cl_gen_to_be_invoked.MobileLogin( phoneNumber, verifyCode, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AuthToken(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string uid = LuaAPI.lua_tostring(L, 2);
			    
			    string pk = LuaAPI.lua_tostring(L, 3);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 4);
				
				
				
				
				{
					__cl_gen_to_be_invoked.AuthToken( uid, pk, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AutoLogin(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string loginUid = LuaAPI.lua_tostring(L, 2);
			    
			    string loginToken = LuaAPI.lua_tostring(L, 3);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 4);
				
				
				
				
				{
					__cl_gen_to_be_invoked.AutoLogin( loginUid, loginToken, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_BindIdCard(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string uid = LuaAPI.lua_tostring(L, 2);
			    
			    string token = LuaAPI.lua_tostring(L, 3);
			    
			    string idCard = LuaAPI.lua_tostring(L, 4);
			    
			    string idName = LuaAPI.lua_tostring(L, 5);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 6);
				
				
				
				
				{
					__cl_gen_to_be_invoked.BindIdCard( uid, token, idCard, idName, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReportGameData(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string uid = LuaAPI.lua_tostring(L, 2);
			    
			    string token = LuaAPI.lua_tostring(L, 3);
			    
			    string sid = LuaAPI.lua_tostring(L, 4);
			    
			    string sname = LuaAPI.lua_tostring(L, 5);
			    
			    string rname = LuaAPI.lua_tostring(L, 6);
			    
			    string rid = LuaAPI.lua_tostring(L, 7);
			    
			    int level = LuaAPI.xlua_tointeger(L, 8);
			    
			    string dataType = LuaAPI.lua_tostring(L, 9);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 10);
				
				
				
				
				{
					__cl_gen_to_be_invoked.ReportGameData( uid, token, sid, sname, rname, rid, level, dataType, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Pay(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    string uid = LuaAPI.lua_tostring(L, 2);
			    
			    string token = LuaAPI.lua_tostring(L, 3);
			    
			    string sid = LuaAPI.lua_tostring(L, 4);
			    
			    string rid = LuaAPI.lua_tostring(L, 5);
			    
			    string sname = LuaAPI.lua_tostring(L, 6);
			    
			    string rname = LuaAPI.lua_tostring(L, 7);
			    
			    string productId = LuaAPI.lua_tostring(L, 8);
			    
			    string productName = LuaAPI.lua_tostring(L, 9);
			    
			    string originMoney = LuaAPI.lua_tostring(L, 10);
			    
			    string money = LuaAPI.lua_tostring(L, 11);
			    
			    string coins = LuaAPI.lua_tostring(L, 12);
			    
			    string gameOrderId = LuaAPI.lua_tostring(L, 13);
			    
			    string attach = LuaAPI.lua_tostring(L, 14);
			    
			    string gameCallbackUrl = LuaAPI.lua_tostring(L, 15);
			    
			    string from = LuaAPI.lua_tostring(L, 16);
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 17);
				
				
				
				
				{
					__cl_gen_to_be_invoked.Pay( uid, token, sid, rid, sname, rname, productId, productName, originMoney, money, coins, gameOrderId, attach, gameCallbackUrl, from, callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AuthCurrentToken(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 2);
				
				
				
				
				{
					__cl_gen_to_be_invoked.AuthCurrentToken( callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RefreshCurrentToken(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
            
			    
			    SDKCallback callback = translator.GetDelegate<SDKCallback>(L, 2);
				
				
				
				
				{
					__cl_gen_to_be_invoked.RefreshCurrentToken( callback );
					
					
					
					return 0;
				}
				
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetCurrentUserInfo(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    string __cl_gen_ret = __cl_gen_to_be_invoked.GetCurrentUserInfo(  );
                    LuaAPI.lua_pushstring(L, __cl_gen_ret);
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ClearUserInfo(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    JAOSDKManager __cl_gen_to_be_invoked = (JAOSDKManager)translator.FastGetCSObj(L, 1);
            
            
                
                {
                    __cl_gen_to_be_invoked.ClearUserInfo(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            
        }
        
        
        
        
		
        
		
        
        
        
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_Instance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                translator.Push(L, JAOSDKManager.Instance);
			    
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            return 1;
        }
		
		
		
    }
}
