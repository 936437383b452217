/*
 * Exposes the static state of Framework.HotUpdatePorcessMgr to Lua through xLua. __Register builds
 * the Lua class table for the type. That table has an object side with no members, a constructor
 * callback, a static GetInstance function, twenty static getters and sixteen static setters, each
 * bound by name to one callback below. Every callback takes the Lua state it is given, reads its
 * input from that state's stack, touches one static member of the manager and returns how many
 * results it left on the stack. Exceptions raised inside a callback are caught and handed to
 * ReportException, which turns them into Lua errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no state of its own; every value Lua reads or writes lives in static members of
    /// Framework.HotUpdatePorcessMgr, so all Lua states registered through this class share the
    /// same values.
    /// </summary>
    public class FrameworkHotUpdatePorcessMgrWrap
    {
        /// <summary>
        /// Needs the translator pool to already hold a translator for L, because the lookup here
        /// and in every callback below goes through ObjectTranslatorPool.Instance.Find(L).
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(Framework.HotUpdatePorcessMgr);
            // The zero counts and the null arguments to EndObjectRegister leave instances of the
            // manager with no methods, getters or setters reachable through this wrapper; all data
            // is reached through the class side registered next.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // __CreateInstance is what runs when Lua calls the class as a constructor. The 20 and
            // 16 match the number of CLS_GETTER_IDX and CLS_SETTER_IDX registrations below, so
            // they need updating whenever one is added or removed.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 20, 16);
            // GetInstance is the only static function registered, called from Lua as a plain
            // function with no required arguments.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetInstance", _m_GetInstance_xlua_st_);

            // The quoted strings are the names Lua code indexes, kept exactly as spelled,
            // minResourceVerson included; changing a string breaks Lua callers even if the C#
            // member is untouched.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "currentDownloadSize", _g_get_currentDownloadSize);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "downloadProgress", _g_get_downloadProgress);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "currentDownloadCount", _g_get_currentDownloadCount);
            // currentDownloadSize, downloadProgress, currentDownloadCount and clearProgress have
            // getters but no matching setter below, so Lua can read these four and has no callback
            // here to assign them.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "clearProgress", _g_get_clearProgress);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "installVersion", _g_get_installVersion);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "installBundles", _g_get_installBundles);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "localVersion", _g_get_localVersion);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "localBundles", _g_get_localBundles);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "serverVersion", _g_get_serverVersion);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "serverBundles", _g_get_serverBundles);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "serverVersionType", _g_get_serverVersionType);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "minResourceVerson", _g_get_minResourceVerson);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "onMessage", _g_get_onMessage);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "downloadRequests", _g_get_downloadRequests);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "useMobileData", _g_get_useMobileData);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "userPauseDown", _g_get_userPauseDown);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "totalDownloadSize", _g_get_totalDownloadSize);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "totalDownloadCount", _g_get_totalDownloadCount);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "totalClearCount", _g_get_totalClearCount);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "currentClearCount", _g_get_currentClearCount);

            // Each setter stores the value Lua assigns into the static member of the same name;
            // the sixteen names are the getter names minus the four read-only ones.
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "installVersion", _s_set_installVersion);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "installBundles", _s_set_installBundles);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "localVersion", _s_set_localVersion);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "localBundles", _s_set_localBundles);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "serverVersion", _s_set_serverVersion);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "serverBundles", _s_set_serverBundles);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "serverVersionType", _s_set_serverVersionType);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "minResourceVerson", _s_set_minResourceVerson);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "onMessage", _s_set_onMessage);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "downloadRequests", _s_set_downloadRequests);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "useMobileData", _s_set_useMobileData);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "userPauseDown", _s_set_userPauseDown);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "totalDownloadSize", _s_set_totalDownloadSize);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "totalDownloadCount", _s_set_totalDownloadCount);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "totalClearCount", _s_set_totalClearCount);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "currentClearCount", _s_set_currentClearCount);

            // All class-side registrations for this type sit between BeginClassRegister and this
            // call.
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Raises a Lua error whose message is "c# exception:" followed by the exception's ToString
        /// text, which carries its type, message and stack trace. luaL_error does not return
        /// normally in Lua, so the int result only satisfies the callback signature.
        /// </summary>
        private static int ReportException(RealStatePtr L, Exception e)
        {
            return LuaAPI.luaL_error(L, "c# exception:" + e);
        }

        /// <summary>
        /// Constructor callback. It accepts only a stack holding exactly one value and then pushes
        /// one new manager object as the single result. Any other stack size skips the return
        /// inside the try block and falls through to the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    // An object made here is separate from the one GetInstance returns, but the
                    // getters and setters below work on static members, so they see the same data
                    // either way.
                    Framework.HotUpdatePorcessMgr instance = new Framework.HotUpdatePorcessMgr();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            // Reached for any stack size other than one; for example, passing one constructor
            // argument leaves two values and ends here.
            return LuaAPI.luaL_error(L, "invalid arguments to Framework.HotUpdatePorcessMgr constructor!");
        }

        /// <summary>
        /// Ignores whatever arguments Lua passes, calls the C# GetInstance and pushes its result
        /// through the translator, returning 1 because exactly one value is pushed.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetInstance_xlua_st_(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr instance = Framework.HotUpdatePorcessMgr.GetInstance();
                translator.Push(L, instance);
                return 1;
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
        }

        /// <summary>
        /// Getters share one pattern: no stack argument is read, one value is pushed and 1 is
        /// returned so Lua receives a single result. This one uses lua_pushint64 so the full 64-bit
        /// value reaches Lua rather than a narrowed int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_currentDownloadSize(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushint64(L, Framework.HotUpdatePorcessMgr.currentDownloadSize);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Pushed as a Lua number; this getter applies no scaling or clamping, so the range Lua
        /// sees is whatever the manager stores.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_downloadProgress(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushnumber(L, Framework.HotUpdatePorcessMgr.downloadProgress);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Counts go through xlua_pushinteger; like the other read-only values, Lua cannot change
        /// this one through this class.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_currentDownloadCount(RealStatePtr L)
        {
            try
            {
                LuaAPI.xlua_pushinteger(L, Framework.HotUpdatePorcessMgr.currentDownloadCount);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Read-only from Lua, like downloadProgress; the value is pushed as a Lua number with no
        /// change.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_clearProgress(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushnumber(L, Framework.HotUpdatePorcessMgr.clearProgress);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Object-valued getters hand the static member to the translator's Push, which decides how
        /// the GameVersion is represented in Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_installVersion(RealStatePtr L)
        {
            try
            {
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.HotUpdatePorcessMgr.installVersion);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Same translator push as installVersion, here for the installBundles member.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_installBundles(RealStatePtr L)
        {
            try
            {
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.HotUpdatePorcessMgr.installBundles);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// localVersion is pushed through the translator in the same way as the other version
        /// fields.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_localVersion(RealStatePtr L)
        {
            try
            {
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.HotUpdatePorcessMgr.localVersion);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// localBundles goes through the translator just as installBundles does.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_localBundles(RealStatePtr L)
        {
            try
            {
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.HotUpdatePorcessMgr.localBundles);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// serverVersion goes through the translator like the other two version getters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_serverVersion(RealStatePtr L)
        {
            try
            {
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.HotUpdatePorcessMgr.serverVersion);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// serverBundles goes through the translator like the other bundle getters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_serverBundles(RealStatePtr L)
        {
            try
            {
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.HotUpdatePorcessMgr.serverBundles);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// serverVersionType is pushed as an integer, so Lua reads a number here, not an object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_serverVersionType(RealStatePtr L)
        {
            try
            {
                LuaAPI.xlua_pushinteger(L, Framework.HotUpdatePorcessMgr.serverVersionType);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// The Lua name keeps the member's spelling, minResourceVerson; the value is pushed as an
        /// integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_minResourceVerson(RealStatePtr L)
        {
            try
            {
                LuaAPI.xlua_pushinteger(L, Framework.HotUpdatePorcessMgr.minResourceVerson);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// The stored delegate is pushed through the translator, so Lua gets back whatever handler
        /// was last assigned, including one set from C#.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_onMessage(RealStatePtr L)
        {
            try
            {
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.HotUpdatePorcessMgr.onMessage);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// The whole DownloadRequest array is pushed as one value through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_downloadRequests(RealStatePtr L)
        {
            try
            {
                ObjectTranslatorPool.Instance.Find(L).Push(L, Framework.HotUpdatePorcessMgr.downloadRequests);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Pushed as a Lua boolean, so Lua sees true or false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_useMobileData(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushboolean(L, Framework.HotUpdatePorcessMgr.useMobileData);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// userPauseDown is pushed as a Lua boolean, like useMobileData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_userPauseDown(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushboolean(L, Framework.HotUpdatePorcessMgr.userPauseDown);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Uses lua_pushint64 like currentDownloadSize, so both sizes reach Lua the same way.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_totalDownloadSize(RealStatePtr L)
        {
            try
            {
                LuaAPI.lua_pushint64(L, Framework.HotUpdatePorcessMgr.totalDownloadSize);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// totalDownloadCount is pushed with xlua_pushinteger, like the current count.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_totalDownloadCount(RealStatePtr L)
        {
            try
            {
                LuaAPI.xlua_pushinteger(L, Framework.HotUpdatePorcessMgr.totalDownloadCount);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Unlike the clear progress value, this count has a setter as well as this getter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_totalClearCount(RealStatePtr L)
        {
            try
            {
                LuaAPI.xlua_pushinteger(L, Framework.HotUpdatePorcessMgr.totalClearCount);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// currentClearCount is pushed as an integer and has a setter below.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _g_get_currentClearCount(RealStatePtr L)
        {
            try
            {
                LuaAPI.xlua_pushinteger(L, Framework.HotUpdatePorcessMgr.currentClearCount);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 1;
        }

        /// <summary>
        /// Setters read the new value from stack index 1 and return 0 because nothing is pushed
        /// back. GetObject converts that slot toward GameVersion; if it yields another type, the
        /// explicit cast throws, the catch reports a Lua error, and installVersion keeps its old
        /// value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_installVersion(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr.installVersion = (Framework.GameVersion)translator.GetObject(L, 1, typeof(Framework.GameVersion));
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// Same conversion and cast pattern for Bundles; a failed conversion leaves installBundles
        /// as it was.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_installBundles(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr.installBundles = (Framework.Bundles)translator.GetObject(L, 1, typeof(Framework.Bundles));
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// localVersion is converted the same way as installVersion; an assignment that fails the
        /// cast changes nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_localVersion(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr.localVersion = (Framework.GameVersion)translator.GetObject(L, 1, typeof(Framework.GameVersion));
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// Writes localBundles through the same GetObject and cast to Bundles.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_localBundles(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr.localBundles = (Framework.Bundles)translator.GetObject(L, 1, typeof(Framework.Bundles));
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// serverVersion uses the same GetObject and cast to GameVersion.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_serverVersion(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr.serverVersion = (Framework.GameVersion)translator.GetObject(L, 1, typeof(Framework.GameVersion));
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// serverBundles uses the same conversion to Bundles as the other bundle setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_serverBundles(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr.serverBundles = (Framework.Bundles)translator.GetObject(L, 1, typeof(Framework.Bundles));
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// Integer setters pass slot 1 straight to xlua_tointeger with no type check, so the stored
        /// value is whatever that conversion yields for the Lua value given.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_serverVersionType(RealStatePtr L)
        {
            try
            {
                Framework.HotUpdatePorcessMgr.serverVersionType = LuaAPI.xlua_tointeger(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// Same unchecked integer read as serverVersionType, stored under the spelling
        /// minResourceVerson.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_minResourceVerson(RealStatePtr L)
        {
            try
            {
                Framework.HotUpdatePorcessMgr.minResourceVerson = LuaAPI.xlua_tointeger(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// GetDelegate wraps the Lua value at slot 1 as an Action taking a
        /// HotUpdateManager.Message. The assignment replaces any delegate already stored, so a
        /// handler set earlier from Lua or C# is dropped; nothing here adds or removes a single
        /// handler.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_onMessage(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr.onMessage = translator.GetDelegate<Action<Framework.HotUpdateManager.Message>>(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// The whole array is replaced in one assignment from slot 1; this setter offers no way to
        /// change single elements.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_downloadRequests(RealStatePtr L)
        {
            try
            {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                Framework.HotUpdatePorcessMgr.downloadRequests = (Framework.DownloadRequest[])translator.GetObject(L, 1, typeof(Framework.DownloadRequest[]));
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// lua_toboolean follows Lua truthiness: only nil and false give false, so assigning 0 from
        /// Lua stores true.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_useMobileData(RealStatePtr L)
        {
            try
            {
                Framework.HotUpdatePorcessMgr.useMobileData = LuaAPI.lua_toboolean(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// The same truthiness rule as useMobileData applies to userPauseDown.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_userPauseDown(RealStatePtr L)
        {
            try
            {
                Framework.HotUpdatePorcessMgr.userPauseDown = LuaAPI.lua_toboolean(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// lua_toint64 reads slot 1 as a 64-bit value, the same width the matching getter pushes.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_totalDownloadSize(RealStatePtr L)
        {
            try
            {
                Framework.HotUpdatePorcessMgr.totalDownloadSize = LuaAPI.lua_toint64(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// Unchecked integer read from slot 1, the same as the other count setters.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_totalDownloadCount(RealStatePtr L)
        {
            try
            {
                Framework.HotUpdatePorcessMgr.totalDownloadCount = LuaAPI.xlua_tointeger(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// totalClearCount is set through the same unchecked xlua_tointeger read.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_totalClearCount(RealStatePtr L)
        {
            try
            {
                Framework.HotUpdatePorcessMgr.totalClearCount = LuaAPI.xlua_tointeger(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }

        /// <summary>
        /// currentClearCount is stored directly; this setter checks nothing against
        /// totalClearCount.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int _s_set_currentClearCount(RealStatePtr L)
        {
            try
            {
                Framework.HotUpdatePorcessMgr.currentClearCount = LuaAPI.xlua_tointeger(L, 1);
            }
            catch (Exception e)
            {
                return ReportException(L, e);
            }
            return 0;
        }
    }
}
