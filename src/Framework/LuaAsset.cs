/*
 * Hosts one xLua environment and decides where Lua source is read from. Init disposes any previous
 * environment, creates a new LuaEnv and picks one of three ILuaLoader classes: raw .lua files
 * under the editor Lua folder, .bytes files under the editor byte folder, or TextAssets in an
 * AssetBundle. It then registers that loader and the protobuf and JSON built-ins. GetLuaEnv runs
 * Init lazily, and Lua's require and the LoadFile, LoadFileText and Exists overloads all read
 * through the chosen loader. Outside editor mode, LoadBundle must run after Init, because Init
 * installs a bundle loader whose bundle is still unset.
 */
using System;
using System.IO;
using UnityEngine;

namespace Framework
{

    class LuaLoaderEditorLua : ILuaLoader
    {
        string m_PathFormat;
        public LuaLoaderEditorLua()
        {
            // Both placeholders are kept. For example, editorLuaDir "Lua", path "ui/main" and
            // extension ".lua" give "Lua/ui/main.lua".
            m_PathFormat = ResourceAsset.instance.resConfig.editorLuaDir + "/{0}{1}";
        }
        public byte[] Load(string path, string extension)
        {
            string fpath = string.Format(m_PathFormat, path, extension);
            // Any exception from the read is swallowed and reported as null, so a missing file and
            // an unreadable one look the same to callers.
            try
            {
                return File.ReadAllBytes(fpath);
            }
            catch
            {
                return null;
            }
        }

        public string LoadText(string path, string extension)
        {
            string fpath = string.Format(m_PathFormat, path, extension);
            try
            {
                return File.ReadAllText(fpath);
            }
            catch
            {
                return null;
            }
        }

        public bool Exists(string path, string extension)
        {
            string fpath = string.Format(m_PathFormat, path, extension);
            return File.Exists(fpath);
        }
    }
    class LuaLoaderEditorBytes : ILuaLoader
    {
        string m_PathFormat;
        public LuaLoaderEditorBytes()
        {
            // There is only one placeholder, so the requested extension is dropped and ".bytes" is
            // always used: path "ui/main" maps to "<editorLuaByteDir>/ui/main.bytes" whatever
            // extension is passed.
            m_PathFormat = ResourceAsset.instance.resConfig.editorLuaByteDir + "/{0}.bytes";
        }
        public byte[] Load(string path, string extension)
        {
            string fpath = string.Format(m_PathFormat, path);
            try
            {
                return File.ReadAllBytes(fpath);
            }
            catch
            {
                return null;
            }
        }
        public string LoadText(string path, string extension)
        {
            string fpath = string.Format(m_PathFormat, path);
            try
            {
                return File.ReadAllText(fpath);
            }
            catch
            {
                return null;
            }
        }

        public bool Exists(string path, string extension)
        {
            string fpath = string.Format(m_PathFormat, path);
            return File.Exists(fpath);
        }
    }
    class LuaLoaderBundle : ILuaLoader
    {
        public AssetBundle bundle;
        string m_PathFormat;
        public LuaLoaderBundle()
        {
            m_PathFormat = ResourceAsset.instance.resConfig.editorLuaByteDir + "/{0}.bytes";
        }
        public byte[] Load(string path, string extension)
        {
            string assetPath = string.Format(m_PathFormat, path);

            // The whole asset path is lowercased before lookup, and Exists uses the same
            // lowercased key. The bundle field must be assigned first, which LuaAsset.LoadBundle
            // does.
            TextAsset asset = bundle.LoadAsset<TextAsset>(assetPath.ToLower());
            // UnityEngine.Object's bool conversion is false for a missing asset, so the method
            // returns null instead of touching a null asset.
            if (!asset)
            {
                return null;
            }
            return asset.bytes;
        }
        public string LoadText(string path, string extension)
        {
            string assetPath = string.Format(m_PathFormat, path);

            TextAsset asset = bundle.LoadAsset<TextAsset>(assetPath.ToLower());
            if (!asset)
            {
                return null;
            }
            return asset.text;
        }
        public bool Exists(string path, string extension)
        {
            string assetPath = string.Format(m_PathFormat, path);
            return bundle.Contains(assetPath.ToLower());
        }
    }
    public class LuaAsset : AbstractLua
    {
        public string luaFormat = ".lua";
        public static LuaAsset instance { get; private set; }
        XLua.LuaEnv m_Lua;
        private static ILuaLoader m_Loader;
        static BaseRequest m_BundleRequest;

        /// <summary>
        /// This is true in the Unity editor, and also in a player when the resource system reports
        /// editor mode. It makes Init pick a file loader instead of the bundle loader and turns
        /// LoadBundle into a no-op.
        /// </summary>
        public bool editorMode {
            get {
                return Application.isEditor || ResourceManager.editorMode;
            }
        }

