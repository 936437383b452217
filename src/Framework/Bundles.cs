/*
 * Holds the bundle manifest as a path-keyed table of entries, each giving package number, content
 * hash, size and version. Load reads it from GZip-compressed UTF-8 text with one entry per line
 * and fields split by '|'; Save writes the same format back, so the two round-trip. The Contains
 * overloads answer whether a path is known and whether its stored hash or version matches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace Framework
{
    public class Bundles
    {
        public class Info
        {
            public bool netAssetsError;
            public string path;
            public int    package;
            public Hash128 hash;
            public int    size;
            public int version;

            public Info() { }

            /// <summary>
            /// Expects exactly the field order ToString writes: path, package, hash, size, version;
            /// a line with fewer fields throws on the missing index.
            /// </summary>
            public Info(string text)
            {
                string[] strs = text.Split('|');
                path = strs[0];
                package = int.Parse(strs[1]);
                hash = Hash128.Parse(strs[2]);
                size = int.Parse(strs[3]);
                version = int.Parse(strs[4]);
            }

            public override string ToString()
            {
                return string.Format("{0}|{1}|{2}|{3}|{4}", path, package, hash, size, version);
            }

            public string GetLocalPath()
            {
                // For path "ui/main" at version 3 this yields "Bundles/ui/main.v3".
                return Global.stringBuilder.Append("Bundles/").Append(path).Append(".v").Append(version).ToString();
            }

            public string GetRealPath()
            {
                return Global.stringBuilder.Append("Bundles/").Append(RealFileTool.GetRealFilePath(path)).Append(".v").Append(version).ToString();
            }
        }

        private Dictionary<string, Info> m_Infos = new Dictionary<string, Info>();

        public Dictionary<string, Info> infos { get { return m_Infos; } }

        public Info GetInfo(string path)
        {
            if (m_Infos.TryGetValue(path, out Info info))
            {
                return info;
            }
            return null;
        }

        public bool Contains(string path)
        {
            return m_Infos.ContainsKey(path);
        }

        public bool Contains(string path, Hash128 hash)
        {
            if (m_Infos.TryGetValue(path, out Info info))
            {
                if (info.hash == hash)
                {
                    return true;
                }
            }
            return false;
        }

        public bool Contains(string path, int version)
        {
            if (m_Infos.TryGetValue(path, out Info info))
            {
                if (info.version == version)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches when either the version or the hash equals the given entry's, so one differing
        /// field alone does not count as a mismatch.
        /// </summary>
        public bool Contains(string path, Info info)
        {
            if (m_Infos.TryGetValue(path, out Info tempInfo))
            {
                if (tempInfo.version == info.version || tempInfo.hash == info.hash)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// An existing entry for the same path is kept and the new one is ignored.
        /// </summary>
        public void Add(Info info)
        {
            if(!m_Infos.ContainsKey(info.path))
            {
                m_Infos.Add(info.path, info);
            }
        }

        public void Load(byte[] bytes)
        {
            // Null input leaves the current table untouched; any other input clears it first, and
            // decompressed empty text leaves it empty.
            if (bytes == null)
            {
                return;
            }

            m_Infos.Clear();
            byte[] result = Framework.GZip.DecompressWithSize(bytes);
            string text = Encoding.UTF8.GetString(result);
            if (text.Length == 0)
            {
                return;
            }
            string[] texts = text.Split('\n');
            for (int i = 0; i < texts.Length; i++)
            {
                Info info = new Info(texts[i]);
                // Dictionary.Add throws if two lines share a path, unlike the Add method above.
                m_Infos.Add(info.path, info);
            }
        }

        public byte[] Save()
        {
            StringBuilder sb = new StringBuilder();
            bool first = true;
            foreach (var item in m_Infos)
            {
                if(first)
                {
                    first = false;
                }
                else
                {
                    // The separator goes before every entry but the first, so there is no trailing
                    // newline that would give Load an empty last line it could not parse.
                    sb.Append('\n');
                }
                sb.Append(item.Value.ToString());
            }
            string text = sb.ToString();
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            return Framework.GZip.CompressWithSize(bytes);
        }
    }
}
