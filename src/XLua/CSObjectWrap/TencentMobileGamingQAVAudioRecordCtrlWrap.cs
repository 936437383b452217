/*
 * Exposes TencentMobileGaming.QAVAudioRecordCtrl to Lua through xLua. __Register fills the
 * instance table with recording, preview and mixing calls plus three event accessors, and fills
 * the class table with a static GetInstance and a constructor. Each Lua name points at a static
 * callback in this class. Every callback follows the same path: find the ObjectTranslator for the
 * Lua state, take the target object from stack index 1, read the remaining arguments by position,
 * call the C# member, push its int result and return how many values were pushed. A C# exception
 * is caught and raised in Lua as an error whose message begins with "c# exception:".
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks, so it keeps no state of its own; everything a call needs comes
    /// from the Lua stack and the translator tied to that state.
    /// </summary>
    public class TencentMobileGamingQAVAudioRecordCtrlWrap 
    {
        /// <summary>
        /// Registers every Lua-visible name for the wrapped type on the given state; Lua code can
        /// only reach these members after this has run for that state.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is looked up per state, so the same wrapper serves several Lua states
			// without mixing their object references.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(TencentMobileGaming.QAVAudioRecordCtrl);
			// The 24 passed here equals the entries registered below: 21 methods plus 3 event
			// accessors.
			Utils.BeginObjectRegister(type, L, translator, 0, 24, 0, 0, -1);
			
			
			// Each method name maps to a callback that expects the instance at stack index 1,
			// which is what Lua's colon syntax supplies, as in rec:StartRecord(...).
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartRecord", _m_StartRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopRecord", _m_StopRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PauseRecord", _m_PauseRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumeRecord", _m_ResumeRecord);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetAccompanyFile", _m_SetAccompanyFile);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetAccompanyTotalTimeByMs", _m_GetAccompanyTotalTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRecordTimeByMs", _m_GetRecordTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRecordTimeByMs", _m_SetRecordTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetRecordKaraokeType", _m_SetRecordKaraokeType);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRecordFileDurationByMs", _m_GetRecordFileDurationByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StartPreview", _m_StartPreview);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "StopPreview", _m_StopPreview);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "PausePreview", _m_PausePreview);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ResumePreview", _m_ResumePreview);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetPreviewTimeByMs", _m_SetPreviewTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetPreviewTimeByMs", _m_GetPreviewTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetMixWeights", _m_SetMixWeights);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "AdjustAudioTimeByMs", _m_AdjustAudioTimeByMs);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "MixRecordFile", _m_MixRecordFile);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancelMixRecordFile", _m_CancelMixRecordFile);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "CleanTask", _m_CleanTask);
			
			// Events are registered as ordinary methods, so Lua attaches a handler with
			// rec:OnAudioRecordComplete("+", fn) and detaches it with "-"; the callback reads the
			// operator and the function from the stack.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioRecordComplete", _e_OnAudioRecordComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioRecordPreviewComplete", _e_OnAudioRecordPreviewComplete);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAudioRecordMixComplete", _e_OnAudioRecordMixComplete);
			
			// Closes the instance table; no extra getter, setter or indexer tables are supplied.
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

			// __CreateInstance becomes what runs when Lua calls the class itself, so the
			// constructor check below sees the class value on the stack.
			Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
			// Registered under CLS_IDX, GetInstance is called on the class, as in
			// QAVAudioRecordCtrl.GetInstance(), without an object at index 1.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetInstance", _m_GetInstance_xlua_st_);
            
			
			Utils.EndClassRegister(type, L, translator);
        }

        
		/// <summary>
		/// Builds a new QAVAudioRecordCtrl for Lua with the parameterless constructor and pushes it
		/// as the single result.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
			try {
				ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
				// Exactly one stack value means no constructor arguments were passed beyond the
				// value at index 1; a call with any extra argument skips this branch.
				if(LuaAPI.lua_gettop(L) == 1)
				{
					
					// The new object goes straight to the translator, which returns it to Lua as a
					// userdata reference.
					TencentMobileGaming.QAVAudioRecordCtrl gen_ret = new TencentMobileGaming.QAVAudioRecordCtrl();
					translator.Push(L, gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            
            // Reached for every other argument count, so Lua sees a constructor error rather than
            // an object.
            return LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVAudioRecordCtrl constructor!");
            
        }
        
		
        
		
		/// <summary>
		/// Static call: it reads nothing from the stack and pushes whatever
		/// QAVAudioRecordCtrl.GetInstance returns.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int _m_GetInstance_xlua_st_(RealStatePtr L)
		{
            try {
            
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    
                
                {
                    
                        TencentMobileGaming.QAVAudioRecordCtrl gen_ret = TencentMobileGaming.QAVAudioRecordCtrl.GetInstance(  );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads four arguments after the instance, in this order: recording type at 2, file path
        /// at 3, accompany file id at 4, context string at 5. For example, rec:StartRecord(t, path,
        /// id, ctx) puts t at 2 and ctx at 5.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartRecord(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    // The cast throws if index 1 holds a different type, and the catch below turns
			    // that into a Lua error.
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    // The recording type is an enum, so it goes through translator.Get, which
                    // handles the enum conversion; the plain string arguments use lua_tostring.
                    TencentMobileGaming.ITMGRecordingType enType;translator.Get(L, 2, out enType);
                    string userFullPathFN = LuaAPI.lua_tostring(L, 3);
                    string accompanyFileId = LuaAPI.lua_tostring(L, 4);
                    string recordContext = LuaAPI.lua_tostring(L, 5);
                    
                        // The int result is pushed to Lua unchanged, so Lua code receives the same
                        // value the C# call returned.
                        int gen_ret = gen_to_be_invoked.StartRecord( enType, userFullPathFN, accompanyFileId, recordContext );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Takes no arguments beyond the instance and returns the int result of StopRecord to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopRecord(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        int gen_ret = gen_to_be_invoked.StopRecord(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Same shape as StopRecord, calling PauseRecord.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PauseRecord(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        int gen_ret = gen_to_be_invoked.PauseRecord(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Same shape as StopRecord, calling ResumeRecord.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResumeRecord(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        int gen_ret = gen_to_be_invoked.ResumeRecord(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Takes one string, the accompany file id at index 2, and returns SetAccompanyFile's int
        /// result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetAccompanyFile(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    string accompanyFileId = LuaAPI.lua_tostring(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.SetAccompanyFile( accompanyFileId );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Returns GetAccompanyTotalTimeByMs as a Lua integer; no arguments are read beyond the
        /// instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAccompanyTotalTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        int gen_ret = gen_to_be_invoked.GetAccompanyTotalTimeByMs(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Returns GetRecordTimeByMs as a Lua integer; no arguments are read beyond the instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRecordTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        int gen_ret = gen_to_be_invoked.GetRecordTimeByMs(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads start then end as integers. For example, rec:SetRecordTimeByMs(1000, 5000) gives
        /// iStartMs 1000 and iEndMs 5000; swapping the Lua arguments swaps them in the call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetRecordTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    int iStartMs = LuaAPI.xlua_tointeger(L, 2);
                    int iEndMs = LuaAPI.xlua_tointeger(L, 3);
                    
                        int gen_ret = gen_to_be_invoked.SetRecordTimeByMs( iStartMs, iEndMs );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// The karaoke type arrives as a plain integer and is passed as int, with no enum
        /// conversion like the one StartRecord does.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetRecordKaraokeType(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);

                {
                    // Whatever number Lua passes at index 2 is forwarded as it stands; no range
                    // check is made here.
                    int eKaraokeType = LuaAPI.xlua_tointeger(L, 2);

                    int gen_ret = gen_to_be_invoked.SetRecordKaraokeType(eKaraokeType);
                    LuaAPI.xlua_pushinteger(L, gen_ret);

                    return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Returns GetRecordFileDurationByMs as a Lua integer; no arguments are read beyond the
        /// instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRecordFileDurationByMs(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);

                {
                    int gen_ret = gen_to_be_invoked.GetRecordFileDurationByMs();
                    LuaAPI.xlua_pushinteger(L, gen_ret);

                    return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Starts preview with no arguments beyond the instance and returns the int result; Stop,
        /// Pause and Resume Preview below follow the same shape.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StartPreview(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);

                {
                    
                    
                    {
                        int gen_ret = gen_to_be_invoked.StartPreview();
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    }



                   return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same shape as StartPreview, calling StopPreview.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_StopPreview(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);

                {
                    
                    
                    {
                        int gen_ret = gen_to_be_invoked.StopPreview();
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    }



                   return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same shape as StartPreview, calling PausePreview.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_PausePreview(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);

                {
                    
                    
                    {
                        int gen_ret = gen_to_be_invoked.PausePreview();
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    }



                   return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

        /// <summary>
        /// Same shape as StartPreview, calling ResumePreview.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ResumePreview(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);

                {
                    
                    
                    {
                        int gen_ret = gen_to_be_invoked.ResumePreview();
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    }



                   return 1;
                }

            }
            catch (System.Exception gen_e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads one integer at index 2 as the preview position and returns SetPreviewTimeByMs's
        /// result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetPreviewTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    int iMs = LuaAPI.xlua_tointeger(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.SetPreviewTimeByMs( iMs );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Returns GetPreviewTimeByMs as a Lua integer; no arguments are read beyond the instance.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPreviewTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        int gen_ret = gen_to_be_invoked.GetPreviewTimeByMs(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads two weights at indexes 2 and 3, in that order, and returns SetMixWeights's int
        /// result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetMixWeights(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    // lua_tonumber yields a double that is narrowed to float, so a Lua value such
                    // as 0.1 reaches the call as the nearest float, not the exact double.
                    float fWeight1 = (float)LuaAPI.lua_tonumber(L, 2);
                    float fWeight2 = (float)LuaAPI.lua_tonumber(L, 3);
                    
                        int gen_ret = gen_to_be_invoked.SetMixWeights( fWeight1, fWeight2 );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads one integer offset at index 2 and returns AdjustAudioTimeByMs's result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_AdjustAudioTimeByMs(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    int iTime = LuaAPI.xlua_tointeger(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.AdjustAudioTimeByMs( iTime );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reads one boolean at index 2 and returns MixRecordFile's int result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_MixRecordFile(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    // Lua truthiness applies: only nil and false become false, so passing 0 or an
                    // empty string gives true.
                    bool bPlayback = LuaAPI.lua_toboolean(L, 2);
                    
                        int gen_ret = gen_to_be_invoked.MixRecordFile( bPlayback );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Takes no arguments beyond the instance and returns CancelMixRecordFile's result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CancelMixRecordFile(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        int gen_ret = gen_to_be_invoked.CancelMixRecordFile(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Takes no arguments beyond the instance and returns CleanTask's result.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CleanTask(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			    TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
            
            
                {
                    
                        int gen_ret = gen_to_be_invoked.CleanTask(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch (System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }

		/// <summary>
		/// Adds or removes a Lua function on OnAudioRecordComplete. Lua calls it as
		/// rec:OnAudioRecordComplete(op, fn), so the stack holds the instance at 1, the operator
		/// string at 2 and the function at 3.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnAudioRecordComplete(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    // The argument count is taken before anything is read, so the exact-three check
			    // below sees what Lua actually passed.
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
            
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
                // The delegate is resolved before the count check, so a missing or unconvertible
                // function at index 3 fails with the "#3 need" message even when the count is also
                // wrong.
                TencentMobileGaming.QAVAudioRecordCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioRecordCallback>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioRecordCallback!");
                }
                
                // Only a three-value call is accepted; any other count falls through to the
                // invalid-arguments error at the end.
                if (gen_param_count == 3)
				{
				    // "+" adds the handler and returns no values to Lua.
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+")) {
                        
                        gen_to_be_invoked.OnAudioRecordComplete += gen_delegate;
                        
                        return 0;
                    }
				    // "-" removes the handler; under C# event rules, removal only changes the
				    // event when the delegate equals one already in its list.
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-")) {
                        
                        gen_to_be_invoked.OnAudioRecordComplete -= gen_delegate;
                        
                        return 0;
                    }
				    
				}
			    
			}
			catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached for a wrong count or an operator other than "+" or "-", so Lua gets an error
            // naming the event.
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVAudioRecordCtrl.OnAudioRecordComplete!");
            return 0;
        }
		
		/// <summary>
		/// Same add and remove protocol as OnAudioRecordComplete, for OnAudioRecordPreviewComplete
		/// with a QAVAudioRecordPreviewCallback at index 3.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnAudioRecordPreviewComplete(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
            
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
                // Resolved before the count check, so a bad function at index 3 reports "#3 need"
                // first.
                TencentMobileGaming.QAVAudioRecordPreviewCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioRecordPreviewCallback>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioRecordPreviewCallback!");
                }
                
                if (gen_param_count == 3)
				{
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+")) {
                        
                        gen_to_be_invoked.OnAudioRecordPreviewComplete += gen_delegate;
                        
                        return 0;
                    }
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-")) {
                        
                        gen_to_be_invoked.OnAudioRecordPreviewComplete -= gen_delegate;
                        
                        return 0;
                    }
				    
				}
			    
			}
			catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached for a wrong count or an operator other than "+" or "-".
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVAudioRecordCtrl.OnAudioRecordPreviewComplete!");
            return 0;
        }
		
		/// <summary>
		/// Same add and remove protocol as OnAudioRecordComplete, for OnAudioRecordMixComplete with
		/// a QAVAudioRecordMixCallback at index 3.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _e_OnAudioRecordMixComplete(RealStatePtr L)
        {
		    try {
            
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			    int gen_param_count = LuaAPI.lua_gettop(L);
            
            
                TencentMobileGaming.QAVAudioRecordCtrl gen_to_be_invoked = (TencentMobileGaming.QAVAudioRecordCtrl)translator.FastGetCSObj(L, 1);
                // Resolved before the count check, so a bad function at index 3 reports "#3 need"
                // first.
                TencentMobileGaming.QAVAudioRecordMixCallback gen_delegate = translator.GetDelegate<TencentMobileGaming.QAVAudioRecordMixCallback>(L, 3);
                if(gen_delegate == null) {
                    return LuaAPI.luaL_error(L, "#3 need TencentMobileGaming.QAVAudioRecordMixCallback!");
                }
                
                if (gen_param_count == 3)
				{
				    if(LuaAPI.xlua_is_eq_str(L, 2, "+")) {
                        
                        gen_to_be_invoked.OnAudioRecordMixComplete += gen_delegate;
                        
                        return 0;
                    }
				    if(LuaAPI.xlua_is_eq_str(L, 2, "-")) {
                        
                        gen_to_be_invoked.OnAudioRecordMixComplete -= gen_delegate;
                        
                        return 0;
                    }
				    
				}
			    
			}
			catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // Reached for a wrong count or an operator other than "+" or "-".
            LuaAPI.luaL_error(L, "invalid arguments to TencentMobileGaming.QAVAudioRecordCtrl.OnAudioRecordMixComplete!");
            return 0;
        }
		
		
		
		
		
		
    }
}
