/*
 * Implements the platform bridge on Android by forwarding most operations to methods of the
 * current Unity activity through AndroidJavaObject calls. Structured arguments such as payment,
 * game data and file paths are serialized to JSON strings with MiniJSON before crossing to Java.
 * Both private MuCall helpers catch failures and log them only when the developer console is
 * visible. The value-returning helper then yields the type's default, and the void helper retries
 * on the Android UI thread. Resource-version queries ask the activity when IsSDKDevelopApk is true
 * and otherwise read ResourceAsset's download configuration; several other members are stubs that
 * only log an error or return fixed values.
 */
using System;
using System.Collections.Generic;
using Framework;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class MuInterfaceAndroid : MuInterface
{
    /// <summary>
    /// Current Unity activity, fetched once in the constructor; every forwarded call targets this
    /// object.
    /// </summary>
    private AndroidJavaObject jo;
    public MuInterfaceAndroid()
    {
        // UnityPlayer.currentActivity is read as a static field; the using block disposes only the
        // class wrapper, and the activity reference is kept in jo.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
    
    
    /// <summary>
    /// Calls a Java method that returns T. Any exception, including the NullReferenceException from
    /// a null jo, is caught, so callers get default(T) instead: null for string, 0 for int and
    /// long, false for bool. For example, a failed getBattery call makes GetBattery return 0.
    /// </summary>
    private T MuCall<T>(string method, params object[] param)
    {
        try
        {
            return jo.Call<T>(method, param);
        }
        catch (Exception e)
        {
            if (Debug.developerConsoleVisible)
            {
                Debug.LogError(e);
            }
        }

        return default(T);
    }
    
    /// <summary>
    /// Void call with a fallback: if the direct call throws, the same method and arguments are
    /// posted to the Android UI thread through runOnUiThread. The retry may run after this method
    /// has returned, so its outcome is not reported to the caller.
    /// </summary>
    private void MuCall(String method, params object[] param)
    {
        try
        {
            if (jo != null)
            {
                jo.Call(method, param);
            }
        }
        catch (Exception e)
        {
            if (Debug.developerConsoleVisible)
            {
                Debug.LogError("=============================" + e);
            }
              
            try
            {
                if (jo != null)
                {
                    
                    // The lambda checks jo again because it runs later on another thread.
                    jo.Call("runOnUiThread", new AndroidJavaRunnable(() => //run on main thread
                    {
                        if (jo != null)
                        {
                            jo.Call(method, param);
                        }
                    }));
                }
               
            }
            catch (Exception ex)
            {
                if (Debug.developerConsoleVisible)
                {
                    Debug.LogError("=============================" + ex);
                }
            }

          
        }
    }

    public override void Login()
    {
        MuCall("login");
    }

    public override void Login(string info)
    {
        MuCall("login", info);
    }

    /// <summary>
    /// Stub: logs an error and does nothing; the other members whose body is only Debug.LogError
    /// behave the same way, returning null, false or an empty string where a value is required.
    /// </summary>
    public override void LoginServer(string url){
            Debug.LogError("Android没有对应方法！！ LoginServer(string url)");
    }

    /// <summary>
    /// The payment request goes to the Java pay method as one JSON string built by encodePyParams.
    /// </summary>
    public override void Py(PyParams data)
    {
        var jsonData = encodePyParams(data);
        MuCall("pay", jsonData);
    }

    public override void ChangeAccount()
    {
        MuCall("changeAccount");
    }

    public override void LogoutAccount()
    {
        MuCall("logoutAccount");
    }

    public override void Logout()
    {
        MuCall("logoutGame");
    }

    /// <summary>
    /// Exceptions from encoding, such as a null data argument inside encodeGameData, are discarded
    /// here, so a failed submission is silent.
    /// </summary>
    public override void SubmitGameData(ExtraGameData data)
    {
        try
        {
            var info = encodeGameData(data);
            MuCall("submitExtendData", info);
        }
        catch (Exception)
        {
        }
    }

    public override void OnUpdate(string url, string version)
    {
        MuCall("onUpdateClick", url, version);
    }


    /// <summary>
    /// Calls jo directly instead of through MuCall, so a failing Java call throws to the caller
    /// rather than returning a default; GetVersion&lt;T&gt; works the same way.
    /// </summary>
    public override T GetServerConfigData<T>()
    {
        return jo.Call<T>("getServerConfigData");
    }
    
    public override string GetServerVersionURL(){
        Debug.LogError("Android没有对应方法！！ GetServerVersionURL()");
        return null;
    }

    private string GetFriendInfo()
    {
        return string.Empty;
    }

    public override void SubmitBuyData(BuyItemInfo data)
    {
        Debug.LogError("Android没有对应方法！！ SubmitBuyData(BuyItemInfo data)");
    }

    public override void CreateRole(string roleName, int server)
    {
        Debug.LogError("Android没有对应方法！！ CreateRole(string roleName, int server)");
    }

    public override T  GetVersion<T>()
    {
        return jo.Call<T>("getVersionCode");
    }

    public override void EnterGame(string roleName, int server)
    {
        Debug.LogError("Android没有对应方法！！ EnterGame(string roleName, int server)");
    }

    public override void CopyFile(string sourcePath, string targetPath)
    {
        var info = this.EncodeFilePath(sourcePath, targetPath);
        MuCall("copyFile", info);
    }

    public override void RestartApplication()
    {
        // Passes one empty-string argument, so the Java method is looked up with a single string
        // parameter.
        MuCall("restartApplication", "");
    }

    public override void BindPhone()
    {
        Debug.LogError("Android没有对应方法！！ BindPhone()");
    }


    /// <summary>
    /// Builds a RoleData with district always 0.
    /// </summary>
    private RoleData roleParams(string roleName, int server)
    {
        var roleData = new RoleData() {district = 0, roleName = roleName, server = server};
        return roleData;
    }

    /// <summary>
    /// Flattens ExtraGameData into a JSON object for submitExtendData and HelpService. The key
    /// names do not all match the field names: "updateRoleTime" is taken from updateLevelTime.
    /// </summary>
    private string encodeGameData(ExtraGameData data)
    {
        var dic = new Dictionary<string, object>();
        dic.Add("dataType", data.dataType);
        dic.Add("userID", data.userID);
        dic.Add("roleID", data.roleID);
        dic.Add("roleName", data.roleName);
        dic.Add("roleLevel", data.roleLevel);
        dic.Add("serverID", data.serverID);
        dic.Add("serverName", data.serverName);
        dic.Add("monyNum", data.monyNum);
        dic.Add("vipLevel", data.vipLevel);
        dic.Add("vipExp", data.vipExp);
        dic.Add("createRoleTime", data.createRoleTime);
        dic.Add("updateRoleTime", data.updateLevelTime);
        dic.Add("gangLevel", data.gangLevel);
        dic.Add("gangID", data.gangID);
        dic.Add("gangName", data.gangName);
        dic.Add("gangLeaderName", data.gangLeaderName);
        dic.Add("rolePower", data.rolePower);
        dic.Add("professionID", data.professionID);
        dic.Add("profession", data.profession);
        dic.Add("professionRoleName", data.professionRoleName);
        dic.Add("gender", data.gender);
        dic.Add("friendList", data.friendList);
        dic.Add("loginTime", data.loginTime);
        return MiniJSON.Json.Serialize(dic);
    }

    /// <summary>
    /// Flattens PyParams into the JSON object sent to pay. "gangName" is taken from UnionName and
    /// "createTime" from CreateTime; the other keys match their field names.
    /// </summary>
    private string encodePyParams(PyParams data)
    {
        var dic = new Dictionary<string, object>();
        dic.Add("app_User_Id", data.app_User_Id);
        dic.Add("game_Role_Id", data.game_Role_Id);
        dic.Add("app_user_Name", data.app_user_Name);
        dic.Add("notify_Uri", data.notify_Uri);
        dic.Add("amount", data.amount);
        dic.Add("app_Ext1", data.app_Ext1);
        dic.Add("app_Ext2", data.app_Ext2);
        dic.Add("app_name", data.app_name);
        dic.Add("app_order_Id", data.app_order_Id);
        dic.Add("product_Id", data.product_Id);
        dic.Add("sid", data.sid);
        dic.Add("serverName", data.serverName);
        dic.Add("product_name", data.product_name);
        dic.Add("product_desc", data.product_desc);
        dic.Add("vipLevel", data.vipLevel);
        dic.Add("roleLevel", data.roleLevel);
        dic.Add("gangName", data.UnionName);
        dic.Add("createTime", data.CreateTime);
        dic.Add("balance", data.balance);
        dic.Add("sign", data.sign);
        dic.Add("extToken", data.extToken);

        return MiniJSON.Json.Serialize(dic);
    }


    /// <summary>
    /// These getters pass through MuCall&lt;string&gt;, so a failed call yields null rather than an
    /// empty string.
    /// </summary>
    public override string GetAndroidID()
    {
        return MuCall<string>("getAndroidID");
    }

    public override string GetPlatorID()
    {
        return MuCall<string>("getPlatformID");
    }

    public override string GetChannelID()
    {
        return MuCall<string>("getPlatformID");
    }

    /// <summary>
    /// True only when the activity returns exactly "1"; null, an empty string, "0" or any other
    /// text give false.
    /// </summary>
    public override bool UnZipState()
    {
        var res = MuCall<string>("checkAssestVersion");
        if (!string.IsNullOrEmpty(res) && res == "1")
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A failed call yields 0 through MuCall&lt;int&gt;.
    /// </summary>
    public override int ResourcesDecompressed()
    {
        return MuCall<int>("checkAssestUnZiping");
    }


    private string encodeRoleData(RoleData roleData)
    {
        var dic = new Dictionary<string, object>();
        dic.Add("roleName", roleData.roleName);
        dic.Add("district", roleData.district);
        dic.Add("server", roleData.server);
        return string.Empty;
    }

    /// <summary>
    /// Wraps both paths in one JSON object; for example, "a" and "b" become
    /// {"SourcePath":"a","TargetPath":"b"}.
    /// </summary>
    private string EncodeFilePath(string srcPath, string targetPath)
    {
        var dic = new Dictionary<string, object>();
        dic.Add("SourcePath", srcPath);
        dic.Add("TargetPath", targetPath);

        return MiniJSON.Json.Serialize(dic);
    }

    private string EncodeItemInfo(BuyItemInfo info)
    {
        var dic = new Dictionary<string, object>();
        dic.Add("coinCount", info.coinCount);
        dic.Add("bindCoinCount", info.bindCoinCount);
        dic.Add("reminCoinCount", info.reminCoinCount);
        dic.Add("reminBindCounCount", info.reminBindCounCount);

        dic.Add("buyItemCount", info.buyItemCount);
        dic.Add("itemName", info.itemName);
        dic.Add("itemDesc", info.itemDesc);

        return string.Empty;
    }

    public override void SendToken(string token)
    {
        Debug.LogError("Android没有对应方法！！ SendToken(string token)");
    }

    public override string GetPushClientid()
    {
        Debug.LogError("Android没有对应方法！！ GetPushClientid()");
        return null;
    }

    public override bool SetPushTags(string tag)
    {
        Debug.LogError("Android没有对应方法！！ SetPushTags(string tag)");
        return false;
    }

    public override void turnOffPush()
    {
        Debug.LogError("Android没有对应方法！！ turnOffPush()");
    }

    public override void turnOnPush()
    {
        Debug.LogError("Android没有对应方法！！ turnOnPush()");
    }

    public override bool GetPushTurnedOnState()
    {
        Debug.LogError("Android没有对应方法！！ GetPushTurnedOnState()");
        return false;
    }

    public override string GetDefaultPackageName()
    {
        return MuCall<string>("getDefaultPackageName");
    }

    public override string GetPackageName()
    {
        return MuCall<string>("getPackageName");
    }

    public override int GetBattery()
    {
        return MuCall<int>("getBattery");
    }

    public override string GetDeviceId()
    {
        return MuCall<string>("getDeviceId");
    }

    /// <summary>
    /// MuCall already catches exceptions from the Java call, so a failure there returns null; the
    /// empty-string branch only covers exceptions that escape MuCall. The next three getters follow
    /// the same pattern.
    /// </summary>
    public override string getSystemLanguage()
    {
        try
        {
            return MuCall<string>("getSystemLanguage");
        }
        catch
        {
            return string.Empty;
        }
    }

    public override string getSystemVersion()
    {
        try
        {
            return MuCall<string>("getSystemVersion");
        }
        catch
        {
            return string.Empty;
        }
    }

    public override string getSystemModel()
    {
        try
        {
            return MuCall<string>("getSystemModel");
        }
        catch
        {
            return string.Empty;
        }
    }

    public override string getDeviceBrand()
    {
        try
        {
            return MuCall<string>("getDeviceBrand");
        }
        catch
        {
            return string.Empty;
        }
    }


    public override void Transferred(string uid)
    {
        MuCall("Transferred", uid);
    }

    public override long systemAvaialbeMemorySize()
    {
        return MuCall<long>("systemAvaialbeMemorySize");
    }

    public override long getProcessMemoryInfo()
    {
        return MuCall<long>("getProcessMemoryInfo");
    }

    public override long getMemoryThreshold()
    {
        return MuCall<long>("getMemoryThreshold");
    }

    public override bool getIsLowMemoryState()
    {
        return MuCall<bool>("isLowMemory");
    }

    public override void GetAppConfig()
    {
        Debug.LogError("ios 实现方法，Android 未定义！");
    }

    public override void SlientLogin()
    {
        Debug.LogError("ios 实现方法，Android 未定义！");
    }

    public override string GetVersion()
    {
        Debug.LogError("ios 实现方法，Android 未定义！");
        return "";
    }


    public override string GetServerConfigData()
    {
        Debug.LogError("ios 实现方法，Android 未定义！");
        return "";
    }

    public override void VerificationPlayerInfo(string host)
    {
        Debug.LogError("ios 实现方法，Android 未定义！");
    }

    public override string GetPhoneType()
    {
        Debug.LogError("ios 实现方法，Android 未定义！");
        return "";
    }

    /// <summary>
    /// Android reports no unzip step or mapping file, so the unzip-related getters below return
    /// false, 0 or empty strings.
    /// </summary>
    public override bool NeedUnZip()
    {
        return false;
    }

    public override string UnZipFileNameFormat()
    {
        return string.Empty;
    }

    public override int UnZipFileCount()
    {
        return 0;
    }

    public override string UnZipProgressTextFormat()
    {
        return string.Empty;
    }

    public override string UnZipErrorTipText()
    {
        return string.Empty;
    }

    public override string UnZipFlag()
    {
        return string.Empty;
    }

    public override bool NeedMapping()
    {
        return false;
    }

    public override string MappingFileName()
    {
        return string.Empty;
    }

    /// <summary>
    /// Fixed asset names and Chinese progress texts used on Android, not read from the activity.
    /// </summary>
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
        MuCall("clearAppMemory");
    }

    /// <summary>
    /// Returns false both when the activity answers false and when the call fails.
    /// </summary>
    public override bool isExitFunction(string function)
    {
        return MuCall<bool>("isExitFunction", function);
    }

    /// <summary>
    /// The audio methods forward to the activity; loadAudio returns the id that unloadAudio and
    /// playAudio take, and 0 when the call fails.
    /// </summary>
    public override void initAudioCneter(int maxStreams)
    {
        MuCall("initAudioCneter", maxStreams);
    }

    public override int loadAudio(string name)
    {
        return MuCall<int>("loadAudio", name);
    }

    public override void unloadAudio(int soundId)
    {
        MuCall("unloadAudio", soundId);
    }

    public override void playAudio(int soundId, int volume)
    {
        MuCall("playAudio", soundId, volume);
    }

    public override long getMemoryLimitResidue()
    {
        return MuCall<long>("getMemoryLimitResidue");
    }

    public override void CopyTextToDevice(string text)
    {
        MuCall("copyToClipBoard", text);
    }

    /// <summary>
    /// Intentionally empty on Android; calling it has no effect.
    /// </summary>
    public override void ShowALSATROCenter()
    {
    }

    public override string GetAPPName()
    {
        return MuCall<string>("getAPKName");
    }


    public override int GetIsSpecialLoad()
    {
        return MuCall<int>("isSpecialLoadSkin");
    }

    public override bool CheckVoicePermission(bool request)
    {
        return MuCall<bool>("checkVoicePermission", request);
    }

    /// <summary>
    /// The activity returns package names joined by '#'; for example, "a#b" becomes ["a","b"]. A
    /// null or empty answer gives null, not an empty array.
    /// </summary>
    public override string[] GetInstalledApps()
    {
        var result = MuCall<string>("getAppProcessName");
        if (!string.IsNullOrEmpty(result))
        {
            return result.Split('#');
        }

        return null;
    }

    /// <summary>
    /// Returning 0 here makes GetVerifiedStatus answer FuncNotOpen without calling the activity.
    /// </summary>
    public override int OpenVerifyFunc()
    {
        return 0;
    }

    public override EVerifiedStatus GetVerifiedStatus()
    {
        if (OpenVerifyFunc() == 0)
        {
            return EVerifiedStatus.FuncNotOpen;
        }

        // A failed call yields 0, which ParseVerifyStatus maps to FuncNotOpen.
        int code = MuCall<int>("getVerifiedStatus");
        return ParseVerifyStatus(code);
    }

    /// <summary>
    /// Maps 1, 2 and 3 to UnVerified, Nonage and Adult; every other code, including 0, gives
    /// FuncNotOpen.
    /// </summary>
    private EVerifiedStatus ParseVerifyStatus(int val)
    {
        switch (val)
        {
            case 1:
                return EVerifiedStatus.UnVerified;
            case 2:
                return EVerifiedStatus.Nonage;
            case 3:
                return EVerifiedStatus.Adult;
        }

        return EVerifiedStatus.FuncNotOpen;
    }

    public override void HideView()
    {
        MuCall("HideView");
    }


    /// <summary>
    /// Caches the activity's answer in VersionConfig; a null or empty answer is not cached, so the
    /// next call asks the activity again.
    /// </summary>
    public override string GetVersionConfig()
    {
        if (!string.IsNullOrEmpty(VersionConfig))
        {
            return VersionConfig;
        }

        VersionConfig = MuCall<string>("GetVersionConfig");
        return VersionConfig;
    }

    /// <summary>
    /// SDK-development builds ask the activity and fall back to ResUrl when the answer is empty;
    /// other builds use ResourceAsset's downloadConfig.serverUrl. IsSDKDevelopApk makes its own
    /// Java call on each invocation.
    /// </summary>
    public override string GetResUpdateUrl()
    {
        if (IsSDKDevelopApk())
        {
            var data = MuCall<string>("GetResUpdateUrl");
            return string.IsNullOrEmpty(data) ? ResUrl : data;
        }

        return ResourceAsset.instance.downloadConfig.serverUrl;
    }

    /// <summary>
    /// Same choice as GetResUpdateUrl, except the SDK branch returns the activity's answer as it
    /// is, even when it is null; the local and install versions below follow this pattern.
    /// </summary>
    public override string GetServerResVersion()
    {
        if (IsSDKDevelopApk())
        {
            return MuCall<string>("GetServerResVersion");
        }

        return ResourceAsset.instance.downloadConfig.serverVersion;
    }

    public override string GetLocalResVersion()
    {
        if (IsSDKDevelopApk())
        {
            return MuCall<string>("GetLocalResVersion");
        }

        return ResourceAsset.instance.downloadConfig.localVersion;
    }

    public override string GetInstallResVersion()
    {
        if (IsSDKDevelopApk())
        {
            return MuCall<string>("GetInstallResVersion");
        }

        return ResourceAsset.instance.downloadConfig.installVersion;
    }

    /// <summary>
    /// The activity reports an int; only 1 counts as true, so a failed call (0) selects the
    /// ResourceAsset branch in the resource-version getters.
    /// </summary>
    public override bool IsSDKDevelopApk()
    {
        return MuCall<int>("IsSDKDevelopApk") == 1;
    }

    public override void ResUpdateSuccess(string version)
    {
        MuCall("ResUpdateSuccess", version);
    }

    /// <summary>
    /// Only 1 counts as true; a failed call gives false.
    /// </summary>
    public override bool IsExternalNet()
    {
        return MuCall<int>("IsExternalNet") == 1;
    }

    public override bool IsSdk()
    {
        return MuCall<bool>("IsSdk");
    }

    public override string GetPid()
    {
        return MuCall<string>("GetPid");
    }

    public override bool IsNeedRuntimeUpdate()
    {
        return MuCall<bool>("IsNeedRuntimeUpdate");
    }

    public override string GetHotUpdateConfigUrl()
    {
        return MuCall<string>("GetHotUpdateConfigUrl");
    }

    public override bool GetDebugState()
    {
        return MuCall<bool>("GetDebugState");
    }

    /// <summary>
    /// Uses the same JSON as SubmitGameData, but without its try/catch, so an encoding exception
    /// reaches the caller.
    /// </summary>
    public override void HelpService(ExtraGameData data)
    {
        var info = encodeGameData(data);
        MuCall("HelpService", info);
    }

    public override void showUserAgrement()
    {
        MuCall("showUserAgrement");
    }

    public override void GetSession()
    {
        MuCall("GetSession");
    }

    public override void DeleteAccount()
    {
        MuCall("deleteAccount");
    }

    /// <summary>
    /// Android has no value for either identifier; both getters always return null.
    /// </summary>
    public override string GetSDKGameID()
    {
        return null;
    }

    public override string GetGameIndex()
    {
        return null;
    }

    public override void ResSdkRespData(string data)
    {
        MuCall("ResSdkRespData",data);
    }

    public override void ResConfigData(string data)
    {
        MuCall("ResConfigData",data);
    }

    public override void OpenShopView()
    {
        MuCall("OpenShopView");
    }

    public override void SendImageToH5(string data)
    {
        MuCall("SendImageToH5",data);
    }

    public override void RefreshGameToken(string data)
    {
        MuCall("RefreshGameToken",data);
    }

    public override int GetIsOpen99Shop()
    {
        return MuCall<int>("GetIsOpen99Shop");
    }

    public override void ShowBackToView()
    {
        MuCall("ShowBackToView");
    }

    public override void DismissBackToView()
    {
        MuCall("DismissBackToView");
    }

    public override bool IsShowEntrance()
    {
        return MuCall<bool>("IsShowEntrance");
    }
}
