// Stand-in for the xLua runtime (namespace XLua): ObjectTranslator core (C# functions, object userdata, type metatables), written from the project's calls, over KeraLua's native Lua 5.4.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using XLua.LuaDLL;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>
    /// Moves values between C# and one Lua VM. Generated code adds members in another partial: the
    /// typed pushers and a static field that starts the register class (LuaEnv runs this type's
    /// static initializer before it reads the initer list; this partial declares no static constructor).
    /// </summary>
    public partial class ObjectTranslator
    {
        // Lua side of the runtime. It receives three raw C functions and returns the helper table.
        const string BootCode = @"
local import, searcher, typeof_cs = ...
local error, rawget, rawset, rawequal, setmetatable, type, tostring = error, rawget, rawset, rawequal, setmetatable, type, tostring
local SENTINEL = {}
local h = { sentinel = SENTINEL, cache = setmetatable({}, { __mode = 'v' }), clstypes = {} }
local function check(first, ...)
    if rawequal(first, SENTINEL) then error((...), 0) end
    return first, ...
end
function h.wrap(cf) return function(...) return check(cf(...)) end end
function h.traceback(e)
    if type(e) ~= 'string' then e = tostring(e) end
    return debug.traceback(e, 2)
end
function h.get(t, k) return t[k] end
function h.set(t, k, v) t[k] = v end
function h.preload(name, f) package.preload[name] = f end
function h.objmeta(meta, methods, getters, setters, rget, rset, gc, tostr, eq, call, name)
    meta.__gc = gc
    if rawget(meta, '__tostring') == nil then meta.__tostring = tostr end
    if rawget(meta, '__eq') == nil then meta.__eq = eq end
    if call ~= nil then meta.__call = call end
    meta.__index = function(self, k)
        local v = methods[k]
        if v ~= nil then return v end
        v = getters[k]
        if v ~= nil then return v(self) end
        local kind, f = rget(k)
        if kind == 1 then methods[k] = f return f end
        if kind == 2 then getters[k] = f return f(self) end
        if kind == 3 then return f(self, k) end
        return nil
    end
    meta.__newindex = function(self, k, v)
        local s = setters[k]
        if s == nil then
            local kind, f = rset(k)
            if kind == 3 then return f(self, k, v) end
            if kind ~= 2 then error('cannot set ' .. tostring(k) .. ' on ' .. name, 2) end
            setters[k] = f
            s = f
        end
        s(self, v)
    end
end
function h.clsmeta(cls, meta, getters, setters, rget, rset, name)
    meta.__index = function(t, k)
        local g = getters[k]
        if g ~= nil then return g() end
        local kind, f = rget(k)
        if kind == 1 then rawset(t, k, f) return f end
        if kind == 2 then getters[k] = f return f() end
        return nil
    end
    meta.__newindex = function(t, k, v)
        local s = setters[k]
        if s == nil then
            local kind, f = rset(k)
            if kind ~= 2 then error('cannot set static ' .. tostring(k) .. ' on ' .. name, 2) end
            setters[k] = f
            s = f
        end
        s(v)
    end
    meta.__tostring = function() return name end
    setmetatable(cls, meta)
end
import, typeof = h.wrap(import), h.wrap(typeof_cs)
local function namespace(path)
    return setmetatable({}, { __index = function(t, k)
        if type(k) ~= 'string' then return nil end
        local full = path and (path .. '.' .. k) or k
        local v = import(full)
        if v == nil then v = namespace(full) end
        rawset(t, k, v)
        return v
    end })
end
CS = namespace(nil)
table.insert(package.searchers, 2, h.wrap(searcher))
return h
";

        static readonly IntPtr marker = Marshal.AllocHGlobal(1);   // light-userdata key marking our metatables
        static readonly IntPtr trampoline = TrampolinePointer();

        internal readonly LuaEnv luaEnv;
        readonly List<lua_CSFunction> functions = new List<lua_CSFunction>();
        readonly List<object> objects = new List<object>();
        readonly Stack<int> freeSlots = new Stack<int>();
        readonly Dictionary<object, int> objectSlots = new Dictionary<object, int>(new SlotKeyComparer());
        readonly Dictionary<Type, Action<IntPtr>> loaders = new Dictionary<Type, Action<IntPtr>>();
        readonly HashSet<Type> wrapped = new HashSet<Type>();
        readonly Dictionary<Type, int> metaRefs = new Dictionary<Type, int>();
        readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        readonly List<Type> typeIds = new List<Type>();
        readonly Dictionary<Type, Func<int, LuaEnv, LuaBase>> bridgeCreators = new Dictionary<Type, Func<int, LuaEnv, LuaBase>>();

        internal int refWrap, refTraceback, refGet, refSet, refPreload, refObjMeta, refClsMeta, refSentinel, refCache, refClsTypes;
        int refGc, refToString, refEq, refIndexGet, refIndexSet;

        internal ObjectTranslator(LuaEnv env, IntPtr L)
        {
            luaEnv = env;
            ObjectTranslatorPool.Instance.Add(L, this);
        }

        static unsafe IntPtr TrampolinePointer()
        {
            delegate* unmanaged[Cdecl]<IntPtr, int> p = &Trampoline;
            return (IntPtr)p;
        }

        /// <summary>
        /// The one native entry for every C# function: upvalue 1 indexes the rooted delegate list.
        /// A pending luaL_error (or an escaped exception) comes back as (sentinel, message), which the
        /// Lua wrapper turns into error(message, 0), so no Lua error ever unwinds a managed frame.
        /// </summary>
        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int Trampoline(IntPtr L)
        {
            Lua.pendingError = null;
            ObjectTranslator tr = null;
            int n = 0;
            try
            {
                tr = ObjectTranslatorPool.Instance.Find(L);
                int id = (int)lua_tointegerx(L, LUA_REGISTRYINDEX - 1, IntPtr.Zero);
                n = tr.functions[id](L);
            }
            catch (LuaException e)
            {
                Lua.pendingError = e.Message;
            }
            catch (Exception e)
            {
                Lua.pendingError = "c# exception:" + e;
            }
            string err = Lua.pendingError;
            if (err == null)
            {
                return n;
            }
            Lua.pendingError = null;
            if (tr == null)
            {
                return 0;
            }
            lua_rawgeti(L, LUA_REGISTRYINDEX, tr.refSentinel);
            lua_pushstring(L, err);
            return 2;
        }

        /// <summary>Pushes f as a Lua function; wrapped (the default) means its luaL_error becomes a Lua error.</summary>
        internal void PushCSFunction(IntPtr L, lua_CSFunction f, bool wrap = true)
        {
            lua_checkstack(L, 4);
            int id = functions.Count;
            functions.Add(f);
            if (wrap)
            {
                lua_rawgeti(L, LUA_REGISTRYINDEX, refWrap);
            }
            lua_pushinteger(L, id);
            lua_pushcclosure(L, trampoline, 1);
            if (wrap)
            {
                lua_pcall(L, 1, 1, 0);
            }
        }

        internal void Boot(IntPtr L, lua_CSFunction searcher)
        {
            int top = lua_gettop(L);
            if (luaL_loadbuffer(L, Encoding.UTF8.GetBytes(BootCode), "=xlua_boot") != 0)
            {
                throw new LuaException(lua_tostring(L, -1));
            }
            PushCSFunction(L, ImportType, false);
            PushCSFunction(L, searcher, false);
            PushCSFunction(L, TypeOf, false);
            if (lua_pcall(L, 3, 1, 0) != 0)
            {
                throw new LuaException(lua_tostring(L, -1));
            }
            refWrap = FieldRef(L, "wrap");
            refTraceback = FieldRef(L, "traceback");
            refGet = FieldRef(L, "get");
            refSet = FieldRef(L, "set");
            refPreload = FieldRef(L, "preload");
            refObjMeta = FieldRef(L, "objmeta");
            refClsMeta = FieldRef(L, "clsmeta");
            refSentinel = FieldRef(L, "sentinel");
            refCache = FieldRef(L, "cache");
            refClsTypes = FieldRef(L, "clstypes");
            lua_settop(L, top);
            refGc = NewFunctionRef(L, GcMeta, false);
            refToString = NewFunctionRef(L, ToStringMeta, true);
            refEq = NewFunctionRef(L, EqMeta, true);
            refIndexGet = NewFunctionRef(L, IndexGet, true);
            refIndexSet = NewFunctionRef(L, IndexSet, true);
        }

        static int FieldRef(IntPtr L, string name)
        {
            lua_pushstring(L, name);
            lua_rawget(L, -2);
            return luaL_ref(L, LUA_REGISTRYINDEX);
        }

        int NewFunctionRef(IntPtr L, lua_CSFunction f, bool wrap)
        {
            PushCSFunction(L, f, wrap);
            return luaL_ref(L, LUA_REGISTRYINDEX);
        }

        internal void Clear()
        {
            functions.Clear();
            objects.Clear();
            objectSlots.Clear();
            bridges.Clear();
        }

        // ---- type registration ----

        /// <summary>Records the generated __Register of t; it runs once, the first time Lua needs t.</summary>
        public void DelayWrapLoader(Type t, Action<IntPtr> loader)
        {
            loaders[t] = loader;
        }

        public void AddInterfaceBridgeCreator(Type t, Func<int, LuaEnv, LuaBase> creator)
        {
            bridgeCreators[t] = creator;
        }

        void RunLoader(IntPtr L, Type t)
        {
            Action<IntPtr> loader;
            if (loaders.TryGetValue(t, out loader))
            {
                loaders.Remove(t);
                wrapped.Add(t);
                loader(L);
            }
        }

        /// <summary>Pushes the metatable of t's instances: the wrap's if there is one, else a reflection-only one.</summary>
        internal void PushTypeMeta(IntPtr L, Type t)
        {
            int r;
            if (!metaRefs.TryGetValue(t, out r))
            {
                RunLoader(L, t);
                if (!metaRefs.TryGetValue(t, out r))
                {
                    Utils.BeginObjectRegister(t, L, this, 0, 0, 0, 0);
                    Utils.EndObjectRegister(t, L, this, null, null, null, null, null);
                    r = metaRefs[t];
                }
            }
            lua_rawgeti(L, LUA_REGISTRYINDEX, r);
        }

        /// <summary>Pushes the class table of t (what CS.Namespace.Type gives).</summary>
        internal void PushClassTable(IntPtr L, Type t)
        {
            int r;
            if (!classRefs.TryGetValue(t, out r))
            {
                RunLoader(L, t);
                if (!classRefs.TryGetValue(t, out r))
                {
                    Utils.BeginClassRegister(t, L, ReflectionCreator(t), 0, 0, 0);
                    Utils.EndClassRegister(t, L, this);
                    r = classRefs[t];
                }
            }
            lua_rawgeti(L, LUA_REGISTRYINDEX, r);
        }

        /// <summary>EndObjectRegister: stack holds [meta, methods, getters, setters]; installs the metamethods and pops them.</summary>
        internal void FinishObjectMeta(IntPtr L, Type type)
        {
            int top = lua_gettop(L);
            int meta = top - 3;
            lua_checkstack(L, 16);
            lua_pushboolean(L, true);
            lua_rawsetp(L, meta, marker);
            lua_rawgeti(L, LUA_REGISTRYINDEX, refObjMeta);
            for (int i = meta; i <= top; i++)
            {
                lua_pushvalue(L, i);
            }
            PushCSFunction(L, l => ReflectInstanceGet(l, type));
            PushCSFunction(L, l => ReflectInstanceSet(l, type));
            lua_rawgeti(L, LUA_REGISTRYINDEX, refGc);
            lua_rawgeti(L, LUA_REGISTRYINDEX, refToString);
            lua_rawgeti(L, LUA_REGISTRYINDEX, refEq);
            if (typeof(Delegate).IsAssignableFrom(type) && type.GetMethod("Invoke") != null)
            {
                PushCSFunction(L, new MethodDispatcher(this, type, "Invoke", new[] { type.GetMethod("Invoke") }, 2, false).Call);
            }
            else
            {
                lua_pushnil(L);
            }
            lua_pushstring(L, type.FullName);
            CallHelper(L, 11, meta - 1);
            lua_pushvalue(L, meta);
            metaRefs[type] = luaL_ref(L, LUA_REGISTRYINDEX);
            lua_settop(L, meta - 1);
        }

        /// <summary>EndClassRegister: stack holds [cls, cls_meta, cls_getters, cls_setters]; finishes and pops them.</summary>
        internal void FinishClassTable(IntPtr L, Type type)
        {
            int top = lua_gettop(L);
            int cls = top - 3;
            lua_checkstack(L, 12);
            lua_rawgeti(L, LUA_REGISTRYINDEX, refClsMeta);
            for (int i = cls; i <= top; i++)
            {
                lua_pushvalue(L, i);
            }
            PushCSFunction(L, l => ReflectStaticGet(l, type));
            PushCSFunction(L, l => ReflectStaticSet(l, type));
            lua_pushstring(L, type.FullName);
            CallHelper(L, 7, cls - 1);
            lua_rawgeti(L, LUA_REGISTRYINDEX, refClsTypes);
            lua_pushvalue(L, cls);
            lua_pushinteger(L, typeIds.Count);
            lua_rawset(L, -3);
            lua_pop(L, 1);
            typeIds.Add(type);
            lua_pushvalue(L, cls);
            classRefs[type] = luaL_ref(L, LUA_REGISTRYINDEX);
            lua_settop(L, cls - 1);
        }

        /// <summary>Calls a helper pushed below its nargs arguments; on failure restores the stack to resetTop and throws.</summary>
        static void CallHelper(IntPtr L, int nargs, int resetTop)
        {
            if (lua_pcall(L, nargs, 0, 0) != 0)
            {
                string msg = lua_tostring(L, -1);
                lua_settop(L, resetTop);
                throw new LuaException(msg);
            }
        }

        /// <summary>The class of the class table (or System.Type userdata) at idx, or null.</summary>
        internal Type TypeOfClassTable(IntPtr L, int idx)
        {
            Type t = FastGetCSObj(L, idx) as Type;
            if (t != null || lua_type(L, idx) != LuaTypes.LUA_TTABLE)
            {
                return t;
            }
            idx = lua_absindex(L, idx);
            lua_rawgeti(L, LUA_REGISTRYINDEX, refClsTypes);
            lua_pushvalue(L, idx);
            lua_rawget(L, -2);
            if (lua_type(L, -1) == LuaTypes.LUA_TNUMBER)
            {
                t = typeIds[xlua_tointeger(L, -1)];
            }
            lua_pop(L, 2);
            return t;
        }

        int TypeOf(IntPtr L)
        {
            Push(L, TypeOfClassTable(L, 1));
            return 1;
        }

        int ImportType(IntPtr L)
        {
            Type t = FindType(lua_tostring(L, 1));
            if (t == null)
            {
                return 0;
            }
            PushClassTable(L, t);
            return 1;
        }

        // ---- C# objects as userdata ----

        /// <summary>Pushes any C# value: primitives, strings and byte[] as Lua values, everything else as userdata.</summary>
        public void Push(IntPtr L, object o)
        {
            if (o == null)
            {
                lua_pushnil(L);
                return;
            }
            if (o is Enum)
            {
                PushObject(L, o);
                return;
            }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean: lua_pushboolean(L, (bool)o); return;
                case TypeCode.String: lua_pushstring(L, (string)o); return;
                case TypeCode.Char:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64: lua_pushinteger(L, Convert.ToInt64(o)); return;
                case TypeCode.UInt64:
                    ulong u = (ulong)o;
                    // A ulong above long.MaxValue is pushed here as a Lua float, so it can lose
                    // precision; xLua pushes it as an unsigned 64-bit integer instead.
                    if (u > long.MaxValue) lua_pushnumber(L, u); else lua_pushinteger(L, (long)u);
                    return;
                case TypeCode.Single:
                case TypeCode.Double:
                // A decimal becomes a Lua float in this stub, so it can lose precision; xLua
                // pushes decimal as its own userdata value.
                case TypeCode.Decimal: lua_pushnumber(L, Convert.ToDouble(o)); return;
            }
            byte[] bytes = o as byte[];
            if (bytes != null)
            {
                lua_pushstring(L, bytes);
                return;
            }
            if (o is IntPtr)
            {
                lua_pushlightuserdata(L, (IntPtr)o);
                return;
            }
            LuaBase lb = o as LuaBase;
            if (lb != null)
            {
                lb.PushRef(L);
                return;
            }
            Delegate d = o as Delegate;
            LuaFunction source;
            if (d != null && delegateSources.TryGetValue(d, out source))
            {
                source.PushRef(L);
                return;
            }
            PushObject(L, o);
        }

        public void PushAny(IntPtr L, object o)
        {
            Push(L, o);
        }

        /// <summary>
        /// Userdata holding a slot of the object list. Reference types and enums get one userdata per
        /// object (cache with weak values); value types are boxed anew on every push.
        /// </summary>
        void PushObject(IntPtr L, object o)
        {
            Type t = o.GetType();
            lua_checkstack(L, 6);
            PushTypeMeta(L, t);                                   // [meta]  (may run a wrap loader)
            bool cacheable = !t.IsValueType || t.IsEnum;
            int slot;
            if (cacheable && objectSlots.TryGetValue(o, out slot))
            {
                lua_rawgeti(L, LUA_REGISTRYINDEX, refCache);
                if (lua_rawgeti(L, -1, slot) == (int)LuaTypes.LUA_TUSERDATA)
                {
                    lua_rotate(L, -3, 1);                          // [ud, meta, cache]
                    lua_settop(L, -3);
                    return;
                }
                lua_settop(L, -3);                                 // old userdata is being finalized: its finalizer frees its slot
            }
            slot = AddObject(o);
            if (cacheable)
            {
                objectSlots[o] = slot;
            }
            IntPtr p = lua_newuserdatauv(L, (UIntPtr)4, 0);
            Marshal.WriteInt32(p, slot);
            lua_rotate(L, -2, 1);                                  // [ud, meta]
            lua_setmetatable(L, -2);
            if (cacheable)
            {
                lua_rawgeti(L, LUA_REGISTRYINDEX, refCache);
                lua_pushvalue(L, -2);
                lua_rawseti(L, -2, slot);
                lua_pop(L, 1);
            }
        }

        int AddObject(object o)
        {
            if (freeSlots.Count > 0)
            {
                int slot = freeSlots.Pop();
                objects[slot] = o;
                return slot;
            }
            objects.Add(o);
            return objects.Count - 1;
        }

        /// <summary>The C# object of an object userdata at idx; null for anything else.</summary>
        public object FastGetCSObj(IntPtr L, int idx)
        {
            if (lua_type(L, idx) != LuaTypes.LUA_TUSERDATA || lua_getmetatable(L, idx) == 0)
            {
                return null;
            }
            lua_rawgetp(L, -1, marker);
            bool ours = lua_toboolean(L, -1);
            lua_pop(L, 2);
            if (!ours)
            {
                return null;
            }
            int slot = Marshal.ReadInt32(lua_touserdata(L, idx));
            return slot >= 0 && slot < objects.Count ? objects[slot] : null;
        }

        int GcMeta(IntPtr L)
        {
            IntPtr p = lua_touserdata(L, 1);
            if (p == IntPtr.Zero)
            {
                return 0;
            }
            int slot = Marshal.ReadInt32(p);
            lua_rawgeti(L, LUA_REGISTRYINDEX, refCache);
            bool replaced = lua_rawgeti(L, -1, slot) != (int)LuaTypes.LUA_TNIL && lua_rawequal(L, -1, 1) == 0;
            lua_pop(L, 2);
            if (!replaced && slot < objects.Count && objects[slot] != null)
            {
                object o = objects[slot];
                objects[slot] = null;
                freeSlots.Push(slot);
                int s;
                if (objectSlots.TryGetValue(o, out s) && s == slot)
                {
                    objectSlots.Remove(o);
                }
            }
            return 0;
        }

        int ToStringMeta(IntPtr L)
        {
            object o = FastGetCSObj(L, 1);
            lua_pushstring(L, o == null ? "null" : (o.ToString() ?? o.GetType().FullName));
            return 1;
        }

        int EqMeta(IntPtr L)
        {
            object a = FastGetCSObj(L, 1);
            lua_pushboolean(L, a != null && a.Equals(FastGetCSObj(L, 2)));
            return 1;
        }

        /// <summary>Values from index first to the top, converted naturally; null when there are none.</summary>
        internal object[] PopValues(IntPtr L, int baseIdx)
        {
            int n = lua_gettop(L) - baseIdx;
            if (n <= 0)
            {
                return null;
            }
            object[] values = new object[n];
            for (int i = 0; i < n; i++)
            {
                values[i] = GetObject(L, baseIdx + 1 + i, typeof(object));
            }
            return values;
        }

        /// <summary>Same key for the same reference, or for equal enum values.</summary>
        sealed class SlotKeyComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b)
            {
                return a is Enum ? a.Equals(b) : ReferenceEquals(a, b);
            }

            public int GetHashCode(object o)
            {
                return o is Enum ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
            }
        }
    }
}
