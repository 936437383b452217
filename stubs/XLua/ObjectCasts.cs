// Stand-in for the xLua runtime (namespace XLua): ObjectTranslator conversions from Lua values to C#, written from the project's calls, over KeraLua's native Lua 5.4.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        const BindingFlags InstanceMembers = BindingFlags.Public | BindingFlags.Instance;

        readonly Dictionary<IntPtr, WeakReference<DelegateBridge>> bridges = new Dictionary<IntPtr, WeakReference<DelegateBridge>>();
        readonly ConditionalWeakTable<Delegate, LuaFunction> delegateSources = new ConditionalWeakTable<Delegate, LuaFunction>();
        int pruneAt = 64;

        public void Get<T>(IntPtr L, int idx, out T v)
        {
            object o = GetObject(L, idx, typeof(T));
            v = o == null ? default(T) : (T)o;
        }

        public bool Assignable<T>(IntPtr L, int idx)
        {
            return Assignable(L, idx, typeof(T));
        }

        /// <summary>A delegate of T calling the Lua function at idx (the same delegate for the same function); null for nil.</summary>
        public T GetDelegate<T>(IntPtr L, int idx) where T : class
        {
            LuaTypes lt = lua_type(L, idx);
            if (lt == LuaTypes.LUA_TFUNCTION)
            {
                return GetDelegateFor(L, idx, typeof(T)) as T;
            }
            return lt == LuaTypes.LUA_TUSERDATA ? FastGetCSObj(L, idx) as T : null;
        }

        /// <summary>Converts the Lua value at idx to t; null (or default for value types) when it cannot.</summary>
        public object GetObject(IntPtr L, int idx, Type t)
        {
            LuaTypes lt = lua_type(L, idx);
            if (t == typeof(object) || t == null)
            {
                return NaturalValue(L, idx, lt);
            }
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (lt)
            {
                case LuaTypes.LUA_TNUMBER:
                    if (u.IsEnum) return Enum.ToObject(u, lua_toint64(L, idx));
                    if (u == typeof(string)) return lua_tostring(L, idx);
                    if (u == typeof(char)) return (char)lua_toint64(L, idx);
                    if (IsIntegral(u) || IsFloat(u))
                    {
                        if (lua_isinteger(L, idx) != 0) return Convert.ChangeType(lua_tointegerx(L, idx, IntPtr.Zero), u);
                        double d = lua_tonumber(L, idx);
                        return Convert.ChangeType(IsIntegral(u) ? Math.Truncate(d) : d, u);
                    }
                    break;
                case LuaTypes.LUA_TSTRING:
                    if (u == typeof(string)) return lua_tostring(L, idx);
                    if (u == typeof(byte[])) return lua_tobytes(L, idx);
                    if (u.IsEnum) return Enum.Parse(u, lua_tostring(L, idx));
                    break;
                case LuaTypes.LUA_TBOOLEAN:
                    if (u == typeof(bool)) return lua_toboolean(L, idx);
                    break;
                case LuaTypes.LUA_TTABLE:
                    return TableTo(L, idx, u) ?? DefaultOf(t);
                case LuaTypes.LUA_TFUNCTION:
                    if (u == typeof(LuaFunction) || u == typeof(LuaBase)) return new LuaFunction(NewRef(L, idx), luaEnv);
                    if (typeof(Delegate).IsAssignableFrom(u)) return GetDelegateFor(L, idx, u);
                    break;
                case LuaTypes.LUA_TUSERDATA:
                    object o = FastGetCSObj(L, idx);
                    if (o != null && u.IsInstanceOfType(o)) return o;
                    if (o is IConvertible && (IsIntegral(u) || IsFloat(u))) return Convert.ChangeType(o, u);
                    break;
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    if (u == typeof(IntPtr)) return lua_touserdata(L, idx);
                    break;
            }
            return DefaultOf(t);
        }

        /// <summary>Whether the value at idx converts to t; nil is assignable to reference and nullable types.</summary>
        public bool Assignable(IntPtr L, int idx, Type t)
        {
            LuaTypes lt = lua_type(L, idx);
            if (t == typeof(object))
            {
                return true;
            }
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (lt)
            {
                case LuaTypes.LUA_TNIL:
                case LuaTypes.LUA_TNONE:
                    return !t.IsValueType || u != t;
                case LuaTypes.LUA_TNUMBER:
                    return IsIntegral(u) || IsFloat(u) || u.IsEnum || u == typeof(char) || u == typeof(string);
                case LuaTypes.LUA_TSTRING:
                    return u == typeof(string) || u == typeof(byte[]) || u.IsEnum;
                case LuaTypes.LUA_TBOOLEAN:
                    return u == typeof(bool);
                case LuaTypes.LUA_TTABLE:
                    return u == typeof(LuaTable) || u == typeof(LuaBase) || u.IsArray || CollectionKind(u) != 0 || IsPlainType(u);
                case LuaTypes.LUA_TFUNCTION:
                    return u == typeof(LuaFunction) || u == typeof(LuaBase) || typeof(Delegate).IsAssignableFrom(u);
                case LuaTypes.LUA_TUSERDATA:
                    return u.IsInstanceOfType(FastGetCSObj(L, idx));
                case LuaTypes.LUA_TLIGHTUSERDATA:
                    return u == typeof(IntPtr);
            }
            return false;
        }

        object NaturalValue(IntPtr L, int idx, LuaTypes lt)
        {
            switch (lt)
            {
                case LuaTypes.LUA_TNUMBER:
                    if (lua_isinteger(L, idx) != 0) return lua_tointegerx(L, idx, IntPtr.Zero);
                    return lua_tonumber(L, idx);
                case LuaTypes.LUA_TSTRING: return lua_tostring(L, idx);
                case LuaTypes.LUA_TBOOLEAN: return lua_toboolean(L, idx);
                case LuaTypes.LUA_TTABLE: return new LuaTable(NewRef(L, idx), luaEnv);
                case LuaTypes.LUA_TFUNCTION: return new LuaFunction(NewRef(L, idx), luaEnv);
                case LuaTypes.LUA_TUSERDATA: return FastGetCSObj(L, idx);
                case LuaTypes.LUA_TLIGHTUSERDATA: return lua_touserdata(L, idx);
            }
            return null;
        }

        static int NewRef(IntPtr L, int idx)
        {
            lua_pushvalue(L, idx);
            return luaL_ref(L, LUA_REGISTRYINDEX);
        }

        internal static object DefaultOf(Type t)
        {
            return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
        }

        static bool IsIntegral(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) || t == typeof(uint)
                || t == typeof(ulong) || t == typeof(ushort) || t == typeof(sbyte);
        }

        static bool IsFloat(Type t)
        {
            return t == typeof(float) || t == typeof(double) || t == typeof(decimal);
        }

        /// <summary>1 for list-like generic types (built as List&lt;T&gt;), 2 for dictionary-like ones, else 0.</summary>
        static int CollectionKind(Type t)
        {
            if (!t.IsGenericType)
            {
                return 0;
            }
            Type def = t.GetGenericTypeDefinition();
            if (def == typeof(List<>) || def == typeof(IList<>) || def == typeof(ICollection<>) || def == typeof(IEnumerable<>)
                || def == typeof(IReadOnlyList<>) || def == typeof(IReadOnlyCollection<>))
            {
                return 1;
            }
            if (def == typeof(Dictionary<,>) || def == typeof(IDictionary<,>) || def == typeof(IReadOnlyDictionary<,>))
            {
                return 2;
            }
            return 0;
        }

        /// <summary>A class or struct that a Lua table can fill field by field.</summary>
        static bool IsPlainType(Type t)
        {
            if (t.IsAbstract || t.IsInterface || t.IsPrimitive || t.IsPointer || t.IsEnum || t == typeof(string)
                || typeof(Delegate).IsAssignableFrom(t) || t.ContainsGenericParameters)
            {
                return false;
            }
            return t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
        }

        /// <summary>Table to LuaTable, T[], List&lt;T&gt;, Dictionary&lt;K,V&gt; or a class/struct filled from its keys (raw reads).</summary>
        object TableTo(IntPtr L, int idx, Type t)
        {
            idx = lua_absindex(L, idx);
            lua_checkstack(L, 4);
            if (t == typeof(LuaTable) || t == typeof(LuaBase))
            {
                return new LuaTable(NewRef(L, idx), luaEnv);
            }
            int kind = CollectionKind(t);
            if (t.IsArray || kind == 1)
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                int n = (int)lua_rawlen(L, idx);
                IList list = t.IsArray ? (IList)Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                for (int i = 0; i < n; i++)
                {
                    lua_rawgeti(L, idx, i + 1);
                    object v = GetObject(L, -1, et);
                    lua_pop(L, 1);
                    if (t.IsArray) list[i] = v; else list.Add(v);
                }
                return list;
            }
            if (kind == 2)
            {
                Type[] ga = t.GetGenericArguments();
                IDictionary dict = (IDictionary)Activator.CreateInstance(typeof(Dictionary<,>).MakeGenericType(ga));
                lua_pushnil(L);
                while (lua_next(L, idx) != 0)
                {
                    if (Assignable(L, -2, ga[0]) && Assignable(L, -1, ga[1]))
                    {
                        dict[GetObject(L, -2, ga[0])] = GetObject(L, -1, ga[1]);
                    }
                    lua_pop(L, 1);
                }
                return dict;
            }
            if (!IsPlainType(t))
            {
                return null;
            }
            object o = Activator.CreateInstance(t, true);
            foreach (FieldInfo f in t.GetFields(InstanceMembers))
            {
                if (!f.IsInitOnly)
                {
                    if (PushField(L, idx, f.Name))
                    {
                        f.SetValue(o, GetObject(L, -1, f.FieldType));
                    }
                    lua_pop(L, 1);
                }
            }
            foreach (PropertyInfo p in t.GetProperties(InstanceMembers))
            {
                if (p.GetSetMethod() != null && p.GetIndexParameters().Length == 0)
                {
                    if (PushField(L, idx, p.Name))
                    {
                        p.SetValue(o, GetObject(L, -1, p.PropertyType));
                    }
                    lua_pop(L, 1);
                }
            }
            return o;
        }

        static bool PushField(IntPtr L, int idx, string name)
        {
            lua_pushstring(L, name);
            return lua_rawget(L, idx) != (int)LuaTypes.LUA_TNIL;
        }

        /// <summary>One bridge per Lua function (weakly held), so the same function gives the same delegate (events can be removed).</summary>
        Delegate GetDelegateFor(IntPtr L, int idx, Type delegateType)
        {
            IntPtr key = lua_topointer(L, idx);
            WeakReference<DelegateBridge> wr;
            DelegateBridge bridge;
            if (!bridges.TryGetValue(key, out wr) || !wr.TryGetTarget(out bridge))
            {
                bridge = new DelegateBridge(new LuaFunction(NewRef(L, idx), luaEnv));
                bridges[key] = new WeakReference<DelegateBridge>(bridge);
            }
            Delegate d = bridge.Get(delegateType);
            delegateSources.AddOrUpdate(d, bridge.func);
            return d;
        }

        internal void PruneBridges()
        {
            if (bridges.Count < pruneAt)
            {
                return;
            }
            List<IntPtr> dead = new List<IntPtr>();
            DelegateBridge b;
            foreach (KeyValuePair<IntPtr, WeakReference<DelegateBridge>> kv in bridges)
            {
                if (!kv.Value.TryGetTarget(out b))
                {
                    dead.Add(kv.Key);
                }
            }
            foreach (IntPtr k in dead)
            {
                bridges.Remove(k);
            }
            pruneAt = Math.Max(64, bridges.Count * 2);
        }
    }
}
