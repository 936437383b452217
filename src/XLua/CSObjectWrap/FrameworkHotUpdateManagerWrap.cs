/*
 * Registers Framework.HotUpdateManager with Lua under xLua and exposes no instance methods, fields
 * or static members. Every count passed is zero except the single class-level entry, and the
 * constructor callback always raises a Lua error.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public class FrameworkHotUpdateManagerWrap
    {
		public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Framework.HotUpdateManager);
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0);
			
			
			
			
			
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            // Every Lua attempt to construct the type ends here.
            return LuaAPI.luaL_error(L, "Framework.HotUpdateManager does not have a constructor!");
			
        }
        



		
		
		
		
		
		
		
    }
}
