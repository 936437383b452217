/*
 * Exposes Framework.HUDTitleInfo to Lua through xLua. __Register fills the type's instance table
 * with 22 method callbacks, a getter and a setter for each of the two fields m_tf and
 * m_fDistToCamera, and a constructor callback on the class table. Each instance callback reads the
 * target object from Lua stack slot 1 and its arguments from slot 2 onward. It converts them to C#
 * types, calls the matching member, pushes any result back and returns how many values it pushed.
 * Every callback wraps its work in try/catch and turns a C# exception into a Lua error, so
 * failures surface in the calling Lua script.
 */
using System;
using XLua;
using RealStatePtr = System.IntPtr;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and keeps no state of its own; each call looks up the translator
    /// afresh from the Lua state pointer it is given.
    /// </summary>
    public class FrameworkHUDTitleInfoWrap
    {
		/// <summary>
		/// Registration has two phases. The object phase builds what Lua sees on instances:
		/// methods, getters and setters. The class phase builds the class table that Lua calls to
		/// construct an instance.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// Each Lua state has its own translator, found from L, which maps between Lua userdata
			// and the C# objects behind them.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(Framework.HUDTitleInfo);
			// The trailing numbers size the tables: 0 metamethods, 22 methods, 2 getters and 2
			// setters, matching the RegisterFunc calls below, so keep them in step when members
			// are added or removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 22, 2, 2);
			
			
			// Each name is the key Lua code uses with colon syntax, e.g. info:ShowTitle(true)
			// reaches _m_ShowTitle with the object in slot 1 and true in slot 2.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EraseSpriteFromMesh", _m_EraseSpriteFromMesh);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowTitle", _m_ShowTitle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowBloodTitle", _m_ShowBloodTitle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EraseBloodSpriteFromMesh", _m_EraseBloodSpriteFromMesh);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnScale", _m_OnScale);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRelease", _m_OnRelease);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetOffsetY", _m_SetOffsetY);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Clear", _m_Clear);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "BeginTitle", _m_BeginTitle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "EndTitle", _m_EndTitle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PushTitle", _m_PushTitle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PushCustomColorTitle", _m_PushCustomColorTitle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PushAloneColorTitle", _m_PushAloneColorTitle);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PushTitleBg", _m_PushTitleBg);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ShowMeridianNumber", _m_ShowMeridianNumber);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "HideMeridianNumber", _m_HideMeridianNumber);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PushIcon", _m_PushIcon);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PushBlood", _m_PushBlood);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBloodType", _m_GetBloodType);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBloodPos", _m_SetBloodPos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBloodTimeBkPos", _m_SetBloodTimeBkPos);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetBloodActive", _m_SetBloodActive);
			
			
			// Fields are exposed through getter and setter callbacks rather than as methods, so
			// Lua reads and writes them with plain field syntax, e.g. info.m_fDistToCamera = 5.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_tf", _g_get_m_tf);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "m_fDistToCamera", _g_get_m_fDistToCamera);
            
			// Each field registers both a setter and a getter, so both fields are writable from
			// Lua as well as readable.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_tf", _s_set_m_tf);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "m_fDistToCamera", _s_set_m_fDistToCamera);
            
			
			// The null arguments supply no extra index or new-index handlers beyond the entries
			// registered above.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

		    // The constructor callback is attached to the class table, and the counts give one
		    // class-level entry and no static getters or setters; nothing is registered between
		    // this call and EndClassRegister, so no static members are exposed.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
			
			
			
			Utils.EndClassRegister(type, L, translator);
        }
		
		/// <summary>
		/// MonoPInvokeCallback marks the method as a callback invoked from native Lua code, which
		/// ahead-of-time builds such as IL2CPP need for static callbacks.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Calling the class table passes the table itself as the first argument, so a
                // stack of exactly one value means no constructor arguments.
                // Framework.HUDTitleInfo() gives top 1 and constructs, while
                // Framework.HUDTitleInfo(5) gives top 2 and falls through to the invalid-arguments
                // error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    Framework.HUDTitleInfo gen_ret = new Framework.HUDTitleInfo();
					// Push hands the new object to Lua as userdata, and the return 1 tells Lua
					// that one result is on the stack.
					translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Exceptions are caught rather than allowed to cross back into native Lua code.
                // luaL_error raises a Lua error whose message carries the exception's full text,
                // including its stack trace.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count did not match, because no constructor overload
            // with parameters is exposed.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.HUDTitleInfo constructor!");
        }


		
		
		
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EraseSpriteFromMesh(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    // Slot 1 is the receiver supplied by Lua's colon call syntax; if that value is not
			    // a HUDTitleInfo, the cast throws and the catch turns it into a Lua error.
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
            
			    gen_to_be_invoked.EraseSpriteFromMesh(  );
            
            

            
            // Returns 0 because the method is void and nothing was pushed onto the Lua stack.
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowTitle(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    // lua_toboolean follows Lua truthiness: only nil and false give false, so a
                    // numeric 0 passed from Lua still counts as true.
                    bool _bShow = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.ShowTitle( _bShow );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowBloodTitle(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    // The same truthiness rule as ShowTitle applies, so a missing second argument
                    // (nil) reads as false.
                    bool _bShow = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.ShowBloodTitle( _bShow );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EraseBloodSpriteFromMesh(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
            
			    gen_to_be_invoked.EraseBloodSpriteFromMesh(  );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnScale(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
            
			    gen_to_be_invoked.OnScale(  );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OnRelease(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
            
			    gen_to_be_invoked.OnRelease(  );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetOffsetY(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    // lua_tonumber yields a double, which is narrowed to float, so Lua numbers
                    // with many significant digits lose precision; a value Lua cannot convert to a
                    // number yields 0 rather than an error.
                    float _y = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetOffsetY( _y );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_Clear(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
            
			    gen_to_be_invoked.Clear(  );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_BeginTitle(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
            
			    gen_to_be_invoked.BeginTitle(  );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_EndTitle(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
            
			    gen_to_be_invoked.EndTitle(  );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PushTitle(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    string str = LuaAPI.lua_tostring(L, 2);
                    // Enum and struct arguments go through translator.Get instead of a raw Lua API
                    // call because they need xLua's type conversion.
                    Framework.HUDTilteType type;translator.Get(L, 3, out type);
                    // The handle is read from slot 4 as a 32-bit int, so the Lua call order is
                    // self, str, type, handle.
                    int handle = LuaAPI.xlua_tointeger(L, 4);
                    
                    gen_to_be_invoked.PushTitle( str, type, handle );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PushCustomColorTitle(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    string str = LuaAPI.lua_tostring(L, 2);
                    Framework.HUDTilteType type;translator.Get(L, 3, out type);
                    // textColor occupies slot 4 as a Color32, which pushes the handle to slot 5:
                    // the Lua order is self, str, type, color, handle.
                    UnityEngine.Color32 textColor;translator.Get(L, 4, out textColor);
                    int handle = LuaAPI.xlua_tointeger(L, 5);
                    
                    // Unlike PushTitle, this call returns an int, which is pushed back so the Lua
                    // caller receives it as a number; hence the return 1 below.
                    int gen_ret = gen_to_be_invoked.PushCustomColorTitle( str, type, textColor, handle );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
            

            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PushAloneColorTitle(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    string strLeft = LuaAPI.lua_tostring(L, 2);
                    string strRight = LuaAPI.lua_tostring(L, 3);
                    // The Lua order is self, strLeft, strRight, type, colorLeft, colorRight.
                    Framework.HUDTilteType type;translator.Get(L, 4, out type);
                    // colorLeft is read as Color32 (byte channels) while colorRight below is read
                    // as Color (float channels), so the Lua side must supply the matching value
                    // type for each.
                    UnityEngine.Color32 colorLeft;translator.Get(L, 5, out colorLeft);
                    UnityEngine.Color colorRight;translator.Get(L, 6, out colorRight);
                    
                    gen_to_be_invoked.PushAloneColorTitle( strLeft, strRight, type, colorLeft, colorRight );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PushTitleBg(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    int handle = LuaAPI.xlua_tointeger(L, 2);
                    // Here the handle comes first in slot 2 and the color second, the reverse of
                    // the text-title calls, where the handle is last.
                    UnityEngine.Color color;translator.Get(L, 3, out color);
                    
                    gen_to_be_invoked.PushTitleBg( handle, color );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowMeridianNumber(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    int number = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.ShowMeridianNumber( number );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HideMeridianNumber(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
            
			    gen_to_be_invoked.HideMeridianNumber(  );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PushIcon(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    // PushIcon takes no text: slot 2 is the title type and slot 3 the handle.
                    Framework.HUDTilteType type;translator.Get(L, 2, out type);
                    int handle = LuaAPI.xlua_tointeger(L, 3);
                    
                    gen_to_be_invoked.PushIcon( type, handle );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PushBlood(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    // The blood type in slot 2 and the title type in slot 3 are two distinct enum
                    // types, so Lua must pass them in this order.
                    Framework.HUDBloodType type;translator.Get(L, 2, out type);
                    Framework.HUDTilteType titleType;translator.Get(L, 3, out titleType);
                    // hp and maxHP are both narrowed from Lua doubles to float, e.g. 250 and 1000
                    // arrive as 250f and 1000f; any ratio between them is formed inside PushBlood,
                    // not here.
                    float hp = (float)LuaAPI.lua_tonumber(L, 4);
                    float maxHP = (float)LuaAPI.lua_tonumber(L, 5);
                    
                    gen_to_be_invoked.PushBlood( type, titleType, hp, maxHP );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBloodType(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
            
            
                
                    // The returned enum is pushed through the translator, which handles enum
                    // values for Lua, and the return 1 below reports that one result.
                    Framework.HUDBloodType gen_ret = gen_to_be_invoked.GetBloodType(  );
                    translator.Push(L, gen_ret);
            

            
            
            return 1;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBloodPos(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    // pos is narrowed to float like the other numeric arguments; a non-numeric
                    // value arrives as 0.
                    float pos = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetBloodPos( pos );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBloodTimeBkPos(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    float pos = (float)LuaAPI.lua_tonumber(L, 2);
                    
                    gen_to_be_invoked.SetBloodTimeBkPos( pos );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetBloodActive(RealStatePtr L)
        {
		    try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                
                    // ifActive uses Lua truthiness, so passing nil gives false just as false does.
                    bool ifActive = LuaAPI.lua_toboolean(L, 2);
                    
                    gen_to_be_invoked.SetBloodActive( ifActive );
            
            

            
            return 0;
        } catch(System.Exception gen_e) {
            return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
        }
        }
        
        
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_tf(RealStatePtr L)
        {
            // A getter receives the object in slot 1 and leaves the field value on the stack. The
            // count 1 is returned after the try, so every successful read yields exactly one
            // value.
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                // m_tf is pushed as an object reference, so Lua gets the Transform the C# object
                // holds rather than a copy.
                translator.Push(L, gen_to_be_invoked.m_tf);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_m_fDistToCamera(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                // The float field is widened to a Lua number, and this widening is exact.
                LuaAPI.lua_pushnumber(L, gen_to_be_invoked.m_fDistToCamera);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_tf(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                // A setter finds the new value in slot 2, the right-hand side of the Lua
                // assignment. GetObject converts it toward Transform, and the cast enforces that
                // type.
                gen_to_be_invoked.m_tf = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_m_fDistToCamera(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HUDTitleInfo gen_to_be_invoked = (Framework.HUDTitleInfo)translator.FastGetCSObj(L, 1);
                // The Lua number is narrowed to float, and a non-numeric value gives 0, as with
                // the other number reads.
                gen_to_be_invoked.m_fDistToCamera = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
