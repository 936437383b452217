/*
 * Wraps System.IO file calls for game code so that missing files and IO errors rarely reach the
 * caller. Read helpers turn failures into 0, null or an empty string, and write helpers log the
 * exception through Debug.LogError instead of throwing. Every write, copy and move first makes
 * sure the destination folder exists through DirectoryEx.CreateDirectoryForFile. Copy and Move
 * delete an existing target first, because File.Copy and File.Move without overwrite fail when the
 * destination exists. SaveAllText and SaveText share SaveWithText, which always writes UTF-8 at
 * the stream's end, so the stream each caller opens decides whether text replaces the file or
 * extends it.
 */
using System.IO;
using System.Text;
using UnityEngine;

namespace Framework
{
    //文件操作
    public static class FileEx
    {
        #region File操作

        /// <summary>
        /// 覆盖式删除文件
        /// </summary>
        /// <param name="path"></param>
        public static void Delete(string path)
        {
            // A missing file is ignored, so deleting twice is harmless.
            if (File.Exists(path)) File.Delete(path);
        }

        /// <summary>
        /// 覆盖式复制文件
        /// </summary>
        /// <param name="srcFile"></param>
        /// <param name="dstFile"></param>
        public static void Copy(string srcFile, string dstFile)
        {
            // When the source is missing nothing happens, and any old destination stays in place.
            if (File.Exists(srcFile))
            {
                Delete(dstFile);
                DirectoryEx.CreateDirectoryForFile(dstFile);
                File.Copy(srcFile, dstFile);
            }
        }

        /// <summary>
        /// 文件是否存在
        /// </summary>
        /// <param name="srcFile"></param>
        public static bool FileExists(string srcFile)
        {
            if (!File.Exists(srcFile))
            {
                // Even when the answer is false, the parent folder is created, so a later write to
                // srcFile can go ahead.
                DirectoryEx.CreateDirectoryForFile(srcFile);
                return false;
            }

            return true;
        }
        /// <summary>
        /// 覆盖式移动文件
        /// </summary>
        /// <param name="srcFile"></param>
        /// <param name="dstFile"></param>
        public static void Move(string srcFile, string dstFile)
        {
            // After the move the source path no longer exists; a missing source leaves the
            // destination untouched.
            if (File.Exists(srcFile))
            {
                Delete(dstFile);
                DirectoryEx.CreateDirectoryForFile(dstFile);
                File.Move(srcFile, dstFile);
            }
        }

        /// <summary>
        /// 获取文件大小
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static int GetSize(string path)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(path);
                // FileInfo.Length is a long, and the cast wraps for files past int.MaxValue bytes
                // (about 2 GB). A missing file makes Length throw, which falls into the catch and
                // gives 0.
                return (int)fileInfo.Length;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// 获取文件字节流
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static byte[] ReadAllBytes(string path)
        {
            try
            {
                return File.ReadAllBytes(path);
            }
            catch
            {
                // null stands for any failure, so callers cannot tell a missing file from a locked
                // one.
                return null;
            }
        }

        /// <summary>
        /// 获取文件文本
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string ReadAllText(string path, Encoding encoding = null)
        {
            try
            {
                // Without an encoding, File.ReadAllText detects it from a byte order mark and
                // otherwise reads UTF-8.
                return encoding == null ? File.ReadAllText(path) : File.ReadAllText(path, encoding);
            }
            catch
            {
                //do nothing
            }
            // Unlike LoadText, a failed read here yields null rather than "".
            return null;
        }

        /// <summary>
        /// 写文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="bytes"></param>
        public static void WriteAllBytes(string path, byte[] bytes)
        {
            try
            {
                DirectoryEx.CreateDirectoryForFile(path);
                File.WriteAllBytes(path, bytes);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }

        //写文件
        public static void WriteAllText(string path, string text)
        {
            try
            {
                DirectoryEx.CreateDirectoryForFile(path);
                // File.WriteAllText replaces any existing content and writes UTF-8 without a byte
                // order mark.
                File.WriteAllText(path, text);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 写文件
        /// </summary>
        static void SaveWithText(FileStream fs, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            // Seeking to the end makes every write an append; on a stream from File.Create the
            // length is 0, so the write becomes a plain overwrite. Encoding.UTF8.GetBytes adds no
            // byte order mark.
            fs.Position = fs.Length;
            fs.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        public static void SaveAllText(string path, string text)
        {
            try
            {
                DirectoryEx.CreateDirectoryForFile(path);
                // File.Create truncates an existing file, so the text replaces all old content.
                using (FileStream fs = File.Create(path))
                    SaveWithText(fs, text);
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        public static void SaveText(string path, string text)
        {
            try
            {
                DirectoryEx.CreateDirectoryForFile(path);
                if (!File.Exists(path))
                {
                    using (FileStream fs = File.Create(path))
                        SaveWithText(fs, text);
                }
                else
                {
                    // File.OpenWrite does not truncate, and SaveWithText seeks to the end, so an
                    // existing file gets the text appended: a file holding "ab" followed by
                    // SaveText("c") ends up as "abc".
                    using (FileStream fs = File.OpenWrite(path))
                        SaveWithText(fs, text);
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// 读取文件
        /// </summary>
        public static string LoadText(string path)
        {
            try
            {
                // Both a missing folder and a missing file give "", so callers cannot tell either
                // case from an empty file.
                if (!Directory.Exists(PathEx.RemoveBack(path))) return "";
                if (!File.Exists(path)) return "";
                using (FileStream fs = File.OpenRead(path))
                {
                    byte[] bytes = new byte[fs.Length];
                    fs.Read(bytes, 0, bytes.Length);
                    // Encoding.UTF8.GetString keeps a leading byte order mark as a U+FEFF
                    // character.
                    return Encoding.UTF8.GetString(bytes);
                }
            }
            catch (System.Exception ex)
            {
                Debug.LogError(ex.ToString());
            }
            return "";
        }
        #endregion
    }
}
