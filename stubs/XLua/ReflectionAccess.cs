// Stand-in for the xLua runtime (namespace XLua): reflection access to C# members the generated wraps do not cover, written from the project's calls, over KeraLua's native Lua 5.4.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using XLua.LuaDLL;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    public partial class ObjectTranslator
    {
        const BindingFlags StaticMembers = BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        static readonly ConcurrentDictionary<string, Type> typeCache = new ConcurrentDictionary<string, Type>();

        /// <summary>A type by full name across the loaded assemblies; "A.List" also finds the generic List`1.</summary>
        internal static Type FindType(string name)
        {
            Type t;
            if (name == null)
            {
                return null;
            }
            if (typeCache.TryGetValue(name, out t))
            {
                return t;
            }
            t = ScanAssemblies(name);
            for (int n = 1; t == null && n <= 4; n++)
            {
                t = ScanAssemblies(name + "`" + n);
            }
            typeCache[name] = t;
            return t;
        }

        static Type ScanAssemblies(string name)
        {
            foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = asm.GetType(name, false);
                if (t != null)
                {
                    return t;
                }
            }
            return null;
        }

        // The rget/rset functions of the Lua helpers answer (kind, value): 1 = cache the value as a
        // method/constant, 2 = value is a getter or setter to cache, 3 = value is an indexer to call
        // each time; nothing = no such member.

        int ReflectInstanceGet(IntPtr L, Type t)
        {
            if (lua_type(L, 1) == LuaTypes.LUA_TNUMBER && typeof(IList).IsAssignableFrom(t))
            {
                return Answer(L, 3, refIndexGet);
            }
            string name = lua_type(L, 1) == LuaTypes.LUA_TSTRING ? lua_tostring(L, 1) : null;
            if (name == null)
            {
                return 0;
            }
            MethodInfo[] methods = Array.FindAll(t.GetMethods(InstanceMembers), m => m.Name == name && !m.IsGenericMethodDefinition);
            if (methods.Length > 0)
            {
                return Answer(L, 1, new MethodDispatcher(this, t, name, methods, 2, false).Call);
            }
            PropertyInfo p = FindProperty(t, name, InstanceMembers);
            if (p != null && p.GetGetMethod() != null)
            {
                return Answer(L, 2, l => { Push(l, p.GetValue(Self(l, t, name))); return 1; });
            }
            FieldInfo f = t.GetField(name, InstanceMembers);
            if (f != null)
            {
                return Answer(L, 2, l => { Push(l, f.GetValue(Self(l, t, name))); return 1; });
            }
            EventInfo e = t.GetEvent(name, InstanceMembers);
            return e == null ? 0 : Answer(L, 1, EventFunction(e, false));
        }

        int ReflectInstanceSet(IntPtr L, Type t)
        {
            if (lua_type(L, 1) == LuaTypes.LUA_TNUMBER && typeof(IList).IsAssignableFrom(t))
            {
                return Answer(L, 3, refIndexSet);
            }
            string name = lua_type(L, 1) == LuaTypes.LUA_TSTRING ? lua_tostring(L, 1) : null;
            if (name == null)
            {
                return 0;
            }
            // A wrapped type keeps the wrap's choice for its own members (no setter = read-only);
            // members inherited from base types stay writable.
            PropertyInfo p = FindProperty(t, name, InstanceMembers);
            if (p != null && p.GetSetMethod() != null && WritableByReflection(t, p.DeclaringType))
            {
                return Answer(L, 2, l => { p.SetValue(Self(l, t, name), ArgOf(l, 2, p.PropertyType, name)); return 0; });
            }
            FieldInfo f = t.GetField(name, InstanceMembers);
            if (f != null && !f.IsInitOnly && WritableByReflection(t, f.DeclaringType))
            {
                return Answer(L, 2, l => { f.SetValue(Self(l, t, name), ArgOf(l, 2, f.FieldType, name)); return 0; });
            }
            return 0;
        }

        int ReflectStaticGet(IntPtr L, Type t)
        {
            string name = lua_type(L, 1) == LuaTypes.LUA_TSTRING ? lua_tostring(L, 1) : null;
            if (name == null)
            {
                return 0;
            }
            if (t.IsEnum && name == "__CastFrom")
            {
                return Answer(L, 1, l => CastToEnum(l, t));
            }
            MethodInfo[] methods = Array.FindAll(t.GetMethods(StaticMembers), m => m.Name == name && !m.IsGenericMethodDefinition);
            if (methods.Length > 0)
            {
                return Answer(L, 1, new MethodDispatcher(this, t, name, methods, 1, false).Call);
            }
            FieldInfo f = t.GetField(name, StaticMembers);
            if (f != null && f.IsLiteral)
            {
                xlua_pushinteger(L, 1);
                Push(L, f.GetValue(null));
                return 2;
            }
            if (f != null)
            {
                return Answer(L, 2, l => { Push(l, f.GetValue(null)); return 1; });
            }
            PropertyInfo p = FindProperty(t, name, StaticMembers);
            if (p != null && p.GetGetMethod() != null)
            {
                return Answer(L, 2, l => { Push(l, p.GetValue(null)); return 1; });
            }
            EventInfo e = t.GetEvent(name, StaticMembers);
            if (e != null)
            {
                return Answer(L, 1, EventFunction(e, true));
            }
            Type nested = t.GetNestedType(name, BindingFlags.Public);
            if (nested == null)
            {
                return 0;
            }
            xlua_pushinteger(L, 1);
            PushClassTable(L, nested);
            return 2;
        }

        int ReflectStaticSet(IntPtr L, Type t)
        {
            string name = lua_type(L, 1) == LuaTypes.LUA_TSTRING ? lua_tostring(L, 1) : null;
            if (name == null)
            {
                return 0;
            }
            FieldInfo f = t.GetField(name, StaticMembers);
            if (f != null && !f.IsInitOnly && !f.IsLiteral && WritableByReflection(t, f.DeclaringType))
            {
                return Answer(L, 2, l => { f.SetValue(null, ArgOf(l, 1, f.FieldType, name)); return 0; });
            }
            PropertyInfo p = FindProperty(t, name, StaticMembers);
            if (p != null && p.GetSetMethod() != null && WritableByReflection(t, p.DeclaringType))
            {
                return Answer(L, 2, l => { p.SetValue(null, ArgOf(l, 1, p.PropertyType, name)); return 0; });
            }
            return 0;
        }

        bool WritableByReflection(Type t, Type declaringType)
        {
            return !wrapped.Contains(t) || declaringType != t;
        }

        int Answer(IntPtr L, int kind, lua_CSFunction f)
        {
            xlua_pushinteger(L, kind);
            PushCSFunction(L, f);
            return 2;
        }

        int Answer(IntPtr L, int kind, int functionRef)
        {
            xlua_pushinteger(L, kind);
            lua_rawgeti(L, LUA_REGISTRYINDEX, functionRef);
            return 2;
        }

        static PropertyInfo FindProperty(Type t, string name, BindingFlags flags)
        {
            foreach (PropertyInfo p in t.GetProperties(flags))
            {
                if (p.Name == name && p.GetIndexParameters().Length == 0)
                {
                    return p;
                }
            }
            return null;
        }

        object Self(IntPtr L, Type t, string member)
        {
            object o = FastGetCSObj(L, 1);
            if (o == null)
            {
                throw new LuaException("invalid self for " + t.FullName + "." + member + " (call instance members with ':')");
            }
            return o;
        }

        object ArgOf(IntPtr L, int idx, Type t, string member)
        {
            if (!Assignable(L, idx, t))
            {
                throw new LuaException("invalid value for " + member + ", need " + t.FullName);
            }
            return GetObject(L, idx, t);
        }

        /// <summary>Events are called as obj:Ev('+', fn) / obj:Ev('-', fn) (statics: Cls.Ev('+', fn)).</summary>
        lua_CSFunction EventFunction(EventInfo e, bool isStatic)
        {
            return L =>
            {
                int op = isStatic ? 1 : 2;
                object target = isStatic ? null : Self(L, e.DeclaringType, e.Name);
                Delegate d = GetObject(L, op + 1, e.EventHandlerType) as Delegate;
                if (d == null)
                {
                    return luaL_error(L, "#" + (op + 1) + " need " + e.EventHandlerType.FullName);
                }
                if (xlua_is_eq_str(L, op, "+"))
                {
                    e.AddEventHandler(target, d);
                }
                else if (xlua_is_eq_str(L, op, "-"))
                {
                    e.RemoveEventHandler(target, d);
                }
                else
                {
                    return luaL_error(L, "invalid operator for event " + e.Name + ", need '+' or '-'");
                }
                return 0;
            };
        }

        /// <summary>obj[i] on arrays and lists (0-based, nil when out of range).</summary>
        int IndexGet(IntPtr L)
        {
            IList list = FastGetCSObj(L, 1) as IList;
            int i = xlua_tointeger(L, 2);
            // Out-of-range or negative indices give nil in this stub; for arrays, xLua's array
            // indexer raises a Lua "index out of range" error instead.
            Push(L, list != null && i >= 0 && i < list.Count ? list[i] : null);
            return 1;
        }

        int IndexSet(IntPtr L)
        {
            IList list = (IList)FastGetCSObj(L, 1);
            Type t = list.GetType();
            Type et = t.IsArray ? t.GetElementType() : (t.IsGenericType ? t.GetGenericArguments()[0] : typeof(object));
            list[xlua_tointeger(L, 2)] = ArgOf(L, 3, et, "element");
            return 0;
        }

        int CastToEnum(IntPtr L, Type t)
        {
            LuaTypes lt = lua_type(L, 1);
            if (lt == LuaTypes.LUA_TNUMBER)
            {
                Push(L, Enum.ToObject(t, lua_toint64(L, 1)));
            }
            else if (lt == LuaTypes.LUA_TSTRING)
            {
                Push(L, Enum.Parse(t, lua_tostring(L, 1)));
            }
            else
            {
                return luaL_error(L, "invalid lua type for " + t.FullName + "! Expect number or string, got " + lt);
            }
            return 1;
        }

        /// <summary>__call of a class table reached by reflection: constructors, delegate from a function, or generic instantiation.</summary>
        lua_CSFunction ReflectionCreator(Type t)
        {
            if (t.IsGenericTypeDefinition)
            {
                return L =>
                {
                    Type[] args = new Type[lua_gettop(L) - 1];
                    for (int i = 0; i < args.Length; i++)
                    {
                        args[i] = TypeOfClassTable(L, i + 2);
                        if (args[i] == null)
                        {
                            return luaL_error(L, "#" + (i + 2) + " is not a type, for generic " + t.FullName);
                        }
                    }
                    // CS.System.Func names Func`1; the argument count picks the arity (Func`3 for three).
                    Type def = t.GetGenericArguments().Length == args.Length ? t
                        : FindType(t.FullName.Substring(0, t.FullName.IndexOf('`')) + "`" + args.Length) ?? t;
                    PushClassTable(L, def.MakeGenericType(args));
                    return 1;
                };
            }
            if (typeof(Delegate).IsAssignableFrom(t))
            {
                return L => { Push(L, GetObject(L, 2, t)); return 1; };
            }
            if (t.IsEnum || t.IsInterface || t.IsAbstract)
            {
                return null;
            }
            return new MethodDispatcher(this, t, ".ctor", t.GetConstructors(), 2, true).Call;
        }

        /// <summary>Ranks how well the Lua value at idx fits t: 0 = not at all, 3 = exact.</summary>
        int ArgScore(IntPtr L, int idx, Type t)
        {
            if (!Assignable(L, idx, t))
            {
                return 0;
            }
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (lua_type(L, idx))
            {
                case LuaTypes.LUA_TNUMBER:
                    bool isInt = lua_isinteger(L, idx) != 0;
                    if (IsIntegral(u)) return isInt ? 3 : 1;
                    if (IsFloat(u)) return isInt ? 2 : 3;
                    return 1;
                case LuaTypes.LUA_TSTRING:
                    return u == typeof(string) ? 3 : 1;
                case LuaTypes.LUA_TBOOLEAN:
                    return u == typeof(bool) ? 3 : 1;
                case LuaTypes.LUA_TUSERDATA:
                    object o = FastGetCSObj(L, idx);
                    return o != null && o.GetType() == u ? 3 : (u == typeof(object) ? 1 : 2);
            }
            return u == typeof(object) ? 1 : 2;
        }

        /// <summary>Score of a parameter list against the Lua arguments first..top, or int.MinValue if it does not fit.</summary>
        internal int MatchScore(IntPtr L, int first, int top, ParameterInfo[] ps)
        {
            int score = 0;
            int j = first;
            for (int i = 0; i < ps.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                if (pt.IsByRef)
                {
                    if (ps[i].IsOut)
                    {
                        continue;
                    }
                    pt = pt.GetElementType();
                }
                if (i == ps.Length - 1 && pt.IsArray && ps[i].IsDefined(typeof(ParamArrayAttribute), false))
                {
                    if (j == top && lua_type(L, j) >= LuaTypes.LUA_TTABLE && Assignable(L, j, pt))
                    {
                        return score + 1;
                    }
                    for (; j <= top; j++)
                    {
                        int s = ArgScore(L, j, pt.GetElementType());
                        if (s == 0)
                        {
                            return int.MinValue;
                        }
                        score += s;
                    }
                    return score - 1;
                }
                if (j > top)
                {
                    if (!ps[i].IsOptional)
                    {
                        return int.MinValue;
                    }
                    score -= 1;
                    continue;
                }
                int s2 = ArgScore(L, j, pt);
                if (s2 == 0)
                {
                    return int.MinValue;
                }
                score += s2;
                j++;
            }
            return j > top ? score : int.MinValue;
        }

        /// <summary>Argument array for a chosen overload: out params get defaults, omitted optionals their default values.</summary>
        internal object[] BuildArgs(IntPtr L, int first, int top, ParameterInfo[] ps)
        {
            object[] args = new object[ps.Length];
            int j = first;
            for (int i = 0; i < ps.Length; i++)
            {
                Type pt = ps[i].ParameterType;
                if (pt.IsByRef)
                {
                    pt = pt.GetElementType();
                    if (ps[i].IsOut)
                    {
                        args[i] = DefaultOf(pt);
                        continue;
                    }
                }
                if (i == ps.Length - 1 && pt.IsArray && ps[i].IsDefined(typeof(ParamArrayAttribute), false)
                    && !(j == top && lua_type(L, j) >= LuaTypes.LUA_TTABLE && Assignable(L, j, pt)))
                {
                    Array rest = Array.CreateInstance(pt.GetElementType(), Math.Max(0, top - j + 1));
                    for (int k = 0; j <= top; j++, k++)
                    {
                        rest.SetValue(GetObject(L, j, pt.GetElementType()), k);
                    }
                    args[i] = rest;
                }
                else if (j <= top)
                {
                    args[i] = GetObject(L, j++, pt);
                }
                else
                {
                    object v = ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
                    args[i] = v == null ? DefaultOf(pt) : (pt.IsEnum ? Enum.ToObject(pt, v) : v);
                }
            }
            return args;
        }
    }

    /// <summary>Calls the best-fitting overload of a reflected method group (or constructors) with the Lua arguments.</summary>
    sealed class MethodDispatcher
    {
        readonly ObjectTranslator translator;
        readonly Type type;
        readonly string name;
        readonly MethodBase[] methods;
        readonly ParameterInfo[][] parameters;
        readonly int first;         // Lua index of the first argument: 1 static, 2 instance (self at 1) or constructor (class table at 1)
        readonly bool isCtor;

        internal MethodDispatcher(ObjectTranslator translator, Type type, string name, MethodBase[] methods, int first, bool isCtor)
        {
            this.translator = translator;
            this.type = type;
            this.name = name;
            this.methods = methods;
            this.first = first;
            this.isCtor = isCtor;
            parameters = new ParameterInfo[methods.Length][];
            for (int i = 0; i < methods.Length; i++)
            {
                parameters[i] = methods[i].GetParameters();
            }
        }

        public int Call(IntPtr L)
        {
            int top = lua_gettop(L);
            object target = null;
            if (!isCtor && methods.Length > 0 && !methods[0].IsStatic)
            {
                target = translator.FastGetCSObj(L, 1);
                if (target == null)
                {
                    return luaL_error(L, "invalid self for " + type.FullName + "." + name + " (call instance methods with ':')");
                }
            }
            int best = -1;
            int bestScore = int.MinValue;
            for (int i = 0; i < methods.Length; i++)
            {
                int s = translator.MatchScore(L, first, top, parameters[i]);
                if (s > bestScore)
                {
                    best = i;
                    bestScore = s;
                }
            }
            if (best < 0)
            {
                if (isCtor && type.IsValueType && top < first)
                {
                    translator.Push(L, Activator.CreateInstance(type));
                    return 1;
                }
                return luaL_error(L, "invalid arguments to " + type.FullName + "." + name);
            }
            ParameterInfo[] ps = parameters[best];
            object[] args = translator.BuildArgs(L, first, top, ps);
            object ret;
            try
            {
                ret = isCtor ? ((ConstructorInfo)methods[best]).Invoke(args) : methods[best].Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                return luaL_error(L, "c# exception:" + e.InnerException);
            }
            lua_checkstack(L, ps.Length + 2);
            int n = 0;
            if (isCtor || ((MethodInfo)methods[best]).ReturnType != typeof(void))
            {
                translator.Push(L, ret);
                n++;
            }
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ParameterType.IsByRef)
                {
                    translator.Push(L, args[i]);
                    n++;
                }
            }
            return n;
        }
    }
}
