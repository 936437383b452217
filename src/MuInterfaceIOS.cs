/*
 * Implements MuInterface for iOS, with nearly all platform calls returning empty strings, zero,
 * false or null, or doing nothing. It declines the packaged-unzip and mapping steps, since
 * NeedUnZip and NeedMapping are false, but still reports a decompressed count read from
 * PlayerPrefs. The resource-version getters read ResourceAsset.instance.downloadConfig, and
 * GetVersionConfig returns VersionConfig unchanged. Three private encoders flatten payment, role
 * and purchase records into MiniJSON strings, and a private parser maps integer verification codes
 * to EVerifiedStatus values.
 */
using Framework;
using MiniJSON;
using System.Collections.Generic;
using UnityEngine;


public class MuInterfaceIOS : MuInterface
{


    public override bool getIsLowMemoryState()
    {
        return false;
    }

    public override string getDeviceBrand()
    {
        return string.Empty;
    }

    public override long getMemoryThreshold()
    {
        return 0;
    }

    public override long getProcessMemoryInfo()
    {
        return 0;
    }

    public override string getSystemLanguage()
    {
        return string.Empty;
    }

    public override string getSystemModel()
    {
        return string.Empty;
    }

    public override string getSystemVersion()
    {
        return string.Empty;
    }

    public override long systemAvaialbeMemorySize()
    {
        return 0;
    }

    public override void Transferred(string uid)
    {

    }

    public override void GetAppConfig()
    {
        
    }

    public override void Login()
    {
        
    }

    public override void SlientLogin()
    {
        
    }

    public override void Login(string info)
    {
        
    }

    public override void ChangeAccount()
    {
        
    }

    public override void Logout()
    {
        
    }

    public override void SubmitGameData(ExtraGameData data)
    {
        
    }

    public override string GetVersion()
    {
        return string.Empty;
    }

    public override T GetVersion<T>()
    {
        // Returns default(T): null for reference types, and zero or false for value types.
        return default(T);
    }

    public override void Py(PyParams data)
    {
        
    }

    public override void EnterGame(string roleName, int server)
    {
        
    }
    
    public override void OnUpdate(string url, string version)
    {
        
    }

    public override string GetPhoneType()
    {
        return string.Empty;
    }

