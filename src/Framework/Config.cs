/*
 * Holds serializable path and naming settings. These are the Lua source and byte-code folders,
 * resolved against the Assets/ prefix for editor use, and the extension appended to bundle paths.
 * Version holds the names of the version file, the bundle list file and the bundle folder.
 */
using System;

namespace Framework
{
    [Serializable]
    public class Config
    {
        public const string ASSETS_DIR = "Assets/";

        public string luaDir = "Src/Lua";
        public string luaByteDir = "Res/Lua";

        public const string LUA_BYTE_EXT = ".bytes";

        public string editorLuaDir { get { return ASSETS_DIR + luaDir; } }
        public string editorLuaByteDir { get { return ASSETS_DIR + luaByteDir; } }

        public string bundleExt = "u3d";

        /// <summary>
        /// With bundleExt "u3d", the path "ui/main" becomes "ui/main.u3d"; a null or empty
        /// bundleExt returns the path unchanged.
        /// </summary>
        public string AppendBundleExt(string assetPath)
        {
            if (!string.IsNullOrEmpty(bundleExt))
            {
                return assetPath + "." + bundleExt;
            }
            else
            {
                return assetPath;
            }
        }

        public string localSign = "Cn";
    }

    [Serializable]
    public class Version
    {
        public string VERSION_FILE = "Version.txt";
        public string BUNDLES_FILE = "Bundles.txt";
        public string BUNDLES_DIR = "Bundles";
    }
}
