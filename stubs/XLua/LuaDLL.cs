// Stand-in for the xLua runtime (namespace XLua.LuaDLL): written from the project's calls, over KeraLua's native Lua 5.4 (lua54).
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace XLua
{
    /// <summary>Lua 5.4 type codes, as returned by lua_type.</summary>
    public enum LuaTypes
    {
        LUA_TNONE = -1,
        LUA_TNIL = 0,
        LUA_TBOOLEAN = 1,
        LUA_TLIGHTUSERDATA = 2,
        LUA_TNUMBER = 3,
        LUA_TSTRING = 4,
        LUA_TTABLE = 5,
        LUA_TFUNCTION = 6,
        LUA_TUSERDATA = 7,
        LUA_TTHREAD = 8
    }
}

namespace XLua.LuaDLL
{
    /// <summary>
    /// The Lua API as the generated wraps call it, plus the raw natives the runtime uses. Nothing
    /// here raises a Lua error: luaL_error only records the message, and the trampoline raises it
    /// once the C# function has returned.
    /// </summary>
    public static partial class Lua
    {
        const string DLL = "lua54";
        public static int LUA_REGISTRYINDEX = -1001000;
        internal const int LUA_MULTRET = -1;

        /// <summary>Message of the error raised by the C# function now running (see ObjectTranslator.Trampoline).</summary>
        [ThreadStatic] internal static string pendingError;

