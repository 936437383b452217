/*
 * Exposes the Direction8 enum to Lua as a class table. __Register fills that table with one boxed
 * constant per member and a __CastFrom function. __CastFrom turns a Lua number or member-name
 * string into the enum value and pushes it back. Both methods fetch the ObjectTranslator bound to
 * the given Lua state. Registration must run on a state before Lua code can read these constants
 * or call the cast.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class FrameworkDirection8Wrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Object registration is opened and closed with zero member counts and null tables, so
			// Direction8 values get no instance members from this wrapper; everything callable
			// sits on the class table.
			Utils.BeginObjectRegister(typeof(Framework.Direction8), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(Framework.Direction8), L, translator, null, null, null, null, null);

		    // The count of ten covers the nine constants plus __CastFrom. Adding a member to
		    // Direction8 means adding a RegisterObject line, a string branch in __CastFrom, and
		    // raising this count.
		    Utils.BeginClassRegister(typeof(Framework.Direction8), L, null, 10, 0, 0);
			// Each value is boxed to object and stored under its member name, so Lua reads it by
			// the same identifier used in C#.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Up", (object)Framework.Direction8.Up);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "RightUp", (object)Framework.Direction8.RightUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Right", (object)Framework.Direction8.Right);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "RightDown", (object)Framework.Direction8.RightDown);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Down", (object)Framework.Direction8.Down);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LeftDown", (object)Framework.Direction8.LeftDown);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Left", (object)Framework.Direction8.Left);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LeftUp", (object)Framework.Direction8.LeftUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Max", (object)Framework.Direction8.Max);
            
			
            
			
			
			
			// This stays between BeginClassRegister and EndClassRegister, which bracket the class
			// table being filled.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(Framework.Direction8), L, translator);
        }

		/// <summary>
		/// Marks this static method as a callback from native code, which is how the Lua runtime
		/// invokes it.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Stack index 1 is the call's first argument, as in __CastFrom(2) or
			// __CastFrom("Left"). Any type other than number or string reaches the final error
			// branch.
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // The integer is cast with no range check, so a number that matches no member
			    // still yields a Direction8 value.
			    translator.PushFrameworkDirection8(L, (Framework.Direction8)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    string str = LuaAPI.lua_tostring(L, 1);
                // The comparison is exact and case-sensitive: "Up" matches, while "up" falls
                // through to the error branch.
                if(str == "Up") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.Up);
				}
				else if(str == "RightUp") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.RightUp);
				}
				else if(str == "Right") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.Right);
				}
				else if(str == "RightDown") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.RightDown);
				}
				else if(str == "Down") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.Down);
				}
				else if(str == "LeftDown") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.LeftDown);
				}
				else if(str == "Left") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.Left);
				}
				else if(str == "LeftUp") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.LeftUp);
				}
				else if(str == "Max") 
				{
					translator.PushFrameworkDirection8(L, Framework.Direction8.Max);
				}
				else
				{
					// luaL_error raises a Lua error and does not return normally; the return
					// statement only satisfies the C# signature.
					return LuaAPI.luaL_error(L, "invalid string for Framework.Direction8!");
				}
			}
			else
			{
				return LuaAPI.luaL_error(L, "invalid lua type for Framework.Direction8! Expect number or string, got + " + lua_type);
			}
            // Each successful branch pushed exactly one value, and that value is the single result
            // reported to Lua.
            return 1;
        }
		
		
		
		
		
    }
}
