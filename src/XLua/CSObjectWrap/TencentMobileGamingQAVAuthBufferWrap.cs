/*
 * Exposes TencentMobileGaming.QAVAuthBuffer to Lua through xLua. The instance table is left empty.
 * The class table gets a parameterless constructor, the static GenAuthBuffer and a MyLibName
 * string field. GenAuthBuffer reads its arguments from stack index 1, because static calls have no
 * instance, and returns the generated bytes to Lua as a string.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class TencentMobileGamingQAVAuthBufferWrap 
    {
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.QAVAuthBuffer);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// Uses __CreateInstance as the constructor when Lua calls the class itself.
			Utils.BeginClassRegister(type, L, __CreateInstance, 3, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GenAuthBuffer", _m_GenAuthBuffer_xlua_st_);
            
			
			// MyLibName is stored as a fixed value in the class table at registration time, so Lua
			// reads it as a field, not through a call.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MyLibName", "gmesdk");
			
			Utils.EndClassRegister(type, L, translator);
        }

        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
				// One stack value means a call with no constructor arguments; any other count gets
				// the constructor error below.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					TencentMobileGaming.QAVAuthBuffer gen_ret = new TencentMobileGaming.QAVAuthBuffer();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            
            return LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVAuthBuffer constructor!");
            
        }
        
		
        
		
        
		
        
        
        
        /// <summary>
        /// Static call, so arguments start at index 1: appid at 1, then openid, openkey and pf at 2
        /// to 4.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GenAuthBuffer_xlua_st_(RealStatePtr L)
        {
            try {
            
			    
                {
                    int appid = LuaAPI.xlua_tointeger(L, 1);
                    string openid = LuaAPI.lua_tostring(L, 2);
                    string openkey = LuaAPI.lua_tostring(L, 3);
                    string pf = LuaAPI.lua_tostring(L, 4);
                    
                        byte[] gen_ret = TencentMobileGaming.QAVAuthBuffer.GenAuthBuffer( appid, openid, openkey, pf );
                        // Lua strings hold arbitrary bytes, so the byte[] result reaches Lua as a
                        // string of the same length and content.
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
		
		
    }
}
