/*
 * Exposes Framework.AudioManager to Lua through xLua: __Register puts nine instance methods and a
 * static instance getter into the type's Lua tables, and each callback runs when Lua calls that
 * member. Every instance callback finds the ObjectTranslator for the calling Lua state, takes the
 * receiver from stack slot 1, converts the later slots to C# values, calls the manager and pushes
 * any result back. CreateGroup, Play and PlaySource choose an overload from the exact stack size
 * and the Lua type of each slot, and raise a Lua error when none fits. Any C# exception becomes a
 * Lua error carrying the exception text.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using UnityEngine;
using XLua;
using UnityEngine.Profiling;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static members; nothing here keeps state between calls, and each callback gets
    /// its translator again from the Lua state it is handed.
    /// </summary>
    public class FrameworkAudioManagerWrap 
    {
        /// <summary>
        /// Must run before Lua touches the type, because it builds the method table and the class
        /// table that the callbacks below are reached through.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            // The translator is tied to this Lua state and does the mapping between Lua stack
            // values and C# objects for the whole registration.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            System.Type type = typeof(Framework.AudioManager);
			// The method count of 9 matches the nine METHOD_IDX registrations below, and the zero
			// counts match the absence of metamethods, getters and setters; adding or removing a
			// method means changing this count too.
			Utils.BeginObjectRegister(type, L, translator, 0, 9, 0, 0, -1);
			
			
			
			// Each name is the key Lua code uses after a colon, so renaming a string here changes
			// the Lua-facing API without touching the C# method.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTransform", _m_GetTransform);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateGroup", _m_CreateGroup);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetGroup", _m_GetGroup);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Play", _m_Play);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "PlaySource", _m_PlaySource);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopAll", _m_StopAll);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetVolume", _m_GetVolume);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetVolume", _m_SetVolume);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AttachAudioListener", _m_AttachAudioListener);
			
			
			
			// All null arguments mean no instance getters, setters or custom indexers are attached
			// to objects of this type.
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

            // Registers __CreateInstance as the constructor and opens the static side; the static
            // getter count of 1 matches the single instance getter below.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 1, 0);
			// Lua reads the static member as a field, so each read runs _g_get_instance instead of
			// returning a cached value.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "instance", _g_get_instance);
            
			
			
			
			
			// Closes the class registration opened above; the begin and end calls must stay
			// paired.
			Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// The attribute lets the static method be handed to native Lua as a callback on
        /// ahead-of-time platforms; each callback below carries it for the same reason.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A stack of exactly one slot means the constructor got no Lua arguments besides
                // the callee slot; any extra argument skips this branch and ends in the
                // invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    
                    // Each call builds a separate AudioManager, apart from whatever the static
                    // instance getter returns.
                    Framework.AudioManager gen_ret = new Framework.AudioManager();
                    translator.Push(L, gen_ret);
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // Turning the exception into a Lua error keeps it from crossing into native code;
                // the message is the text "c# exception:" followed by the exception's own text.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the argument count check fails and no exception was thrown.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.AudioManager constructor!");
            
        }
        
        
        /// <summary>
        /// Binds GetTransform with no argument checks: only slot 1 is read, so extra Lua arguments
        /// are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetTransform(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Slot 1 holds the receiver because Lua passes it first with colon syntax; if it
                // is not an AudioManager, the cast or the method call throws and the catch reports
                // it as a Lua error.
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
                
                
                    
                        UnityEngine.Transform gen_ret = gen_to_be_invoked.GetTransform(  );
                        translator.Push(L, gen_ret);
                    
                    
                
                
                // The return value is how many results were pushed onto the Lua stack, here the
                // one transform.
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds both CreateGroup overloads, told apart by argument count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CreateGroup(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
            
            
			    // The count includes the receiver, so a Lua call mgr:CreateGroup(2, "ui") gives 3
			    // and mgr:CreateGroup(2) gives 2.
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Slot 3 may be nil or a string; a number in slot 3 matches neither branch and
                // ends in the invalid-arguments error.
                if(__gen_param_count == 3&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3))) 
                {
                    int _groupID = LuaAPI.xlua_tointeger(L, 2);
                    // A nil in slot 3 passes the check above and reaches CreateGroup as a null
                    // name.
                    string _name = LuaAPI.lua_tostring(L, 3);
                    
                        Framework.SoundGroup gen_ret = gen_to_be_invoked.CreateGroup( _groupID, _name );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // The one-argument form is tried only after the two-argument form, but since
                // counts are compared exactly the order between these two branches does not change
                // which one runs.
                if(__gen_param_count == 2&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2))) 
                {
                    int _groupID = LuaAPI.xlua_tointeger(L, 2);
                    
                        Framework.SoundGroup gen_ret = gen_to_be_invoked.CreateGroup( _groupID );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Any other count, or a non-number group id, ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.AudioManager.CreateGroup!");
        }
        
        /// <summary>
        /// Binds GetGroup without checking count or types; slot 2 is converted whatever Lua type it
        /// holds.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetGroup(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
                // A Lua number with a fraction, such as 2.7, is not rejected here; the integer
                // conversion decides the id.
                int _id = LuaAPI.xlua_tointeger(L, 2);
                
                    
                        Framework.SoundGroup gen_ret = gen_to_be_invoked.GetGroup( _id );
                        translator.Push(L, gen_ret);
                    
                    
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds twelve Play overloads: six taking a clip name and six taking an AudioClip, each
        /// family with two to seven C# arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Play(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
            
            
			    // Counts include the receiver, so mgr:Play(3, "hit", true) gives 4 and selects the
			    // name form with id, name and loop.
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Name-form branches are all checked before clip-form branches and accept nil in
                // slot 3, so a nil there always selects the name overload of that size even though
                // a nil could also pass the AudioClip check.
                if(__gen_param_count == 8&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) && translator.Assignable<UnityEngine.GameObject>(L, 6) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    // Slot 4 was checked to be a Lua boolean, so this reads the Lua true or false
                    // as given.
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    // Lua numbers arrive as double and are narrowed to float, so 0.1 from Lua
                    // reaches Play as about 0.100000001.
                    float _fade = (float)LuaAPI.lua_tonumber(L, 5);
                    // The slot passed Assignable for GameObject before this read, so a wrong Lua
                    // type never reaches this conversion.
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 6, typeof(UnityEngine.GameObject));
                    float _volume = (float)LuaAPI.lua_tonumber(L, 7);
                    float _blend = (float)LuaAPI.lua_tonumber(L, 8);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _name, _loop, _fade, _gameObject, _volume, _blend );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Same checks as the eight-slot name form, with the last C# argument left off.
                if(__gen_param_count == 7&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) && translator.Assignable<UnityEngine.GameObject>(L, 6) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    float _fade = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 6, typeof(UnityEngine.GameObject));
                    float _volume = (float)LuaAPI.lua_tonumber(L, 7);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _name, _loop, _fade, _gameObject, _volume );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Name form with id, name, loop, fade and game object.
                if(__gen_param_count == 6&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) && translator.Assignable<UnityEngine.GameObject>(L, 6)) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    float _fade = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 6, typeof(UnityEngine.GameObject));
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _name, _loop, _fade, _gameObject );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Name form with id, name, loop and fade; slot 5 must be a number.
                if(__gen_param_count == 5&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    float _fade = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _name, _loop, _fade );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Name form with id, name and loop; a string "true" in slot 4 fails the boolean
                // check and matches no branch.
                if(__gen_param_count == 4&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _name, _loop );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest name form; with three slots and a nil in slot 3, this branch is the one
                // taken.
                if(__gen_param_count == 3&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _name );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Clip-form branches are reached only when slot 3 is neither nil nor a string,
                // such as an AudioClip object passed from Lua.
                if(__gen_param_count == 8&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && translator.Assignable<UnityEngine.AudioClip>(L, 3) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) && translator.Assignable<UnityEngine.GameObject>(L, 6) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 8))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    // The Assignable check on slot 3 ensures this conversion sees a value usable
                    // as an AudioClip.
                    UnityEngine.AudioClip _clip = (UnityEngine.AudioClip)translator.GetObject(L, 3, typeof(UnityEngine.AudioClip));
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    float _fade = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 6, typeof(UnityEngine.GameObject));
                    float _volume = (float)LuaAPI.lua_tonumber(L, 7);
                    float _blend = (float)LuaAPI.lua_tonumber(L, 8);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _clip, _loop, _fade, _gameObject, _volume, _blend );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 7&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && translator.Assignable<UnityEngine.AudioClip>(L, 3) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) && translator.Assignable<UnityEngine.GameObject>(L, 6) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.AudioClip _clip = (UnityEngine.AudioClip)translator.GetObject(L, 3, typeof(UnityEngine.AudioClip));
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    float _fade = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 6, typeof(UnityEngine.GameObject));
                    float _volume = (float)LuaAPI.lua_tonumber(L, 7);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _clip, _loop, _fade, _gameObject, _volume );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 6&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && translator.Assignable<UnityEngine.AudioClip>(L, 3) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) && translator.Assignable<UnityEngine.GameObject>(L, 6)) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.AudioClip _clip = (UnityEngine.AudioClip)translator.GetObject(L, 3, typeof(UnityEngine.AudioClip));
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    float _fade = (float)LuaAPI.lua_tonumber(L, 5);
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 6, typeof(UnityEngine.GameObject));
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _clip, _loop, _fade, _gameObject );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 5&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && translator.Assignable<UnityEngine.AudioClip>(L, 3) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.AudioClip _clip = (UnityEngine.AudioClip)translator.GetObject(L, 3, typeof(UnityEngine.AudioClip));
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    float _fade = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _clip, _loop, _fade );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 4&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && translator.Assignable<UnityEngine.AudioClip>(L, 3) && (LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.AudioClip _clip = (UnityEngine.AudioClip)translator.GetObject(L, 3, typeof(UnityEngine.AudioClip));
                    bool _loop = LuaAPI.lua_toboolean(L, 4);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _clip, _loop );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // Shortest clip form; mgr:Play(1, clip) with an AudioClip gives 3 slots and fails
                // the name check at slot 3, so it lands here.
                if(__gen_param_count == 3&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && translator.Assignable<UnityEngine.AudioClip>(L, 3)) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    UnityEngine.AudioClip _clip = (UnityEngine.AudioClip)translator.GetObject(L, 3, typeof(UnityEngine.AudioClip));
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.Play( _id, _clip );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, for example when slot 4 is not a boolean, or the
            // count is below 3 or above 8.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.AudioManager.Play!");
        }
        
        /// <summary>
        /// Binds four PlaySource overloads with two to five C# arguments; every one takes the clip
        /// by name, with nil also allowed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_PlaySource(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
            
            
			    int __gen_param_count = LuaAPI.lua_gettop(L);
            
                // Six slots means id, name, game object and two numbers; the game object must come
                // before the numbers.
                if(__gen_param_count == 6&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<UnityEngine.GameObject>(L, 4) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 4, typeof(UnityEngine.GameObject));
                    // The odd parameter name is used as it stands; the value is a Lua number
                    // narrowed to float.
                    float _duopler = (float)LuaAPI.lua_tonumber(L, 5);
                    float _offset = (float)LuaAPI.lua_tonumber(L, 6);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.PlaySource( _id, _name, _gameObject, _duopler, _offset );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 5&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<UnityEngine.GameObject>(L, 4) && (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 4, typeof(UnityEngine.GameObject));
                    float _duopler = (float)LuaAPI.lua_tonumber(L, 5);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.PlaySource( _id, _name, _gameObject, _duopler );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                if(__gen_param_count == 4&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3)) && translator.Assignable<UnityEngine.GameObject>(L, 4)) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    UnityEngine.GameObject _gameObject = (UnityEngine.GameObject)translator.GetObject(L, 4, typeof(UnityEngine.GameObject));
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.PlaySource( _id, _name, _gameObject );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                // With three slots only the id and name are passed, for example mgr:PlaySource(4,
                // "step").
                if(__gen_param_count == 3&& (LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)) && (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3))) 
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    string _name = LuaAPI.lua_tostring(L, 3);
                    
                        Framework.AudioObject gen_ret = gen_to_be_invoked.PlaySource( _id, _name );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // A non-number id in slot 2, a string or nil missing from slot 3, or a count outside 3
            // to 6 ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.AudioManager.PlaySource!");
        }
        
        /// <summary>
        /// Binds StopAll without checking count or types; only slot 2 is read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_StopAll(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
                // The integer conversion decides the group id whatever Lua type slot 2 holds.
                int _groupID = LuaAPI.xlua_tointeger(L, 2);
                
                gen_to_be_invoked.StopAll( _groupID );
                
                
                
                // Zero results, so the Lua call returns nothing.
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds GetVolume, returning one Lua number.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetVolume(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
                int _groupID = LuaAPI.xlua_tointeger(L, 2);
                
                    float gen_ret = gen_to_be_invoked.GetVolume( _groupID );
                    // The float result is widened to double for Lua, so a stored 0.1f reads back
                    // in Lua as about 0.100000001 rather than 0.1.
                    LuaAPI.lua_pushnumber(L, gen_ret);
                        
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds SetVolume without type checks; slot 2 is the group id and slot 3 the volume.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_SetVolume(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
                int _groupID = LuaAPI.xlua_tointeger(L, 2);
                // No range is checked here; any number Lua passes is narrowed to float and handed
                // on as is.
                float _volume = (float)LuaAPI.lua_tonumber(L, 3);
                
                gen_to_be_invoked.SetVolume( _groupID, _volume );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Binds AttachAudioListener; slot 2 is read as a Transform and slot 3 as a Vector3, with
        /// no count check.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AttachAudioListener(RealStatePtr L)
		{
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.AudioManager gen_to_be_invoked = (Framework.AudioManager)translator.FastGetCSObj(L, 1);
                UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                // The Vector3 is read through the translator's value-type path rather than as an
                // object, filling the local through the out parameter.
                UnityEngine.Vector3 _pos;translator.Get(L, 3, out _pos);
                
                gen_to_be_invoked.AttachAudioListener( _transform, _pos );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Runs on every Lua read of the static instance field, so Lua always sees the current
        /// value of the static field.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_instance(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // The static field is read at call time and pushed as is; no new object is created
                // here.
                translator.Push(L, Framework.AudioManager.instance);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // One result is pushed on the success path; the catch above returns from the error
            // path before this line.
            return 1;
        }
        
        
        
		
		
    }
}
