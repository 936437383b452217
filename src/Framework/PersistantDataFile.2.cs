/*
 * Reads and writes files under Unity's persistent data path. Callers pass paths relative to that
 * root, and the I/O is done through FileEx.
 */
using UnityEngine;

using System.IO;
using System.Text;
namespace Framework
{
    public static class PersistantDataFile
    {

        private static string m_Dir;

        private static string m_PersisDir;

        public static string dir
        {
            get {
                // Built once on first use and then cached; the trailing slash lets relative paths
                // be appended directly.
                if (m_Dir == null)
                {
                    m_Dir = Application.persistentDataPath + "/";
                }
                return m_Dir;
            }
        }
        public static string PersisDir
        {
            get
            {
                // Same root as dir but without a trailing slash, for callers that join the parts
                // with "/" themselves.
                if (m_PersisDir == null)
                {
                    m_PersisDir = string.Format("{0}", Application.persistentDataPath);
                }
                return m_PersisDir;
            }
        }



        public static bool Exists(string path)
        {
            // Calls File.Exists directly, while the other members go through FileEx.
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

        public static void Save(string path, byte[] bytes)
        {
            FileEx.WriteAllBytes(dir + path, bytes);
        }

        public static void SaveText(string path, string text)
        {
            FileEx.WriteAllText(dir + path, text);
        }
    }
}
