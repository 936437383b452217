/*
 * Exposes ParticleSystemShapeType to Lua as a class table of named integer constants plus a
 * __CastFrom converter. Unlike the members of the other enums, these values are written as integer
 * casts rather than member references. The integers in __Register and in the string branches of
 * __CastFrom therefore have to be kept identical by hand. __CastFrom casts a Lua number directly
 * or maps one of the sixteen registered names to its integer, then pushes the enum value. Any
 * other input raises a Lua error. Both methods look up the translator for the given Lua state.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    public class UnityEngineParticleSystemShapeTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// No instance members are registered, so Lua sees ParticleSystemShapeType values
			// without methods or properties from this wrapper.
			Utils.BeginObjectRegister(typeof(UnityEngine.ParticleSystemShapeType), L, translator, 0, 0, 0, 0, -1);
			Utils.EndObjectRegister(typeof(UnityEngine.ParticleSystemShapeType), L, translator, null, null, null, null, null);

		    Utils.BeginClassRegister(typeof(UnityEngine.ParticleSystemShapeType), L, null, 22, 0, 0);
			// Each name is paired with an explicit integer: Sphere is 0, Hemisphere 2, Cone 4, and
			// so on up to SpriteRenderer at 20. The sequence skips 1, 3, 7, 9 and 11, so those
			// numbers have no Lua name here.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Sphere", (object)(UnityEngine.ParticleSystemShapeType)0);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Hemisphere", (object)(UnityEngine.ParticleSystemShapeType)2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Cone", (object)(UnityEngine.ParticleSystemShapeType)4);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Box", (object)(UnityEngine.ParticleSystemShapeType)5);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Mesh", (object)(UnityEngine.ParticleSystemShapeType)6);

			// ConeVolume is 8; the numbers just before and after it, 7 and 9, are not registered.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ConeVolume", (object)(UnityEngine.ParticleSystemShapeType)8);

			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Circle", (object)(UnityEngine.ParticleSystemShapeType)10);

			// From 12 onward the values run without gaps up to 20.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SingleSidedEdge", (object)(UnityEngine.ParticleSystemShapeType)12);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MeshRenderer", (object)(UnityEngine.ParticleSystemShapeType)13);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SkinnedMeshRenderer", (object)(UnityEngine.ParticleSystemShapeType)14);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BoxShell", (object)(UnityEngine.ParticleSystemShapeType)15);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BoxEdge", (object)(UnityEngine.ParticleSystemShapeType)16);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Donut", (object)(UnityEngine.ParticleSystemShapeType)17);

			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Rectangle", (object)(UnityEngine.ParticleSystemShapeType)18);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "Sprite", (object)(UnityEngine.ParticleSystemShapeType)19);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SpriteRenderer", (object)(UnityEngine.ParticleSystemShapeType)20);
            
			
            
			
			
			
			// Registered before EndClassRegister so the converter sits in the same class table as
			// the sixteen constants.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            Utils.EndClassRegister(typeof(UnityEngine.ParticleSystemShapeType), L, translator);
        }

		/// <summary>
		/// Lets the Lua runtime call this static method from native code.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			// The first Lua argument decides the path: number, string, or error.
			if(lua_type == LuaTypes.LUA_TNUMBER)
			{
			    // Numbers bypass the name list entirely. For example, 7, which has no registered
			    // name, is still cast and pushed as a ParticleSystemShapeType.
			    translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
			    string str = LuaAPI.lua_tostring(L, 1);
                // Names are compared exactly and in order. "Box" matches and pushes 5, while "box"
                // matches nothing and raises the invalid-string error.
                if(str == "Sphere") 
				{
					// Each branch pushes the same integer that __Register stored under that name,
					// so Sphere gives 0 by either route. Changing one list without the other would
					// make the string cast disagree with the constant.
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)0);
				}
				else if(str == "Hemisphere") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)2);
				}
				else if(str == "Cone") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)4);
				}
				else if(str == "Box") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)5);
				}
				else if(str == "Mesh") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)6);
				}
				else if(str == "ConeVolume") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)8);
				}
				else if(str == "Circle") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)10);
				}
				else if(str == "SingleSidedEdge") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)12);
				}
				else if(str == "MeshRenderer") 
				{
					// MeshRenderer is 13 here and in __Register, and the names that follow map to
					// 14 through 20 in step.
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)13);
				}
				else if(str == "SkinnedMeshRenderer") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)14);
				}
				else if(str == "BoxShell") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)15);
				}
				else if(str == "BoxEdge") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)16);
				}
				else if(str == "Donut") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)17);
				}
				else if(str == "Rectangle") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)18);
				}
				else if(str == "Sprite") 
				{
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)19);
				}
				else if(str == "SpriteRenderer") 
				{
					// SpriteRenderer's 20 is the highest value reachable by name; larger numbers
					// arrive only through the numeric path.
					translator.PushUnityEngineParticleSystemShapeType(L, (UnityEngine.ParticleSystemShapeType)20);
				}
				else
				{
					// Any unregistered string ends here. luaL_error throws into Lua and does not
					// return normally.
					return LuaAPI.luaL_error(L, "invalid string for UnityEngine.ParticleSystemShapeType!");
				}
			}
			else
			{
				// Every Lua type other than number or string reaches this error, with the type
				// appended to the message.
				return LuaAPI.luaL_error(L, "invalid lua type for UnityEngine.ParticleSystemShapeType! Expect number or string, got + " + lua_type);
			}
            // One enum value was pushed, and it is the single result returned to Lua.
            return 1;
        }
		
		
		
		
		
    }
}
