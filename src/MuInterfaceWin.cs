/*
 * Implements MuInterface for Windows builds, keeping a few identifiers and resource-version
 * strings in fields instead of asking a native layer. The local and install version getters lazily
 * fill their cached fields from files on first use. GetLocalResVersion reads the persistent copy
 * of ResourceAsset.VERSION_FILE and falls back to GetInstallResVersion, which reads the same file
 * name under Application.streamingAssetsPath. ServerVersion feeds both GetServerResVersion and
 * UnZipFlag, so setting it changes both answers. Most remaining calls do nothing or return fixed
 * values.
 */
using Framework;
using MiniJSON;
using System.IO;
using UnityEngine;

public class MuInterfaceWin : MuInterface
{
    //将外部测试默认为true , false为内部测试
    private string SDKGameID = "YOUR_SDK_GAME_ID";
    /// <summary>
    /// Fixed identifier strings, returned as is by GetPid and GetChannelID.
    /// </summary>
    private string pId = "2";
    private string Channel = "102";
    /// <summary>
    /// Returned by IsExternalNet; nothing in this class changes it after initialization.
    /// </summary>
    private bool externalNet = true;
    /// <summary>
    /// Empty until the matching getter fills it. An empty value counts as not loaded, so the getter
    /// re-reads its file on every call until it finds a non-empty version.
    /// </summary>
    private string localversion = "";
    private string installversion = "";
    private string serverversion = "1.1.6.0";
    public string ServerVersion
    {
        get => serverversion;
        set => serverversion = value;
    }

    /// <summary>
    /// The public setter lets callers preset the value, which makes GetLocalResVersion skip its
    /// file read.
    /// </summary>
    public string LocalVersion
    {
        get => localversion;
        set => localversion = value;
    }

    public string InstallVersion
    {
        get => installversion;
        set => installversion = value;
    }

    public override void Login()
    {

    }

    public override void Login(string info)
    {

    }

    public override void ChangeAccount()
    {

    }

    public override void LogoutAccount()
    {

    }
    public override void DeleteAccount()
    {

    }
    public override void Logout()
    {

    }

    public override void SubmitGameData(ExtraGameData data)
    {
        
    }
    
    public override void Py(PyParams data)
    {
        
    }

    public override void EnterGame(string roleName, int server)
    {

    }


    public override T GetVersion<T>()
    {
        return default(T);
    }
    public override void OnUpdate(string url,string version)
    {
        
    }

    public override string GetAndroidID()
    {
        return "";
    }

    public override string GetPlatorID()
    {
        return "";
    }

    public override string GetChannelID()
    {
        return Channel;
    }

    public override void CopyFile(string sourcePath, string targetPath)
    {
        
    }

    
    public override void CreateRole(string roleName,int server)
    {
        
    }


    public override T GetServerConfigData<T>()
    {
        return default(T);
    }

    public override string GetServerVersionURL()
    {
        // Returns null, as MuInterfaceDefault does; MuInterfaceIOS returns an empty string.
        return null;
    }

    public override bool UnZipState()
    {
        return false;
    }

    public override int ResourcesDecompressed()
    {
        return -1;
    }

    public override void RestartApplication()
    {
         
    }
    
    public override void BindPhone()
    {
        
    }

    public override void SubmitBuyData(BuyItemInfo data)
    {
        
    }

    public override void LoginServer(string url)
    {
        
    }

    public override void SendToken(string token)
    {
    }

    public override string GetPushClientid()
    {
        return "";
    }

    public override bool SetPushTags(string tag)
    {
        return true;
    }

    public override void turnOffPush()
    {
    }

    public override void turnOnPush()
    {
    }

    public override bool GetPushTurnedOnState()
    {
        return true;
    }

    public override string GetDefaultPackageName()
    {
        return string.Empty;
    }
    
    public override string GetPackageName()
    {
        return string.Empty;
    }

    public override int GetBattery()
    {
        return 100;
    }

    public override string GetDeviceId()
    {
        return string.Empty;
    }

    public override string getSystemLanguage()
    {
        return string.Empty;
    }

    public override string getSystemVersion()
    {
        return string.Empty;
    }

    public override string getSystemModel()
    {
        return string.Empty;
    }

    public override string getDeviceBrand()
    {
        return string.Empty;
    }

    public override void Transferred(string uid)
    {

    }

    public override long systemAvaialbeMemorySize()
    {
        return 0;
    }

    public override long getProcessMemoryInfo()
    {
        return 0;
    }

    public override long getMemoryThreshold()
    {
        return 0;
    }

    public override bool getIsLowMemoryState()
    {
        return false;
    }

    public override void GetAppConfig()
    {
        
    }

    public override void SlientLogin()
    {
        
    }

    public override string GetVersion()
    {
        return "";
    }

    public override string GetServerConfigData()
    {
        return "";
    }

    public override void VerificationPlayerInfo(string host)
    {
        
    }

    public override string GetPhoneType()
    {
        return "";
    }

    public override bool NeedUnZip()
    {
        return true;
    }

    public override string UnZipFileNameFormat()
    {
        // Composite format with one {0} slot for a number; UnZipFileCount returns 10.
        return "sfasfa{0}.gohglg";
    }

    public override int UnZipFileCount()
    {
        return 10;
    }

    public override string UnZipProgressTextFormat()
    {
        // Contains no {0} slot, so formatting it with a percentage leaves the text unchanged,
        // unlike the Default version's CheckRes {0}%.
        return "正在连接服务器";
    }

