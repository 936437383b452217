/*
 * Reads and writes files by paths relative to Unity's persistent data folder, joining each name
 * onto dir after a slash. Loads return null when the file is absent and GetSize returns 0. Saves
 * create any missing parent folder first. Text goes through UTF-8 unless LoadText is handed
 * another encoding.
 */
using System.IO;
using UnityEngine;
using Mono;

namespace Framework
{
    public static class PersistantDataFile
    {
        public static string PersisDir
        {
            get { return Application.persistentDataPath; }
        }

        public static string dir
        {
            get { return PersisDir + "/"; }
        }

        public static bool Exists(string file)
        {
            return File.Exists(dir + file);
        }

        /// <summary>
        /// ¶ÁÈ¡ÎÄ¼þ³¤¶È£¨×Ö½Ú£©
        /// </summary>
        public static int GetSize(string file)
        {
            var fi = new FileInfo(dir + file);

            // A missing file reads as size 0, the same as an empty file.
            if (fi == null || !fi.Exists)
                return 0;

            return (int)fi.Length;
        }

        public static byte[] Load(string file)
        {
            string path = dir + file;
            // An absent file gives null rather than an exception, so LoadText can pass the null
            // on.
            if (!File.Exists(path))
                return null;


            return File.ReadAllBytes(path);
        }

        public static string LoadText(string file, System.Text.Encoding encoding = null)
        {
            string txt = null;
            var b = Load(file);
            if (b != null)
            {
                if (encoding == null)
                    txt = System.Text.Encoding.UTF8.GetString(b);
                else
                    txt = encoding.GetString(b);
            }

            return txt;
        }

        public static void Save(string file, byte[] b)
        {
            string path = dir + file;
            // For a name like "save/slot1.dat" this is the save folder, created here so
            // WriteAllBytes does not fail on a missing directory.
            string subdir = Path.GetDirectoryName(path);
            if (!Directory.Exists(subdir))
                Directory.CreateDirectory(subdir);


            File.WriteAllBytes(path, b);
        }

        public static void SaveText(string file, string txt)
        {
            byte[] b = System.Text.Encoding.UTF8.GetBytes(txt);
            Save(file, b);
        }
    }
}
