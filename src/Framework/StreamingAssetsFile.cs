/*
 * Read-only counterpart for StreamingAssets: each member prefixes the relative path with the
 * cached streamingAssetsPath root and reads through File or FileEx.
 */
using System.IO;
using System.Text;
using UnityEngine;

namespace Framework
{
    public static class StreamingAssetsFile
    {
        private static string m_Dir;
        public static string dir
        {
            get
            {
                // Computed once on first access and reused; the trailing slash lets paths such as
                // "Bundles/" + name be appended directly.
                if (m_Dir == null)
                {
                    m_Dir = Application.streamingAssetsPath + "/";

                }
                return m_Dir;
            }
        }

        public static bool Exists(string path)
        {
            return File.Exists(dir + path);
        }

        public static int GetSize(string path)
        {
            return FileEx.GetSize(dir + path);
        }

        public static byte[] Load(string path)
        {
            return FileEx.ReadAllBytes(dir + path);
        }

        public static string LoadText(string path, Encoding encoding = null)
        {
            return FileEx.ReadAllText(dir + path, encoding);
        }
    }
}
