// Stand-in for the xLua runtime (namespace XLua): LuaEnv and ObjectTranslatorPool, written from the project's calls, over KeraLua's native Lua 5.4.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using XLua.LuaDLL;
using static XLua.LuaDLL.Lua;

namespace XLua
{
    /// <summary>One Lua VM with its translator, module loaders and the CS root.</summary>
    public class LuaEnv : IDisposable
    {
        public delegate byte[] CustomLoader(ref string filepath);

        static readonly List<Action<LuaEnv, ObjectTranslator>> initers = new List<Action<LuaEnv, ObjectTranslator>>();

        readonly List<CustomLoader> customLoaders = new List<CustomLoader>();
        readonly ConcurrentQueue<int> releaseQueue = new ConcurrentQueue<int>();
        IntPtr rawL;

        /// <summary>The main Lua state; IntPtr.Zero once disposed.</summary>
        public IntPtr L { get { return rawL; } }

        public ObjectTranslator translator { get; private set; }

        /// <summary>The globals table.</summary>
        public LuaTable Global { get; private set; }

        /// <summary>Adds an initializer run by every LuaEnv created afterwards, right after its translator.</summary>
        public static void AddIniter(Action<LuaEnv, ObjectTranslator> initer)
        {
            lock (initers)
            {
                initers.Add(initer);
            }
        }

        public LuaEnv()
        {
            // The generated register class is started by a static field of an ObjectTranslator
            // partial: run that type initializer before the initer list is read.
            RuntimeHelpers.RunClassConstructor(typeof(ObjectTranslator).TypeHandle);
            rawL = luaL_newstate();
            luaL_openlibs(rawL);
            translator = new ObjectTranslator(this, rawL);
            translator.Boot(rawL, new lua_CSFunction(CustomSearcher));
            Action<LuaEnv, ObjectTranslator>[] list;
            lock (initers)
            {
                list = initers.ToArray();
            }
            foreach (Action<LuaEnv, ObjectTranslator> initer in list)
            {
                initer(this, translator);
            }
            lua_rawgeti(rawL, LUA_REGISTRYINDEX, 2);
            Global = new LuaTable(luaL_ref(rawL, LUA_REGISTRYINDEX), this);
        }

        internal IntPtr CheckAlive()
        {
            if (rawL == IntPtr.Zero)
            {
                throw new ObjectDisposedException("LuaEnv");
            }
            return rawL;
        }

        /// <summary>require asks the custom loaders in order, after package.preload and before the file searchers.</summary>
        public void AddLoader(CustomLoader loader)
        {
            customLoaders.Add(loader);
        }

        /// <summary>Makes require(name) return what initer pushes (through package.preload).</summary>
        public void AddBuildin(string name, lua_CSFunction initer)
        {
            IntPtr L = CheckAlive();
            int top = lua_gettop(L);
            try
            {
                lua_rawgeti(L, LUA_REGISTRYINDEX, translator.refPreload);
                lua_pushstring(L, name);
                translator.PushCSFunction(L, initer);
                if (lua_pcall(L, 2, 0, 0) != 0)
                {
                    throw new LuaException(lua_tostring(L, -1));
                }
            }
            finally
            {
                lua_settop(L, top);
            }
        }

        public object[] DoString(string chunk, string chunkName = "chunk", LuaTable env = null)
        {
            return DoString(Encoding.UTF8.GetBytes(chunk), chunkName, env);
        }

        /// <summary>Runs a chunk and returns its results (null when it returns nothing); Lua errors throw LuaException.</summary>
        public object[] DoString(byte[] chunk, string chunkName = "chunk", LuaTable env = null)
        {
            IntPtr L = CheckAlive();
            int top = lua_gettop(L);
            try
            {
                lua_rawgeti(L, LUA_REGISTRYINDEX, translator.refTraceback);
                if (luaL_loadbuffer(L, chunk, chunkName) != 0)
                {
                    throw new LuaException(lua_tostring(L, -1));
                }
                if (env != null)
                {
                    env.PushRef(L);
                    if (lua_setupvalue(L, -2, 1) == IntPtr.Zero)
                    {
                        lua_pop(L, 1);
                    }
                }
                if (lua_pcall(L, 0, LUA_MULTRET, top + 1) != 0)
                {
                    throw new LuaException(lua_tostring(L, -1));
                }
                return translator.PopValues(L, top + 1);
            }
            finally
            {
                lua_settop(L, top);
            }
        }

        /// <summary>Releases the Lua references of LuaTable/LuaFunction objects finalized since the last call.</summary>
        public void Tick()
        {
            IntPtr L = rawL;
            if (L == IntPtr.Zero)
            {
                return;
            }
            int r;
            while (releaseQueue.TryDequeue(out r))
            {
                luaL_unref(L, LUA_REGISTRYINDEX, r);
            }
            translator.PruneBridges();
        }

        /// <summary>Called from finalizers (any thread): the reference is released by the next Tick.</summary>
        internal void EnqueueRelease(int reference)
        {
            if (rawL != IntPtr.Zero)
            {
                releaseQueue.Enqueue(reference);
            }
        }

        internal void ReleaseRef(int reference)
        {
            if (rawL != IntPtr.Zero)
            {
                luaL_unref(rawL, LUA_REGISTRYINDEX, reference);
            }
        }

        /// <summary>Closes the state; the env cannot be used afterwards.</summary>
        public void Dispose()
        {
            IntPtr L = rawL;
            if (L == IntPtr.Zero)
            {
                return;
            }
            lua_close(L);   // runs the __gc of every C# object userdata, so the translator must still be findable
            ObjectTranslatorPool.Instance.Remove(L);
            rawL = IntPtr.Zero;
            translator.Clear();
        }

        /// <summary>package.searchers entry: tries the custom loaders in order; the chunk name is '@' + the (possibly rewritten) path.</summary>
        int CustomSearcher(IntPtr L)
        {
            string name = lua_tostring(L, 1);
            foreach (CustomLoader loader in customLoaders.ToArray())
            {
                string path = name;
                byte[] bytes = loader(ref path);
                if (bytes == null)
                {
                    continue;
                }
                if (luaL_loadbuffer(L, bytes, "@" + path) != 0)
                {
                    return luaL_error(L, "error loading module '" + name + "' from custom loader, " + lua_tostring(L, -1));
                }
                lua_pushstring(L, path);
                return 2;
            }
            lua_pushstring(L, "no custom loader for '" + name + "'");
            return 1;
        }
    }

    /// <summary>Maps any Lua state (main state or coroutine) to the translator of its VM.</summary>
    public class ObjectTranslatorPool
    {
        static readonly ObjectTranslatorPool instance = new ObjectTranslatorPool();
        readonly Dictionary<IntPtr, ObjectTranslator> translators = new Dictionary<IntPtr, ObjectTranslator>();

        public static ObjectTranslatorPool Instance { get { return instance; } }

        internal void Add(IntPtr L, ObjectTranslator translator)
        {
            lock (translators)
            {
                translators[L] = translator;
            }
        }

        internal void Remove(IntPtr L)
        {
            lock (translators)
            {
                translators.Remove(L);
            }
        }

        public ObjectTranslator Find(IntPtr L)
        {
            ObjectTranslator t;
            lock (translators)
            {
                if (translators.TryGetValue(L, out t))
                {
                    return t;
                }
            }
            // A coroutine: registry[1] holds the main thread.
            lua_rawgeti(L, LUA_REGISTRYINDEX, 1);
            IntPtr main = lua_tothread(L, -1);
            lua_settop(L, -2);
            lock (translators)
            {
                translators.TryGetValue(main, out t);
            }
            return t;
        }
    }
}
