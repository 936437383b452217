/*
 * Finds the file name of the installer the game came from and keeps the part after its first
 * underscore as a tag. Awake keeps one persistent instance and reads the name from the current
 * user's registry, falling back to a one-shot temp file. If both yield nothing it substitutes
 * "default", then saves the tag to PlayerPrefs under "InstallerVersion". Every read-only property
 * derives from that single tag.
 */
using System;
using System.IO;
using Microsoft.Win32;
using UnityEngine;

public class InstallerInfoManager : MonoBehaviour
{
    private static InstallerInfoManager _instance;
    public static InstallerInfoManager Instance => _instance;

    private string _installerLastPart = "";
    
    void Awake()
    {
        // A second copy, for example from reloading a scene that holds one, destroys its own
        // GameObject and skips reading.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }

        _instance = this;
        DontDestroyOnLoad(gameObject);
        
        ReadInstallerInfo();
    }

    void ReadInstallerInfo()
    {
        // 方法1: 尝试从注册表读取
        if (!ReadFromRegistry())
        {
            // 方法2: 尝试从临时文件读取
            ReadFromTempFile();
        }
        
        // 如果都读取失败，设置默认值
        if (string.IsNullOrEmpty(_installerLastPart))
        {
            // Also catches a name that parses to empty: "Game_" splits into "Game" and "", which
            // leaves an empty tag.
            _installerLastPart = "default";
        }
        
        // Written on every launch, so a launch that finds neither source overwrites an earlier
        // saved tag with "default".
        PlayerPrefs.SetString("InstallerVersion",_installerLastPart);
        
        PlayerPrefs.Save();
    }
    
    private bool ReadFromRegistry()
    {
        try
        {
            string companyName = Application.companyName;
            string productName = Application.productName;
            // Resolved under HKEY_CURRENT_USER as Software\<company>\<product>\Installer, using
            // the player settings' names.
            string registryPath = $@"Software\{companyName}\{productName}\Installer";
            
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath))
            {
                if (key != null)
                {
                    string installerName = key.GetValue("InstallerName") as string;
                    if (!string.IsNullOrEmpty(installerName))
                    {
                        ParseFileName(installerName);
                        // True only for a non-empty value, so an empty registry entry still lets
                        // the temp file be tried.
                        return true;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning($"从注册表读取安装包信息失败: {e.Message}");
        }
        
        return false;
    }
    
    private void ReadFromTempFile()
    {
        try
        {
            string tempPath = Path.Combine(Path.GetTempPath(), "InstallerInfo.txt");
            if (File.Exists(tempPath))
            {
                string installerName = File.ReadAllText(tempPath);
                ParseFileName(installerName);
                // Deleted only after a successful read and parse, so later launches no longer find
                // it.
                File.Delete(tempPath); // 读取后删除临时文件
            }
        }
        catch (Exception e)
        {
            Debug.LogWarning($"从临时文件读取安装包信息失败: {e.Message}");
        }
    }
    
    void ParseFileName(string fileName)
    {
        if (string.IsNullOrEmpty(fileName))
            return;
            
        Debug.Log($"原始安装包文件名: {fileName}");
        
        // 解析文件名格式: 前缀_版本标识
        // 例如: Game_v1.0.6-beta
        string[] parts = fileName.Split('_');
        
        if (parts.Length > 1)
        {
            // 取第一个下划线之后的部分作为版本标识
            _installerLastPart = string.Join("_", parts, 1, parts.Length - 1);
        }
        else
        {
            // 如果没有下划线，可能是其他格式，直接取整个文件名
            _installerLastPart = fileName;
        }
    }
    
    // 提供访问接口
    public string InstallerLastPart => _installerLastPart;
    
    public bool IsVersion(string version)
    {
        // Looks for the word in the tag, ignoring case, so "v1.0.6-beta" counts as beta.
        return _installerLastPart.Contains(version, StringComparison.OrdinalIgnoreCase);
    }
    
    public bool IsBeta => IsVersion("beta");
    public bool IsDemo => IsVersion("demo");
    /// <summary>
    /// True for any tag containing neither "beta" nor "demo", including "default".
    /// </summary>
    public bool IsFullVersion => !IsBeta && !IsDemo;
    
    public string VersionNumber
    {
        get
        {
            // Case-sensitive: "v1.0.6-beta" yields "1.0.6-beta", while "V1.0" is returned
            // unchanged.
            if (_installerLastPart.StartsWith("v"))
            {
                return _installerLastPart.Substring(1);
            }
            return _installerLastPart;
        }
    }
}
