#if USE_UNI_LUA
using LuaAPI = UniLua.Lua;
using RealStatePtr = UniLua.ILuaState;
using LuaCSFunction = UniLua.CsFunction;
#else
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
#endif

using XLua;


namespace XLua.CSObjectWrap
{
    using System;
	public class SystemSingleWrap 
	{
		public static void __Register(RealStatePtr L)
		{
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(System.Single);
			Utils.BeginObjectRegister(type, L, translator, 3, 5, 0, 0);
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__eq", __EqMeta);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__lt", __LTMeta);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "__le", __LEMeta);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CompareTo", _m_CompareTo);
			
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Equals", _m_Equals);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHashCode", _m_GetHashCode);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ToString", _m_ToString);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTypeCode", _m_GetTypeCode);
			
			
            Utils.EndObjectRegister(type, L, translator, null, null,
                null, null, null);

            Utils.BeginClassRegister(type, L, __CreateInstance, 13, 0, 0);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsInfinity", _m_IsInfinity_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsPositiveInfinity", _m_IsPositiveInfinity_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsNegativeInfinity", _m_IsNegativeInfinity_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsNaN", _m_IsNaN_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Parse", _m_Parse_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TryParse", _m_TryParse_xlua_st_);
            
			
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MinValue", System.Single.MinValue);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Epsilon", System.Single.Epsilon);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MaxValue", System.Single.MaxValue);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "PositiveInfinity", System.Single.PositiveInfinity);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NegativeInfinity", System.Single.NegativeInfinity);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NaN", System.Single.NaN);
			
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				if(LuaAPI.lua_gettop(L) == 1)
				{
					LuaAPI.lua_pushnumber(L, 0);
					return 1;
				}
				
            } catch(System.Exception e) {
				return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
			return LuaAPI.luaL_error(L, "invalid arguments to float constructor!");
        }
		
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __EqMeta(RealStatePtr L)
        {
			try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
				{
					System.Single lhs = (System.Single)LuaAPI.lua_tonumber(L, 1);
					System.Single rhs = (System.Single)LuaAPI.lua_tonumber(L, 2);
					LuaAPI.lua_pushboolean(L, lhs == rhs);
					return 1;
				}   
            }
            catch(System.Exception e)
            {
            	return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
			return LuaAPI.luaL_error(L, "invalid arguments to right hand of == operator, need float!");
        }
		
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __LTMeta(RealStatePtr L)
        {
			try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
				{
					System.Single lhs = (System.Single)LuaAPI.lua_tonumber(L, 1);
					System.Single rhs = (System.Single)LuaAPI.lua_tonumber(L, 2);
					LuaAPI.lua_pushboolean(L, lhs < rhs);
					return 1;
				}   
            }
            catch(System.Exception e)
            {
            	return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
			return LuaAPI.luaL_error(L, "invalid arguments to right hand of < operator, need float!");
        }
		
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __LEMeta(RealStatePtr L)
        {
			try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if(LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1) && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
				{
					System.Single lhs = (System.Single)LuaAPI.lua_tonumber(L, 1);
					System.Single rhs = (System.Single)LuaAPI.lua_tonumber(L, 2);
					LuaAPI.lua_pushboolean(L, lhs <= rhs);
					return 1;
				}   
            }
            catch(System.Exception e)
            {
            	return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
			return LuaAPI.luaL_error(L, "invalid arguments to right hand of <= operator, need float!");
        }
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsInfinity_xlua_st_(RealStatePtr L)
        {
            try {
                
			{
				
					System.Single __cs_arg0 = (System.Single)LuaAPI.lua_tonumber(L, 1);
					
					var __cs_ret = System.Single.IsInfinity(__cs_arg0);
					LuaAPI.lua_pushboolean(L, __cs_ret);
					
					
				
				
				
				return 1;
			}
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsPositiveInfinity_xlua_st_(RealStatePtr L)
        {
            try {
                
			{
				
					System.Single __cs_arg0 = (System.Single)LuaAPI.lua_tonumber(L, 1);
					
					var __cs_ret = System.Single.IsPositiveInfinity(__cs_arg0);
					LuaAPI.lua_pushboolean(L, __cs_ret);
					
					
				
				
				
				return 1;
			}
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsNegativeInfinity_xlua_st_(RealStatePtr L)
        {
            try {
                
			{
				
					System.Single __cs_arg0 = (System.Single)LuaAPI.lua_tonumber(L, 1);
					
					var __cs_ret = System.Single.IsNegativeInfinity(__cs_arg0);
					LuaAPI.lua_pushboolean(L, __cs_ret);
					
					
				
				
				
				return 1;
			}
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsNaN_xlua_st_(RealStatePtr L)
        {
            try {
                
			{
				
					System.Single __cs_arg0 = (System.Single)LuaAPI.lua_tonumber(L, 1);
					
					var __cs_ret = System.Single.IsNaN(__cs_arg0);
					LuaAPI.lua_pushboolean(L, __cs_ret);
					
					
				
				
				
				return 1;
			}
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CompareTo(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
            {
                
				System.Single __cs_caller = (System.Single)translator.FastGetCSObj(L, 1);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    System.Single __cs_param0 = (float)LuaAPI.lua_tonumber(L, 2);
				
                    var __cs_ret = __cs_caller.CompareTo(__cs_param0);
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
					
					return 1;
				}
				if(__gen_param_count == 2&& translator.Assignable<System.Object>(L, 2)) 
                {
                    System.Object __cs_param0 = (System.Object)translator.GetObject(L, 2, typeof(System.Object));
				
                    var __cs_ret = __cs_caller.CompareTo(__cs_param0);
                    LuaAPI.xlua_pushinteger(L, __cs_ret);
                    
					
					
					return 1;
				}
                return LuaAPI.luaL_error(L, "invalid arguments to float.CompareTo!");
            }
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Equals(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
            {
                
				System.Single __cs_caller = (System.Single)translator.FastGetCSObj(L, 1);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 2 && LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) 
                {
                    System.Single __cs_param0 = (float)LuaAPI.lua_tonumber(L, 2);
				
                    var __cs_ret = __cs_caller.Equals(__cs_param0);
                    LuaAPI.lua_pushboolean(L, __cs_ret);
                    
					
					return 1;
				}
				if(__gen_param_count == 2&& translator.Assignable<System.Object>(L, 2)) 
                {
                    System.Object __cs_param0 = (System.Object)translator.GetObject(L, 2, typeof(System.Object));
				
                    var __cs_ret = __cs_caller.Equals(__cs_param0);
                    LuaAPI.lua_pushboolean(L, __cs_ret);
                    
					
					
					return 1;
				}
                return LuaAPI.luaL_error(L, "invalid arguments to float.Equals!");
            }
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetHashCode(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
            {
                
				System.Single __cs_caller = (System.Single)translator.FastGetCSObj(L, 1);
				
                    
                    {
                        
						
                            var __cs_ret = __cs_caller.GetHashCode(      );
                            LuaAPI.xlua_pushinteger(L, __cs_ret);
                            
					
					
					
					
					return 1;
				}
                
            }
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ToString(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
            {
                
				System.Single __cs_caller = (System.Single)translator.FastGetCSObj(L, 1);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1) 
                {
                    
                    {
                        
						
                            var __cs_ret = __cs_caller.ToString(      );
                            LuaAPI.lua_pushstring(L, __cs_ret);
                            
					
					
					
					
					return 1;
				}
				}
				if(__gen_param_count == 2&& translator.Assignable<System.IFormatProvider>(L, 2)) 
                {
                    System.IFormatProvider __cs_param0 = (System.IFormatProvider)translator.GetObject(L, 2, typeof(System.IFormatProvider));
				
                    var __cs_ret = __cs_caller.ToString(__cs_param0);
                    LuaAPI.lua_pushstring(L, __cs_ret);
                    
					
					
					return 1;
				}
				if(__gen_param_count == 2&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
                {
                    System.String __cs_param0 = LuaAPI.lua_tostring(L, 2);
				
                    var __cs_ret = __cs_caller.ToString(__cs_param0);
                    LuaAPI.lua_pushstring(L, __cs_ret);
                    
					
					
					return 1;
				}
				if(__gen_param_count == 3&& (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.IFormatProvider>(L, 3)) 
                {
                    System.String __cs_param0 = LuaAPI.lua_tostring(L, 2);
                    System.IFormatProvider __cs_param1 = (System.IFormatProvider)translator.GetObject(L, 3, typeof(System.IFormatProvider));
				
                    var __cs_ret = __cs_caller.ToString(__cs_param0, __cs_param1);
                    LuaAPI.lua_pushstring(L, __cs_ret);
                    
					
					
					return 1;
				}
                return LuaAPI.luaL_error(L, "invalid arguments to float.ToString!");
            }
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
        
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Parse_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
            
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
            
                if(__gen_param_count == 1&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)) 
                {
                    System.String __cs_arg0 = LuaAPI.lua_tostring(L, 1);
					
						var __cs_ret = System.Single.Parse(__cs_arg0);
						LuaAPI.lua_pushnumber(L, __cs_ret);
						
					
					
					
					return 1;
				}
				if(__gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Globalization.NumberStyles>(L, 2)) 
                {
                    System.String __cs_arg0 = LuaAPI.lua_tostring(L, 1);
                    System.Globalization.NumberStyles __cs_arg1;translator.Get(L, 2, out __cs_arg1);
					
						var __cs_ret = System.Single.Parse(__cs_arg0, __cs_arg1);
						LuaAPI.lua_pushnumber(L, __cs_ret);
						
					
					
					
					return 1;
				}
				if(__gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.IFormatProvider>(L, 2)) 
                {
                    System.String __cs_arg0 = LuaAPI.lua_tostring(L, 1);
                    System.IFormatProvider __cs_arg1 = (System.IFormatProvider)translator.GetObject(L, 2, typeof(System.IFormatProvider));
					
						var __cs_ret = System.Single.Parse(__cs_arg0, __cs_arg1);
						LuaAPI.lua_pushnumber(L, __cs_ret);
						
					
					
					
					return 1;
				}
				if(__gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Globalization.NumberStyles>(L, 2)&& translator.Assignable<System.IFormatProvider>(L, 3)) 
                {
                    System.String __cs_arg0 = LuaAPI.lua_tostring(L, 1);
                    System.Globalization.NumberStyles __cs_arg1;translator.Get(L, 2, out __cs_arg1);
                    System.IFormatProvider __cs_arg2 = (System.IFormatProvider)translator.GetObject(L, 3, typeof(System.IFormatProvider));
					
						var __cs_ret = System.Single.Parse(__cs_arg0, __cs_arg1, __cs_arg2);
						LuaAPI.lua_pushnumber(L, __cs_ret);
						
					
					
					
					return 1;
				}
				
                return LuaAPI.luaL_error(L, "invalid arguments to float.Parse!");
            }
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
		
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_TryParse_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            
            
            {
                int __gen_param_count = LuaAPI.lua_gettop(L);
                
                if(__gen_param_count == 1&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)) 
                {
                    System.String __cs_arg0 = LuaAPI.lua_tostring(L, 1);
                    System.Single __cs_arg1;
					
						var __cs_ret = System.Single.TryParse(__cs_arg0, out __cs_arg1);
						LuaAPI.lua_pushboolean(L, __cs_ret);
						
					
						LuaAPI.lua_pushnumber(L, __cs_arg1);
						
					
					
					
					return 2;
				}
				if(__gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaAPI.lua_type(L, 1) == LuaTypes.LUA_TSTRING)&& translator.Assignable<System.Globalization.NumberStyles>(L, 2)&& translator.Assignable<System.IFormatProvider>(L, 3)) 
                {
                    System.String __cs_arg0 = LuaAPI.lua_tostring(L, 1);
                    System.Globalization.NumberStyles __cs_arg1;translator.Get(L, 2, out __cs_arg1);
                    System.IFormatProvider __cs_arg2 = (System.IFormatProvider)translator.GetObject(L, 3, typeof(System.IFormatProvider));
                    System.Single __cs_arg3;
					
						var __cs_ret = System.Single.TryParse(__cs_arg0, __cs_arg1, __cs_arg2, out __cs_arg3);
						LuaAPI.lua_pushboolean(L, __cs_ret);
						
					
						LuaAPI.lua_pushnumber(L, __cs_arg3);
						
					
					
					
					return 2;
				}
				
                return LuaAPI.luaL_error(L, "invalid arguments to float.TryParse!");
            }
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }

		
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetTypeCode(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            {
                System.Single __cs_caller = (System.Single)translator.FastGetCSObj(L, 1);
                var __cs_ret = __cs_caller.GetTypeCode(  );
                
                translator.Push(L, __cs_ret);
                    
                
                
                
                return 1;
            }
            } catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
        }
		
		
		
		
		
		
		
		
		
	}
}