    public override string UnZipErrorTipText()
    {
        return "连接服务器失败，请重启游戏重试！";
    }

    public override string UnZipFlag()
    {
        return ServerVersion + "UnZip";
    }

    public override bool NeedMapping()
    {
        return true;
    }

    public override string MappingFileName()
    {
        return "nosngamt.siofna";
    }

    public override string CunZipBgNameImage()
    {
        return "bgfinal.png";
    }

    public override string CheckProgressText()
    {
        return "";
    }

    public override string DownloadProgressText()
    {
        return "正在进入游戏";
    }

    public override string BundlesFileName()
    {
        return "ksfagga.sljnfoa";
    }

    public override string VersionFileName()
    {
        return "ewthdg.gkjh";
    }

    public override void clearAppMemory()
    {
    }

    public override bool isExitFunction(string function)
    {
        return false;
    }

    public override void initAudioCneter(int maxStreams)
    {
    }

    public override int loadAudio(string name)
    {
        return 0;
    }

    public override void unloadAudio(int soundId)
    {
    }

    public override void playAudio(int soundId, int volume)
    {
    }

    public override long getMemoryLimitResidue()
    {
        return 0;
    }
    
    public override void CopyTextToDevice(string text)
    {
        // Sets the system clipboard through Unity's GUIUtility.systemCopyBuffer.
        GUIUtility.systemCopyBuffer = text;
    }

    public override void ShowALSATROCenter()
    {
        
    }

    public override string GetAPPName()
    {
        return string.Empty;
    }

    public override int GetIsSpecialLoad()
    {
        return 0;
    }

    public override bool CheckVoicePermission(bool request)
    {
        return true;
    }

    public override string[] GetInstalledApps()
    {
        return null;
    }

    public override int OpenVerifyFunc()
    {
        return 0;
    }

    public override EVerifiedStatus GetVerifiedStatus()
    {
        return EVerifiedStatus.FuncNotOpen;
    }

    public override void HideView()
    {

    }

    public override string GetVersionConfig()
    {
        return VersionConfig;
    }

    public override string GetResUpdateUrl()
    {
        // Unlike the other two implementations, which read ResourceAsset.instance.downloadConfig,
        // this one takes the resource URL from ResUrl and the versions from its own fields.
        return ResUrl;
    }

    public override string GetServerResVersion()
    {
        return ServerVersion;
    }

    public override string GetLocalResVersion()
    {
        // A cached non-empty value is returned at once; an empty cache falls through to the file
        // read below.
        if (!string.IsNullOrEmpty(LocalVersion))
        {
            return LocalVersion;
        }
        // The persistent-data copy of the version file is tried first. The installed version
        // becomes the local version only if that read yields null or empty.
        var version=PersistantDataFile.LoadText(ResourceAsset.VERSION_FILE);
        if (!string.IsNullOrEmpty(version))
        {
            LocalVersion = version;
        }
        else
        {
            // This call also caches InstallVersion as a side effect. If it is empty too,
            // LocalVersion stays empty and the next call repeats both reads.
            LocalVersion = GetInstallResVersion();
        }
        Debug.Log("LocalVersion="+LocalVersion);
        return LocalVersion;
    }

    public override string GetInstallResVersion()
    {
        if (!string.IsNullOrEmpty(InstallVersion))
        {
            return InstallVersion;
        }
        // Path.Combine joins the streaming-assets folder and the file name with the platform's
        // path separator.
        var version = FileEx.ReadAllText(Path.Combine(Application.streamingAssetsPath, ResourceAsset.VERSION_FILE));
        if (!string.IsNullOrEmpty(version))
        {
            InstallVersion = version;
            Debug.Log("InstallVersion="+InstallVersion);
        }
        else
        {
            // Only logs an error; InstallVersion keeps its previous empty value, so later calls
            // try the read again.
            Debug.LogError("Zip文件夹没有上传版本文件");
        }

        return InstallVersion;
    }

    public override bool IsSDKDevelopApk()
    {
        // Returns true only in this implementation; the other two return false.
        return true;
    }

    public override void ResUpdateSuccess(string version)
    {
        
    }

    public override bool IsExternalNet()
    {
        return externalNet;
    }

    public override bool IsSdk()
    {
        // True whenever SDKGameID is non-empty, so clearing that field turns IsSdk off while
        // GetSDKGameID returns the empty value.
        return !string.IsNullOrEmpty(SDKGameID);
    }

    public override string GetPid()
    {
        return pId;
    }

    public override string GetSDKGameID()
    {
        return SDKGameID;
    }

   
    public override string GetGameIndex()
    {
        return "";
    }

    public override bool IsNeedRuntimeUpdate()
    {
        return false;
    }

    public override string GetHotUpdateConfigUrl()
    {
        // Returns VersionURL as is; the other two implementations return an empty string.
        return VersionURL;
    }

    public override bool GetDebugState()
    {
        return false;
    }

    public override void HelpService(ExtraGameData data)
    {

    }

    public override void showUserAgrement()
    {
       
    }

    public override void GetSession()
    {
    }

    public override void ResSdkRespData(string data)
    {
    }

    public override void ResConfigData(string data)
    {
    }

    public override void OpenShopView()
    {

    }

    public override void SendImageToH5(string data)
    {

    }

    public override void RefreshGameToken(string data)
    {

    }

    public override int GetIsOpen99Shop()
    {
        return 0;
    }

    public override void ShowBackToView()
    {

    }
    public override void DismissBackToView()
    {

    }
    public override bool IsShowEntrance()
    {
        return false;
    }
}
