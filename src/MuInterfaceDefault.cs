/*
 * Supplies a fallback MuInterface in which almost every platform call does nothing or returns a
 * fixed value, so game code can call the same interface where no native layer is attached. The
 * resource-version getters are the exception: they read straight from
 * ResourceAsset.instance.downloadConfig, so that singleton and its config must exist before they
 * are called. The unzip and mapping getters return a fixed set of file names, counts and progress
 * formats that describe one packaged-resource layout. No method keeps state between calls.
 */
using Framework;
using UnityEngine;
public class MuInterfaceDefault : MuInterface
{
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
        // Returns default(T): null for reference types, and zero or false for value types such as
        // int or bool.
        return default(T);
    }
    public override void OnUpdate(string url, string version)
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
        return "";
    }

    public override void CopyFile(string sourcePath, string targetPath)
    {
        
    }

    
    public override void CreateRole(string roleName, int server)
    {
        
    }


    public override T GetServerConfigData<T>()
    {
        return default(T);
    }

    public override string GetServerVersionURL()
    {
        // Returns null rather than an empty string, unlike MuInterfaceIOS, so a caller that
        // compares only against the empty string will not catch it.
        return null;
    }

    public override bool UnZipState()
    {
        return false;
    }

    public override int ResourcesDecompressed()
    {
        // Returns a negative value, so it differs from MuInterfaceIOS, whose PlayerPrefs-backed
        // count falls back to 0.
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
        // Reports success without tagging anything, and GetPushTurnedOnState likewise always
        // reports push as on; turnOnPush and turnOffPush do not change either answer.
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
        // Fixed full battery level of 100, whatever the device.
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

    /// <summary>
    /// Returns true, so the unzip getters below apply here; MuInterfaceIOS returns false and empty
    /// values for the same getters.
    /// </summary>
    public override bool NeedUnZip()
    {
        return true;
    }

    public override string UnZipFileNameFormat()
    {
        // Composite format with one {0} slot: string.Format(UnZipFileNameFormat(), 3) yields
        // asset3.jpg. UnZipFileCount returns 15.
        return "asset{0}.jpg";
    }

    public override int UnZipFileCount()
    {
        return 15;
    }

    public override string UnZipProgressTextFormat()
    {
        // The {0} slot takes the progress number before the literal percent sign, so formatting
        // with 42 gives CheckRes 42%.
        return "CheckRes {0}%";
    }

    public override string UnZipErrorTipText()
    {
        // User-facing Chinese error text returned as is; it has no {0} slot, so it takes no format
        // arguments.
        return "连接服务器失败，请重启游戏重试！";
    }

    public override string UnZipFlag()
    {
        // Constant flag string, unlike MuInterfaceWin, whose flag changes with ServerVersion.
        return "UnZipSuccess";
    }

    public override bool NeedMapping()
    {
        return true;
    }

    public override string MappingFileName()
    {
        return "dic.txt";
    }

    public override string CunZipBgNameImage()
    {
        return "cunzipBg.png";
    }

    public override string CheckProgressText()
    {
        return "正在生成地形";
    }

    public override string DownloadProgressText()
    {
        return "正在进入游戏";
    }

    public override string BundlesFileName()
    {
        return "bundles.txt";
    }

    public override string VersionFileName()
    {
        return "version.txt";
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
        // Writes through Unity's GUIUtility.systemCopyBuffer, which sets the system clipboard;
        // MuInterfaceIOS leaves this method empty.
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
        // Returns null, not an empty array, so enumerating the result without a null check throws.
        return null;
    }

    public override int OpenVerifyFunc()
    {
        return 0;
    }

    public override EVerifiedStatus GetVerifiedStatus()
    {
        // Always reports the verification feature as not open; OpenVerifyFunc is not consulted.
        return EVerifiedStatus.FuncNotOpen;
    }

    public override void HideView()
    {

    }

    public override string GetVersionConfig()
    {
        // Fixed JSON object with two keys: a parser reads IsShowProgressBar as 1 and
        // AuditPlatfromID as 15008. The key spellings must stay as they are for any reader that
        // looks them up by name.
        return "{\"IsShowProgressBar\":1,\"AuditPlatfromID\":15008}";
    }

    public override string GetResUpdateUrl()
    {
        // This getter and the three version getters below dereference
        // ResourceAsset.instance.downloadConfig on every call, so calling them before that
        // singleton and its config are set throws NullReferenceException. Nothing is cached, so
        // each call reflects the config's current value.
        return ResourceAsset.instance.downloadConfig.serverUrl;
    }

    public override string GetServerResVersion()
    {
        return ResourceAsset.instance.downloadConfig.serverVersion;

    }

    public override string GetLocalResVersion()
    {
        return ResourceAsset.instance.downloadConfig.localVersion;
    }

    public override string GetInstallResVersion()
    {
        return ResourceAsset.instance.downloadConfig.installVersion;
    }

    public override bool IsSDKDevelopApk()
    {
        return false;
    }

    public override void ResUpdateSuccess(string version)
    {
        
    }

    public override bool IsExternalNet()
    {
        return false;
    }

    public override bool IsSdk()
    {
        return false;
    }

    public override string GetPid()
    {
        return "";
    }

    public override string GetSDKGameID()
    {
        return "";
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
        return "";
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
        // Returns false, as do the matching methods in MuInterfaceIOS and MuInterfaceWin.
        return false;
    }
}