        public override void Awake()
        {
            instance = this;
        }
        /// <summary>
        /// The environment is ticked once per Update call. Because GetLuaEnv creates the
        /// environment when it is missing, the first Update also runs Init.
        /// </summary>
        public override void Update()
        {
            if (GetLuaEnv() != null)
            {
                GetLuaEnv().Tick();
            }
        }
        public override XLua.LuaEnv GetLuaEnv()
        {
            if (m_Lua == null)
            {
                Init();
            }
            return m_Lua;
        }
        public override void Init()
        {
            // Dispose runs first, so a repeated Init releases the old environment and bundle
            // request before replacing them. The static m_Loader is overwritten each time.
            Dispose();
            m_Lua = new XLua.LuaEnv();
            if (editorMode)
            {
                if (Directory.Exists(ResourceAsset.instance.resConfig.editorLuaDir))
                {
                    m_Loader = new LuaLoaderEditorLua();
                }
                else
                {
                    m_Loader = new LuaLoaderEditorBytes();
                }
            }
            else
            {
                m_Loader = new LuaLoaderBundle();
            }
            // fd adapts LoadFile to xLua's custom loader signature and appends luaFormat, so
            // require 'ui/main' asks the loader for ("ui/main", ".lua").
            m_Lua.AddLoader(fd);
            // These built-ins let Lua code require "pb", "cjson", "rapidjson" and the others by
            // name, with no source file involved.
            m_Lua.AddBuildin("pb", XLua.LuaDLL.Lua.LoadProtobuf);
            m_Lua.AddBuildin("pb_unsafe", XLua.LuaDLL.Lua.LoadProtobufUnsafe);
            m_Lua.AddBuildin("cjson", XLua.LuaDLL.Lua.LoadCJson);
            m_Lua.AddBuildin("cjson_safe", XLua.LuaDLL.Lua.LoadCJsonSafe);
            m_Lua.AddBuildin("rapidjson", XLua.LuaDLL.Lua.LoadRapidJson);
        }

        private byte[] fd(ref string filepath)
        {
            return LoadFile(filepath, luaFormat);
        }

        public override void Dispose()
        {
            UnloadBundle();
            if (m_Lua != null)
            {
                m_Lua.Dispose();
                m_Lua = null;
            }
        }
        public override byte[] LoadFile(string path)
        {
            // The path must contain a '.'; otherwise LastIndexOf gives -1 and Substring throws.
            // For example, "ui/main.lua" splits at the last dot into "ui/main" and ".lua".
            int pos = path.LastIndexOf('.');
            return LoadFile(path.Substring(0, pos), path.Substring(pos));
        }
        public override byte[] LoadFile(string path, string extension)
        {
            return m_Loader.Load(path, extension);
        }
        public override string LoadFileText(string path)
        {
            int pos = path.LastIndexOf('.');
            return LoadFileText(path.Substring(0, pos), path.Substring(pos));
        }
        public override string LoadFileText(string path, string extension)
        {
            return m_Loader.LoadText(path, extension);
        }
        public override bool Exists(string path)
        {
            int pos = path.LastIndexOf('.');
            return Exists(path.Substring(0, pos), path.Substring(pos));
        }
        public override bool Exists(string path, string extension)
        {
            return m_Loader.Exists(path, extension);
        }

        public override void LoadBundle()
        {
            if (!editorMode)
            {
                UnloadBundle();
                // The request is kept in a static field so UnloadBundle, and Dispose through it,
                // can release it later. Its result goes to the bundle loader that Init installed.
                m_BundleRequest = ResourceManager.LoadBundle("Lua");
                (m_Loader as LuaLoaderBundle).bundle = m_BundleRequest.res as AssetBundle;
            }
        }
        public override void UnloadBundle()
        {
            if (m_BundleRequest != null)
            {
                m_BundleRequest.Dispose();
            }
        }
        public override void Require(string filepath, bool reload = false)
        {
            // The name is escaped because it is spliced into a single-quoted Lua string literal.
            // With reload set, package.loaded is cleared first, so require runs the chunk again
            // instead of returning the cached module.
            string name = EscapeLuaString(filepath);
            if (reload)
            {
                GetLuaEnv().DoString(string.Format("package.loaded['{0}'] = nil", name));
            }
            GetLuaEnv().DoString(string.Format("require '{0}'", name));
        }
        private static string EscapeLuaString(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Backslashes are doubled first, so the backslashes added by the later replacements
            // are not doubled again; for example, it's becomes it\'s.
            return value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
        }
        public override void GetGlobal<T>(string path, out T value)
        {
            // The path is split on both '.' and ':' and walked from the global table:
            // "Game.UI.Open" reads Game, then UI, then Open from UI. If any intermediate table is
            // missing, value becomes default(T).
            string[] paths = path.Split(".:".ToCharArray());
            XLua.LuaTable tab = GetLuaEnv().Global;
            for (int i = 0; i < paths.Length - 1; i++)
            {
                tab.Get(paths[i], out tab);
                if (tab == null)
                {
                    value = default;
                    return;
                }
            }
            tab.Get(paths[paths.Length - 1], out value);
        }
        public override T GetGlobal<T>(string path)
        {
            T value;
            GetGlobal<T>(path, out value);
            return value;
        }
    }

    public static class LuaProfiler
    {
        public static void BeginSample(int nameID)
        {

        }
        public static void EndSample()
        {

        }
    }
}