        // ---- natives ----
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr luaL_newstate();
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void luaL_openlibs(IntPtr L);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_close(IntPtr L);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern int lua_gettop(IntPtr L);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_settop(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_rotate(IntPtr L, int idx, int n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_absindex(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_checkstack(IntPtr L, int n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr lua_tolstring(IntPtr L, int idx, out UIntPtr len);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern double lua_tonumberx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern long lua_tointegerx(IntPtr L, int idx, IntPtr isnum);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_isinteger(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_toboolean")] static extern int native_toboolean(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr lua_tothread(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr lua_topointer(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern ulong lua_rawlen(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_pushnil(IntPtr L);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr lua_pushlstring(IntPtr L, byte[] s, UIntPtr len);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl, EntryPoint = "lua_pushboolean")] static extern void native_pushboolean(IntPtr L, int b);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_pushlightuserdata(IntPtr L, IntPtr p);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr lua_newuserdatauv(IntPtr L, UIntPtr size, int nuvalue);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_rawget(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_rawgeti(IntPtr L, int idx, long n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_rawseti(IntPtr L, int idx, long n);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_rawgetp(IntPtr L, int idx, IntPtr p);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void lua_rawsetp(IntPtr L, int idx, IntPtr p);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_next(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_getmetatable(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_rawequal(IntPtr L, int a, int b);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int lua_pcallk(IntPtr L, int nargs, int nresults, int errfunc, IntPtr ctx, IntPtr k);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int luaL_loadbufferx(IntPtr L, byte[] buff, UIntPtr size, [MarshalAs(UnmanagedType.LPUTF8Str)] string name, IntPtr mode);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern int luaL_ref(IntPtr L, int t);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern void luaL_unref(IntPtr L, int t, int r);
        [DllImport(DLL, CallingConvention = CallingConvention.Cdecl)] internal static extern IntPtr lua_setupvalue(IntPtr L, int funcindex, int n);

        // ---- small helpers over the natives ----
        internal static int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc)
        {
            return lua_pcallk(L, nargs, nresults, errfunc, IntPtr.Zero, IntPtr.Zero);
        }

        internal static void lua_pop(IntPtr L, int n)
        {
            lua_settop(L, -n - 1);
        }

        /// <summary>Removes the value at idx, shifting the ones above it down (the lua_remove macro).</summary>
        internal static void lua_remove(IntPtr L, int idx)
        {
            lua_rotate(L, idx, -1);
            lua_settop(L, -2);
        }

        internal static int luaL_loadbuffer(IntPtr L, byte[] buff, string name)
        {
            return luaL_loadbufferx(L, buff, (UIntPtr)buff.Length, name, IntPtr.Zero);
        }

        // ---- the surface the wraps call ----

        /// <summary>Records msg as the error of the running C# function and returns 0; it is raised in Lua after that function returns.</summary>
        public static int luaL_error(IntPtr L, string msg)
        {
            pendingError = msg ?? "error";
            return 0;
        }

        public static bool lua_isnil(IntPtr L, int idx)
        {
            return lua_type(L, idx) == LuaTypes.LUA_TNIL;
        }

        public static bool lua_toboolean(IntPtr L, int idx)
        {
            return native_toboolean(L, idx) != 0;
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            return lua_tonumberx(L, idx, IntPtr.Zero);
        }

        /// <summary>UTF-8 text of a string or number (a number is not converted in place); null for anything else.</summary>
        public static string lua_tostring(IntPtr L, int idx)
        {
            LuaTypes t = lua_type(L, idx);
            UIntPtr len;
            if (t == LuaTypes.LUA_TSTRING)
            {
                return Marshal.PtrToStringUTF8(lua_tolstring(L, idx, out len), (int)len);
            }
            if (t == LuaTypes.LUA_TNUMBER)
            {
                lua_pushvalue(L, idx);
                string s = Marshal.PtrToStringUTF8(lua_tolstring(L, -1, out len), (int)len);
                lua_settop(L, -2);
                return s;
            }
            return null;
        }

        /// <summary>Byte-exact copy of a Lua string; null if the value is not a string.</summary>
        public static byte[] lua_tobytes(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TSTRING)
            {
                return null;
            }
            UIntPtr len;
            IntPtr p = lua_tolstring(L, idx, out len);
            byte[] bytes = new byte[(int)len];
            Marshal.Copy(p, bytes, 0, bytes.Length);
            return bytes;
        }

        public static long lua_toint64(IntPtr L, int idx)
        {
            if (lua_isinteger(L, idx) != 0)
            {
                return lua_tointegerx(L, idx, IntPtr.Zero);
            }
            return (long)lua_tonumberx(L, idx, IntPtr.Zero);
        }

        /// <summary>Integer value; a non-integral number is truncated toward zero (2.7 gives 2).</summary>
        public static int xlua_tointeger(IntPtr L, int idx)
        {
            if (lua_isinteger(L, idx) != 0)
            {
                return unchecked((int)lua_tointegerx(L, idx, IntPtr.Zero));
            }
            return unchecked((int)lua_tonumberx(L, idx, IntPtr.Zero));
        }

        public static bool xlua_is_eq_str(IntPtr L, int idx, string str)
        {
            return lua_type(L, idx) == LuaTypes.LUA_TSTRING && lua_tostring(L, idx) == str;
        }

        public static void lua_pushboolean(IntPtr L, bool b)
        {
            native_pushboolean(L, b ? 1 : 0);
        }

        /// <summary>Pushes the UTF-8 bytes of str, or nil for null.</summary>
        public static void lua_pushstring(IntPtr L, string str)
        {
            if (str == null)
            {
                lua_pushnil(L);
                return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(str);
            lua_pushlstring(L, bytes, (UIntPtr)bytes.Length);
        }

        /// <summary>Pushes the bytes unchanged as a Lua string, or nil for null.</summary>
        public static void lua_pushstring(IntPtr L, byte[] str)
        {
            if (str == null)
            {
                lua_pushnil(L);
                return;
            }
            lua_pushlstring(L, str, (UIntPtr)str.Length);
        }

        public static void lua_pushint64(IntPtr L, long n)
        {
            lua_pushinteger(L, n);
        }

        public static void xlua_pushinteger(IntPtr L, int n)
        {
            lua_pushinteger(L, n);
        }

        // The native pb / cjson / rapidjson modules are not part of lua54: each opener yields an empty module table.
        public static int LoadProtobuf(IntPtr L) { lua_createtable(L, 0, 0); return 1; }
        public static int LoadProtobufUnsafe(IntPtr L) { lua_createtable(L, 0, 0); return 1; }
        public static int LoadCJson(IntPtr L) { lua_createtable(L, 0, 0); return 1; }
        public static int LoadCJsonSafe(IntPtr L) { lua_createtable(L, 0, 0); return 1; }
        public static int LoadRapidJson(IntPtr L) { lua_createtable(L, 0, 0); return 1; }
    }
}
