// Stand-in for the xLua runtime (namespace XLua): LuaBase, LuaTable, LuaFunction and the Lua-function delegate bridge, written from the project's calls, over KeraLua's native Lua 5.4.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>A C# handle on a Lua value: a registry reference released by Dispose, or by Tick after finalization.</summary>
    public abstract class LuaBase : IDisposable
    {
        protected bool disposed;
        protected readonly int luaReference;
        protected readonly LuaEnv luaEnv;

        protected LuaBase(int reference, LuaEnv luaenv)
        {
            luaReference = reference;
            luaEnv = luaenv;
        }

        ~LuaBase()
        {
            // Never touch Lua from the finalizer thread: queue the reference for LuaEnv.Tick.
            if (!disposed)
            {
                disposed = true;
                luaEnv.EnqueueRelease(luaReference);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public virtual void Dispose(bool disposeManagedResources)
        {
            if (!disposed)
            {
                disposed = true;
                luaEnv.ReleaseRef(luaReference);
            }
        }

        internal void PushRef(IntPtr L)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            lua_rawgeti(L, LUA_REGISTRYINDEX, luaReference);
        }
    }

    public class LuaTable : LuaBase
    {
        public LuaTable(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>value = this[key] converted to TValue (metamethods honoured, run protected).</summary>
        public void Get<TKey, TValue>(TKey key, out TValue value)
        {
            IntPtr L = luaEnv.CheckAlive();
            int top = lua_gettop(L);
            try
            {
                PushValueOf(L, key);
                object o = luaEnv.translator.GetObject(L, -1, typeof(TValue));
                // In this stub, nil read into a value type gives default(TValue), unlike xLua,
                // which throws InvalidCastException.
                value = o == null ? default(TValue) : (TValue)o;
            }
            finally
            {
                lua_settop(L, top);
            }
        }

        void PushValueOf<TKey>(IntPtr L, TKey key)
        {
            ObjectTranslator translator = luaEnv.translator;
            lua_checkstack(L, 4);
            lua_rawgeti(L, LUA_REGISTRYINDEX, translator.refGet);
            PushRef(L);
            translator.Push(L, key);
            if (lua_pcall(L, 2, 1, 0) != 0)
            {
                throw new LuaException(lua_tostring(L, -1));
            }
        }

        public TValue Get<TKey, TValue>(TKey key)
        {
            TValue value;
            Get(key, out value);
            return value;
        }

        public bool ContainsKey<TKey>(TKey key)
        {
            IntPtr L = luaEnv.CheckAlive();
            int top = lua_gettop(L);
            try
            {
                PushValueOf(L, key);
                return lua_type(L, -1) != LuaTypes.LUA_TNIL;
            }
            finally
            {
                lua_settop(L, top);
            }
        }

        /// <summary>this[key] = value (metamethods honoured, run protected).</summary>
        public void Set<TKey, TValue>(TKey key, TValue value)
        {
            IntPtr L = luaEnv.CheckAlive();
            ObjectTranslator translator = luaEnv.translator;
            int top = lua_gettop(L);
            try
            {
                lua_checkstack(L, 4);
                lua_rawgeti(L, LUA_REGISTRYINDEX, translator.refSet);
                PushRef(L);
                translator.Push(L, key);
                translator.Push(L, value);
                if (lua_pcall(L, 3, 0, 0) != 0)
                {
                    throw new LuaException(lua_tostring(L, -1));
                }
            }
            finally
            {
                lua_settop(L, top);
            }
        }

        /// <summary>The whole table converted to T (List&lt;T&gt;, T[], Dictionary&lt;K,V&gt; or a class with public fields).</summary>
        public T Cast<T>()
        {
            IntPtr L = luaEnv.CheckAlive();
            int top = lua_gettop(L);
            try
            {
                PushRef(L);
                object o = luaEnv.translator.GetObject(L, -1, typeof(T));
                return o == null ? default(T) : (T)o;
            }
            finally
            {
                lua_settop(L, top);
            }
        }

        /// <summary>Raw length of the array part (#t without __len).</summary>
        public int Length
        {
            get
            {
                IntPtr L = luaEnv.CheckAlive();
                PushRef(L);
                int n = (int)lua_rawlen(L, -1);
                lua_pop(L, 1);
                return n;
            }
        }

        public override string ToString()
        {
            return "table :" + luaReference;
        }
    }

    public class LuaFunction : LuaBase
    {
        public LuaFunction(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        /// <summary>Calls the function; returns its results (null when none). Lua errors throw LuaException.</summary>
        public object[] Call(params object[] args)
        {
            IntPtr L = luaEnv.CheckAlive();
            int top = lua_gettop(L);
            try
            {
                PushAndCall(L, args, LUA_MULTRET);
                return luaEnv.translator.PopValues(L, top + 1);
            }
            finally
            {
                lua_settop(L, top);
            }
        }

        /// <summary>Calls with the args and converts the first result to returnType (used by delegates).</summary>
        internal object Invoke(object[] args, Type returnType)
        {
            IntPtr L = luaEnv.CheckAlive();
            int top = lua_gettop(L);
            bool hasResult = returnType != typeof(void);
            try
            {
                PushAndCall(L, args, hasResult ? 1 : 0);
                return hasResult ? luaEnv.translator.GetObject(L, -1, returnType) : null;
            }
            finally
            {
                lua_settop(L, top);
            }
        }

        void PushAndCall(IntPtr L, object[] args, int nresults)
        {
            ObjectTranslator translator = luaEnv.translator;
            int n = args == null ? 0 : args.Length;
            lua_checkstack(L, n + 4);
            int errFunc = lua_gettop(L) + 1;
            lua_rawgeti(L, LUA_REGISTRYINDEX, translator.refTraceback);
            PushRef(L);
            for (int i = 0; i < n; i++)
            {
                translator.Push(L, args[i]);
            }
            if (lua_pcall(L, n, nresults, errFunc) != 0)
            {
                throw new LuaException(lua_tostring(L, -1));
            }
        }
    }

    /// <summary>Holds a Lua function and the delegates made from it, one per delegate type.</summary>
    sealed class DelegateBridge
    {
        static readonly ConcurrentDictionary<Type, Func<DelegateBridge, Delegate>> factories = new ConcurrentDictionary<Type, Func<DelegateBridge, Delegate>>();
        static readonly MethodInfo invokeMethod = typeof(DelegateBridge).GetMethod("Invoke");

        internal readonly LuaFunction func;
        readonly Dictionary<Type, Delegate> delegates = new Dictionary<Type, Delegate>();

        internal DelegateBridge(LuaFunction func)
        {
            this.func = func;
        }

        public object Invoke(object[] args, Type returnType)
        {
            return func.Invoke(args, returnType);
        }

        internal Delegate Get(Type delegateType)
        {
            Delegate d;
            if (!delegates.TryGetValue(delegateType, out d))
            {
                d = factories.GetOrAdd(delegateType, BuildFactory)(this);
                delegates[delegateType] = d;
            }
            return d;
        }

        /// <summary>Compiles, once per delegate type, bridge => (a, b, ...) => (R)bridge.Invoke(new object[] { a, b, ... }, typeof(R)).</summary>
        static Func<DelegateBridge, Delegate> BuildFactory(Type delegateType)
        {
            MethodInfo signature = delegateType.GetMethod("Invoke");
            ParameterExpression bridge = Expression.Parameter(typeof(DelegateBridge), "bridge");
            ParameterExpression[] ps = signature.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            Expression args = Expression.NewArrayInit(typeof(object), ps.Select(p => (Expression)Expression.Convert(p, typeof(object))));
            Expression call = Expression.Call(bridge, invokeMethod, args, Expression.Constant(signature.ReturnType, typeof(Type)));
            Expression body = signature.ReturnType == typeof(void) ? call : Expression.Convert(call, signature.ReturnType);
            LambdaExpression inner = Expression.Lambda(delegateType, body, ps);
            return Expression.Lambda<Func<DelegateBridge, Delegate>>(Expression.Convert(inner, typeof(Delegate)), bridge).Compile();
        }
    }
}