    public override bool NeedUnZip()
    {
        // Returns false, and the unzip name, count and text getters below return empty strings or
        // 0 on this platform.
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

    public override string CunZipBgNameImage()
    {
        return string.Empty;
    }

    public override string CheckProgressText()
    {
        return string.Empty;
    }

    public override string DownloadProgressText()
    {
        return string.Empty;
    }

    public override string BundlesFileName()
    {
        return string.Empty;
    }

    public override string VersionFileName()
    {
        return string.Empty;
    }

    public override string GetAndroidID()
    {
        return string.Empty;
    }

    public override string GetPlatorID()
    {
        return "";
    }

    public override string GetChannelID()
    {
        return string.Empty;
    }

    public override void CopyFile(string sourcePath, string targetPath)
    {
        
    }

    public override void CreateRole(string roleName,int server)
    {
        
    }

    public override string GetServerConfigData()
    {
        return string.Empty;
    }

    public override T GetServerConfigData<T>()
    {
        return default(T);
    }
    
    public override string GetServerVersionURL()
    {
        // Returns an empty string, where MuInterfaceDefault and MuInterfaceWin return null.
        return "";
    }

    public override void VerificationPlayerInfo(string host)
    {
        
    }

    public override bool UnZipState()
    {
        return false;
    }

    public override void RestartApplication()
    {
        
    }
    
    public override void LogoutAccount()
    {
        
    }

    public override void DeleteAccount()
    {
        
    }

    public override int ResourcesDecompressed()
    {
        // Reads the int stored under the PlayerPrefs key CurZip and falls back to 0 when the key
        // was never saved: a fresh install reports 0, while a stored 7 comes back as 7. Nothing in
        // this class writes the key.
        return PlayerPrefs.GetInt("CurZip", 0);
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
        // Returns false, and GetPushTurnedOnState also returns false; this is the reverse of
        // MuInterfaceDefault and MuInterfaceWin, which both report true.
        return false;
    }

    public override void turnOffPush()
    {
    }

    public override void turnOnPush()
    {
    }

    public override bool GetPushTurnedOnState()
    {
        return false;
    }

    public override string GetDefaultPackageName()
    {
        return string.Empty;
    }
    
    public override string GetPackageName()
    {
        return "";
    }

    public override int GetBattery()
    {
        // Reports a battery level of 0, unlike the 100 returned by the other two implementations.
        return 0;
    }

    public override string GetDeviceId()
    {
        return string.Empty;
    }

    /// <summary>
    /// Copies each PyParams field into a string-keyed dictionary and serializes it with MiniJSON's
    /// Json.Serialize. Keys mostly match field names, but UnionName is written as gangName and
    /// CreateTime as createTime. Renaming a field therefore leaves the JSON unchanged, while
    /// changing a key changes it. Every key must be distinct, because Dictionary.Add throws
    /// ArgumentException on a repeated key.
    /// </summary>
    private string encodePyParams(PyParams data) 
    {
        Dictionary<string, object> str = new Dictionary<string, object>();
        str.Add("app_User_Id", data.app_User_Id);
        str.Add("game_Role_Id", data.game_Role_Id);
        str.Add("app_user_Name", data.app_user_Name);
        str.Add("notify_Uri", data.notify_Uri);
        str.Add("amount", data.amount);
        str.Add("app_Ext1", data.app_Ext1);
        str.Add("app_Ext2", data.app_Ext2);
        str.Add("app_name", data.app_name);
        str.Add("app_order_Id", data.app_order_Id);
        str.Add("product_Id", data.product_Id);
        str.Add("sid", data.sid);
        str.Add("serverName", data.serverName);
        str.Add("product_name", data.product_name);
        str.Add("product_desc", data.product_desc);
        str.Add("vipLevel", data.vipLevel);
        str.Add("roleLevel", data.roleLevel);
        str.Add("gangName", data.UnionName);
        str.Add("createTime", data.CreateTime);
        str.Add("balance", data.balance);
        str.Add("sign", data.sign);
        str.Add("extToken", data.extToken);
        return Json.Serialize(str);
    }

    /// <summary>
    /// Flattens ExtraGameData the same way, writing updateLevelTime under the key updateRoleTime.
    /// friendList is added as whatever object the field holds, and Json.Serialize decides how to
    /// render it; a list, for example, becomes a JSON array.
    /// </summary>
    private string encodeGameData(ExtraGameData data)
    {
        Dictionary<string, object> str = new Dictionary<string, object>();
        str.Add("dataType", data.dataType);
        str.Add("userID", data.userID);
        str.Add("roleID", data.roleID);
        str.Add("roleName", data.roleName);
        str.Add("roleLevel", data.roleLevel);
        str.Add("serverID", data.serverID);
        str.Add("serverName", data.serverName);
        str.Add("monyNum", data.monyNum);
        str.Add("vipLevel", data.vipLevel);
        str.Add("vipExp", data.vipExp);
        str.Add("createRoleTime", data.createRoleTime);
        str.Add("updateRoleTime", data.updateLevelTime);
        str.Add("gangLevel", data.gangLevel);
        str.Add("gangID", data.gangID);
        str.Add("gangName", data.gangName);
        str.Add("gangLeaderName", data.gangLeaderName);
        str.Add("rolePower", data.rolePower);
        str.Add("professionID", data.professionID);
        str.Add("profession", data.profession);
        str.Add("professionRoleName", data.professionRoleName);
        str.Add("gender", data.gender);
        str.Add("friendList", data.friendList);
        str.Add("loginTime", data.loginTime);
        return Json.Serialize(str);
    }

    /// <summary>
    /// 转换为json格式数据
    /// </summary>
    /// <returns></returns>
    private string EncodeItemInfo(BuyItemInfo info)
    {
        // Builds the purchase payload under keys spelled exactly like the BuyItemInfo fields,
        // including reminCoinCount and reminBindCounCount, so a receiver must look them up with
        // those spellings.
        Dictionary<string, object> buyData = new Dictionary<string, object>();
        buyData.Add("roleName", info.roleName);
        buyData.Add("roleID", info.roleID);
        buyData.Add("serverID", info.serverID);
        buyData.Add("coinCount", info.coinCount);
        buyData.Add("bindCoinCount", info.bindCoinCount);
        buyData.Add("reminCoinCount", info.reminCoinCount);
        buyData.Add("reminBindCounCount", info.reminBindCounCount);
        buyData.Add("buyItemCount", info.buyItemCount);
        buyData.Add("itemName", info.itemName);
        buyData.Add("itemDesc", info.itemDesc);
        return Json.Serialize(buyData);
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

    /// <summary>
    /// Leaves the clipboard untouched, unlike the Default and Win versions, which set
    /// GUIUtility.systemCopyBuffer.
    /// </summary>
    public override void CopyTextToDevice(string text)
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

    public override void ShowALSATROCenter()
    {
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
        // Calls OpenVerifyFunc but discards its return value, so the result is FuncNotOpen
        // whatever that call returns.
        OpenVerifyFunc();
        return EVerifiedStatus.FuncNotOpen;
    }

    private EVerifiedStatus ParseVerifyStatus(int val)
    {
        // Any value outside 1 to 3 falls through to FuncNotOpen, including 0, negatives and
        // anything above 3. For example, ParseVerifyStatus(0), where 0 is what OpenVerifyFunc
        // returns here, gives FuncNotOpen.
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
        // Only logs a Unity warning; no view is changed on this platform.
        Debug.LogWarning("该功能在android手机端实现");
    }

    public override string GetVersionConfig()
    {
        // Returns VersionConfig unchanged, whereas MuInterfaceDefault returns a fixed JSON
        // literal.
        return VersionConfig;
    }

    public override string GetResUpdateUrl()
    {
        // These four getters dereference ResourceAsset.instance.downloadConfig on every call. They
        // throw NullReferenceException if the singleton or its config is not yet set, and
        // otherwise always reflect the config's current values.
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
        // Reports a non-development build; only MuInterfaceWin returns true here.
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
        // Returns false, as do the matching methods in the other two implementations.
        return false;
    }
}
