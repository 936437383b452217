/*
 * Maps a logical file path to a substitute path using a lookup table read from a file under
 * streamingAssets, when MuInterface reports mapping is on. FileDic loads the table on first use
 * and caches it. GetRealFilePath returns the input unchanged when mapping is off, the table file
 * is absent, or the path has no entry.
 */
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

public class RealFileTool
{
    #region 混淆或加密处理

    /// <summary>
    /// Both values are read once, when the class is first used.
    /// </summary>
    public static bool IsMapping = MuInterface.Instance.NeedMapping();

    public static string MappingFilePath = Path.Combine(Application.streamingAssetsPath, MuInterface.Instance.MappingFileName());

    private static Dictionary<string, string> _fileDic = null;

    /// <summary>
    /// 文件映射字典，文件之前是解密工作做好的，虚拟设备访问的是Windows文件
    /// </summary>
    public static Dictionary<string, string> FileDic
    {
        get
        {
            if (!IsMapping) return null;

            if (_fileDic == null)
            {
                if (!File.Exists(MappingFilePath))
                {
                    // Nothing is cached when the file is missing, so each access checks again.
                    return null;
                }

                _fileDic = new Dictionary<string, string>();
                // After the bytes pass through Encryption.DeEncrypBytes and UTF-8 decoding, each
                // line is key|value. Lines without '|' are skipped, and fields after the second
                // are ignored.
                string[] lines = Encoding.UTF8.GetString(Encryption.DeEncrypBytes(File.ReadAllBytes(MappingFilePath))).Split('\n');
                for (int i = 0; i < lines.Length; ++i)
                {
                    string[] path = lines[i].Split('|');
                    if (path.Length >= 2)
                    {
                        // Add throws on a repeated key, so keys in the file must be unique.
                        _fileDic.Add(path[0], path[1]);
                    }
                }
            }

            return _fileDic;
        }
    }

    /// <summary>
    /// 工具代码处理，以后需要的话，就是不走app代码，让mono自己处理file相关函数，设备上在app层拦截，内部通过文件映射字典来访问
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string GetRealFilePath(string path)
    {
        //如果不处理直接访问Assets目录就可以
        if (!IsMapping) return path;

        if (FileDic == null) return path;

        string realPath;
        if (FileDic.TryGetValue(path, out realPath)) return realPath;

        return path;
    }

    #endregion
}
