/*
 * Declares the platform bridge that game code calls for login, payment, push, memory, audio,
 * device info and resource updates, and leaves every platform action abstract for subclasses to
 * implement. It also holds configuration state that subclasses fill in and callers read through
 * getter-only properties. The static Instance getter creates the single shared object on first
 * use. Login-success callbacks are delegate fields that callers bind to and clear. Version-config
 * text is stored in VersionConfig and parsed on demand into a cached dictionary for key lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Debug = UnityEngine.Debug;

public abstract class MuInterface
{
    public delegate void LoginALSATROHandler(LoginInfo data);

    /// <summary>
    /// Signature of the login-success callbacks stored in OnAndroidLoginSuc and OnIOSSZXKLoginSuc;
    /// the LoginInfo argument carries the login result fields.
    /// </summary>
    public delegate void LoginALSATROSucHandler(LoginInfo data);

    public delegate void LoginServerSuc(LoginInfo data);

    public delegate void LogoutHandler();

    /// <summary>
    /// Multicast delegate that BindLoginSucListener adds to and RemoveLoginSucListener clears
    /// completely; invoking it runs every bound handler in the order they were bound.
    /// </summary>
    public LoginALSATROSucHandler OnAndroidLoginSuc;
    public LoginALSATROSucHandler OnIOSSZXKLoginSuc;
    public LoginServerSuc OnLoginServerSuc;
    public LogoutHandler OnLogout;
    /// <summary>
    /// Backing field of Instance; it stays null until first access and nothing in this class resets
    /// it.
    /// </summary>
    private static MuInterface _instance;

    /// <summary>
    /// Read through IsFormal; it starts at 1 and, being protected, only subclasses can change it.
    /// </summary>
    protected int _ISFormal = 1;

    /// <summary>
    /// These protected fields are exposed only through the getter-only properties below, so only
    /// subclasses assign them; until then they hold default values (0, null, false), except
    /// _ChannelID, which starts as an empty string.
    /// </summary>
    protected int _PlatorID;
    protected string _DomainName;
    public string _PlatorSplit;
    protected bool _HaveSwitchAccount;
    protected bool _HaveBindPhone;
    protected bool _HaveBindIDCard;
    protected string _ServerList;
    protected int _VipOpenLevel;
    protected string _VipService;
    protected string _AuditionIP;
    protected bool _needVerification;
    protected bool _openVoice;
    protected string _ChannelID = "";

    protected bool _haveFeedbackFun;
    protected bool _haveSlientLogin;
    /// <summary>
    /// Raw version-config text behind VersionConfig; GetVersionConfigValueByKey parses it lazily
    /// into configdic.
    /// </summary>
    private string versionconfig = "";

    /// <summary>
    /// Parsed form of versionconfig, built on the first key lookup that yields a JSON object and
    /// reused afterwards; assigning VersionConfig later does not rebuild it.
    /// </summary>
    private Dictionary<string, object> configdic;
    /// <summary>
    /// Fixed address returned by VersionURL; no setter exists, so it never changes at runtime.
    /// </summary>
    private string _versionurl = "http://update.example/XY_2/Windows/Version.json";
    /// <summary>
    /// Both start empty and change only through the ResUrl and ZipUrl setters; the Android
    /// GetResUpdateUrl falls back to ResUrl.
    /// </summary>
    private string resurl = "";
    private string zipurl = "";


    protected MuInterface()
    {
    }

    public abstract void GetAppConfig();
    public abstract void Login();
    public abstract void SlientLogin();

    public abstract void Login(string info);

    public abstract void LoginServer(string url);

    public abstract void ChangeAccount();

    public abstract void LogoutAccount();

    public abstract void DeleteAccount();

    public abstract void Logout();

    public abstract void SubmitGameData(ExtraGameData data);

    public abstract void SubmitBuyData(BuyItemInfo data);

    public abstract T GetVersion<T>();

    public abstract string GetVersion();

    public abstract void Py(PyParams data);

    public abstract void EnterGame(string roleName, int server);

    public abstract void CreateRole(string roleName, int server);

    public abstract void OnUpdate(string url, string version);

    public abstract T GetServerConfigData<T>();

    public abstract string GetServerConfigData();
    public abstract string GetServerVersionURL();
    public abstract void VerificationPlayerInfo(string host);

    /// <summary>
    /// Adds a handler without dropping earlier ones; combining onto a null delegate gives the same
    /// result as the direct assignment. Binding the same handler twice makes it run twice per
    /// invocation.
    /// </summary>
    public void BindLoginSucListener(LoginALSATROSucHandler a)
    {
        if (OnAndroidLoginSuc == null)
        {
            OnAndroidLoginSuc = a;
        }
        else
        {
            OnAndroidLoginSuc += a;
        }
    }

    /// <summary>
    /// Removes every bound handler at once, not a single one; this class has no way to unbind just
    /// one listener.
    /// </summary>
    public void RemoveLoginSucListener()
    {
        if (OnAndroidLoginSuc != null)
        {
            OnAndroidLoginSuc = null;
        }
    }

    public abstract bool UnZipState();
    public abstract int ResourcesDecompressed();
    public abstract void CopyFile(string sourcePath, string targetPath);
    public abstract string GetAndroidID();
    public abstract string GetPlatorID();
    public abstract string GetChannelID();
    public abstract void RestartApplication();
    public abstract void BindPhone();

    public abstract string GetPhoneType();

    public abstract bool NeedUnZip();

    public abstract string UnZipFileNameFormat();

    public abstract int UnZipFileCount();

    public abstract string UnZipProgressTextFormat();

    public abstract string UnZipErrorTipText();

    public abstract string UnZipFlag();

    public abstract bool NeedMapping();

    public abstract string MappingFileName();

    public abstract string CunZipBgNameImage();

    public abstract string CheckProgressText();

    public abstract string DownloadProgressText();

    public abstract string BundlesFileName();

    public abstract string VersionFileName();

    public abstract void SendToken(string token);

    public abstract string GetPushClientid();

    public abstract bool SetPushTags(string tag);

    public abstract void turnOffPush();

    public abstract void turnOnPush();

    public abstract bool GetPushTurnedOnState();

    public abstract string GetDeviceId();

    public abstract string GetDefaultPackageName();

    public abstract string GetPackageName();

    public abstract int GetBattery();

    public abstract string getSystemLanguage();

    public abstract string getSystemVersion();

    public abstract string getSystemModel();

    public abstract string getDeviceBrand();

    public abstract long systemAvaialbeMemorySize();

    public abstract long getProcessMemoryInfo();

    public abstract long getMemoryThreshold();

    public abstract bool getIsLowMemoryState();

    public abstract long getMemoryLimitResidue();

    public abstract void clearAppMemory();

    public abstract bool isExitFunction(string function);

    public abstract void initAudioCneter(int maxStreams);

    public abstract int loadAudio(string name);

    public abstract void unloadAudio(int soundId);

    public abstract void playAudio(int soundId, int volume);

    public abstract void Transferred(string uid);

    public abstract void CopyTextToDevice(string text);

    public abstract void ShowALSATROCenter();

    public abstract bool CheckVoicePermission(bool request);

    public abstract string[] GetInstalledApps();

    public abstract int OpenVerifyFunc();

    public abstract EVerifiedStatus GetVerifiedStatus();

    public abstract string GetAPPName();

    public abstract int GetIsSpecialLoad();

    public abstract void HideView();

    /// <summary>
    /// Creates the shared object lazily on first access and returns the same reference afterwards;
    /// this getter only ever constructs MuInterfaceWin.
    /// </summary>
    public static MuInterface Instance
    {
        get
        {
            if (_instance == null) _instance = new MuInterfaceWin();
            return _instance;
        }
    }

    /// <summary>
    /// Returns the same PyParams reference it receives, without reading or changing it.
    /// </summary>
    public PyParams reqOder(PyParams data)
    {
        return data;
    }

    public int PlatorID
    {
        get { return _PlatorID; }
    }

    public string DomainName
    {
        get { return _DomainName; }
    }

    public string PlatorSplit
    {
        get { return _PlatorSplit; }
    }

    public bool HaveSwitchAccount
    {
        get { return _HaveSwitchAccount; }
    }

    public bool HaveBindPhone
    {
        get { return _HaveBindPhone; }
    }

    public bool HaveBindIDCard
    {
        get { return _HaveBindIDCard; }
    }

    public string ServerList
    {
        get { return _ServerList; }
    }

    public int VIPOpenLevel
    {
        get { return _VipOpenLevel; }
    }

    public string VipService
    {
        get { return _VipService; }
    }

    public string AuditionIP
    {
        get { return _AuditionIP; }
    }

    public bool NeedVerification
    {
        get { return _needVerification; }
    }

    public bool OpenVoice
    {
        get { return _openVoice; }
    }

    public bool HaveFeedbackFun
    {
        get { return _haveFeedbackFun; }
    }

    public bool HaveSlientLogin
    {
        get { return _haveSlientLogin; }
    }


    public int IsFormal
    {
        get { return _ISFormal; }
    }


    public string ChannelID
    {
        get { return _ChannelID; }
    }

    /// <summary>
    /// Null-tolerant lookup: a null dictionary, a missing key, or a key mapped to null all give
    /// null; otherwise the value's ToString is returned. For example, {"a": 5} with key "a" gives
    /// "5".
    /// </summary>
    public static string GetValueFromDict(Dictionary<string, object> dict, string key)
    {
        if (dict != null && dict.ContainsKey(key))
        {
            var data = dict[key];
            return data == null ? null : data.ToString();
        }

        return null;
    }


    /// <summary>
    /// Parses VersionConfig only while configdic is null. If the text does not yield a JSON object,
    /// the as-cast leaves configdic null, so this call returns null and the next call parses again.
    /// </summary>
    public string GetVersionConfigValueByKey(string key)
    {
        if (configdic == null)
        {
            configdic = MiniJSON.Json.Deserialize(VersionConfig) as Dictionary<string, object>;
        }

        return GetValueFromDict(configdic, key);
    }


    /// <summary>
    /// Plain storage; the Android GetVersionConfig fills it from the activity and treats an empty
    /// value as "not loaded yet".
    /// </summary>
    public string VersionConfig
    {
        get { return versionconfig; }
        set { versionconfig = value; }
    }


    public string VersionURL
    {
        get { return _versionurl; }
    }


    public string ResUrl
    {
        get { return resurl; }
        set { resurl = value; }
    }


    public string ZipUrl
    {
        get { return zipurl; }
        set { zipurl = value; }
    }

    /// <summary>
    /// Subclasses return the raw version-config text that VersionConfig and
    /// GetVersionConfigValueByKey work from.
    /// </summary>
    public abstract string GetVersionConfig();

    /// <summary>
    /// The Android version chooses between activity-supplied values and ResourceAsset's download
    /// configuration, based on IsSDKDevelopApk.
    /// </summary>
    public abstract string GetResUpdateUrl();

    public abstract string GetServerResVersion();
    public abstract string GetLocalResVersion();

    public abstract string GetInstallResVersion();

    public abstract bool IsSDKDevelopApk();

    public abstract void ResUpdateSuccess(string version);

    public abstract bool IsExternalNet();

    public abstract bool IsSdk();

    public abstract string GetPid();
    public abstract string GetSDKGameID();
    public abstract string GetGameIndex();

    public abstract bool IsNeedRuntimeUpdate();

    public abstract string GetHotUpdateConfigUrl();

    public abstract bool GetDebugState();

    public abstract void HelpService(ExtraGameData data);

    public abstract void showUserAgrement();

    public abstract void GetSession();
    
    public abstract void ResSdkRespData(string data);

    public abstract void ResConfigData(string data);

    public abstract void OpenShopView();

    public abstract void SendImageToH5(string data);

    public abstract void RefreshGameToken(string data);

    public abstract int GetIsOpen99Shop();
    
    public abstract void ShowBackToView();
    
    public abstract void DismissBackToView();
    
    /// <summary>
    /// 游客登录的时候判断是否显示入口
    /// </summary>
    /// <returns></returns>
    public abstract bool IsShowEntrance();
}

/// <summary>
/// Role identity grouping; the Android layer builds one with district fixed at 0.
/// </summary>
public class RoleData
{
    public string roleName { get; set; }
    public int district { get; set; }
    public int server { get; set; }
}

/// <summary>
/// Login result handed to the login-success delegates; every field is a string.
/// </summary>
public class LoginInfo
{
    public string userid { get; set; }
    public string name { get; set; }
    public string token { get; set; }
    public string ext { get; set; }
    public string loginType { get; set; }
    public string time { get; set; }

    public string pid { get; set; }
    public string gid { get; set; }
    public string channel { get; set; }

    public string opName { get; set; }
}

/// <summary>
/// Purchase record taken by SubmitBuyData; the Android implementation only logs an error and does
/// not read it.
/// </summary>
public class BuyItemInfo
{
    public int coinCount { get; set; }
    public int bindCoinCount { get; set; }
    public int reminCoinCount { get; set; }
    public int reminBindCounCount { get; set; }

    public int buyItemCount { get; set; }
    public string itemName { get; set; }
    public string itemDesc { get; set; }
    public long roleID { get; set; }
    public string roleName { get; set; }
    public int serverID { get; set; }
}
