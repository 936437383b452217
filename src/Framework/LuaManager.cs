/*
 * Gives static access to the Lua service on Main.instance.lua. Every member forwards its arguments
 * to the same-named member there and keeps no state. Main.instance must therefore exist before
 * first use, and the loading, caching and bundle rules are those of that object.
 */
using UnityEngine;
using XLua;

namespace Framework {
    public static class LuaManager {
        /// <summary>
        /// Nothing is cached here: each read asks Main.instance.lua for its environment, so after
        /// Dispose the next read gets whatever that object then returns.
        /// </summary>
        public static LuaEnv lua {
            get {
                return Main.instance.lua.GetLuaEnv();
            }
        }
        /// <summary>
        /// 结束Lua虚拟机  LuaGC    
        /// </summary>
        public static void Dispose() {
            Main.instance.lua.Dispose();
        }
        /// <summary>
        /// 从本机加载File
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] LoadFile(string path) {
            return Main.instance.lua.LoadFile(path);
        }
        /// <summary>
        /// 从本机加载File
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] LoadFile(string path, string extension) {
            return Main.instance.lua.LoadFile(path, extension);
        }
        public static string LoadFileText(string path) {
            return Main.instance.lua.LoadFileText(path);
        }
        public static string LoadFileText(string path, string extension) {
            return Main.instance.lua.LoadFileText(path, extension);
        }
        public static bool Exists(string path) {
            return Main.instance.lua.Exists(path);
        }
        public static bool Exists(string path, string extension) {
            return Main.instance.lua.Exists(path, extension);
        }
        public static void LoadBundle() {
            Main.instance.lua.LoadBundle();
        }

        /// <summary>
        /// 加入一个脚本路径,使用require进行加载脚本  
        /// </summary>
        public static void Require(string filepath,bool reload=false) {
            // The reload flag is passed through unchanged; what it clears is decided by the
            // implementation, such as LuaAsset.Require.
            Main.instance.lua.Require(filepath,reload);
        }
        public static void GetGlobal<T>(string path, out T value) {
            Main.instance.lua.GetGlobal<T>(path,out value);
        }
        public static T GetGlobal<T>(string path) {
            return Main.instance.lua.GetGlobal<T>(path);
        }

    }
}
