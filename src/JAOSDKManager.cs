/*
 * Client for a channel platform's "microend" HTTP API: it signs each request, posts it as a form
 * and hands the raw JSON reply to a callback. Every public call builds a fresh dictionary of
 * common fields, adds its own fields and starts the SendRequest coroutine, which adds an MD5 sign
 * and posts. Login, MobileLogin and AutoLogin wrap their callbacks to store uid, token and account
 * on success. The Current* helpers and GetCurrentUserInfo read that stored session, and
 * ClearUserInfo empties it. InitSDK should run first so that adver_str carries the installer tag
 * instead of being empty.
 */
using UnityEngine;
using UnityEngine.Networking;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

public class JAOSDKManager : MonoBehaviour
{
    // 单例模式
    private static JAOSDKManager _instance;
    /// <summary>
    /// Creates the manager on first access. _instance is set nowhere else, so a copy placed in a
    /// scene is never returned here. The InstallerInfoManager added alongside runs its Awake during
    /// AddComponent, so its tag is ready before InitSDK reads it.
    /// </summary>
    public static JAOSDKManager Instance 
    {
        get 
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("JAOSDKManager");
                _instance = go.AddComponent<JAOSDKManager>();
                // 添加渠道信息管理器组件
                go.AddComponent<InstallerInfoManager>();
                DontDestroyOnLoad(go);
            }
            return _instance;
        }
    }

    // SDK配置参数
    private string _signKey = "YOUR_SIGN_KEY";
    /// <summary>
    /// Ends with a slash; each endpoint appends a relative path such as "microend/login".
    /// </summary>
    private string _baseUrl = "https://sdk.channel-platform.example/";
    private string _gameId = "YOUR_GAME_ID";
    private string _projectGameId = "YOUR_PROJECT_GAME_ID";
    private string _adverStr = "";
    /// <summary>
    /// Sent as the ip field until InitSDK receives a non-empty address.
    /// </summary>
    private string _playerIp = "127.0.0.1";

    // 用户会话信息
    private string _currentToken = "";
    /// <summary>
    /// These session fields are filled only by a successful Login, MobileLogin or AutoLogin. Empty
    /// uid or token means "not logged in" to the Current* helpers.
    /// </summary>
    private string _currentUid = "";
    private string _currentAccount = "";

    // 初始化SDK
    public void InitSDK(string playerIp = "")
    {
        // Needs InstallerInfoManager.Instance to exist, which the Instance getter arranges. An
        // empty playerIp keeps the previous address.
        string channel_version = InstallerInfoManager.Instance.InstallerLastPart;
        Debug.Log($"安装包标识: {channel_version}");
        _adverStr = channel_version;
        
        if (!string.IsNullOrEmpty(playerIp))
        {
            _playerIp = playerIp;
        }
        Debug.Log($"JAOSDK 初始化完成: GameID={_gameId}, ProjectID={_projectGameId}");
    }

    // 激活微端
    public void Activate(SDKCallback callback)
    {
        string url = _baseUrl + "microend/active";
        // Each call gets a new dictionary because SendRequest adds "sign" to it. Dictionary.Add
        // throws on a repeated key, so extra fields must not reuse common names such as time or
        // ip.
        var parameters = BuildCommonParameters();
        StartCoroutine(SendRequest(url, parameters, callback));
    }

    // 注册账号
    public void Register(string account, string password, string idName, string idCard, SDKCallback callback)
    {
        string url = _baseUrl + "microend/register";
        var parameters = BuildCommonParameters();
        
        parameters.Add("account", account);
        parameters.Add("password", password);
        parameters.Add("id_name", idName);
        parameters.Add("id_card", idCard);
        
        StartCoroutine(SendRequest(url, parameters, callback));
    }

    // 账号登录
    public void Login(string account, string password, SDKCallback callback)
    {
        string url = _baseUrl + "microend/login";
        var parameters = BuildCommonParameters();
        
        parameters.Add("account", account);
        parameters.Add("password", password);
        
        // The wrapper saves the session only when the reply passes IsSuccessResponse and then
        // parses with errno 0. It forwards the raw reply either way, failures included.
        StartCoroutine(SendRequest(url, parameters, (response) => {
            if (IsSuccessResponse(response))
            {
                // 解析响应并保存会话信息
                var loginData = JsonUtility.FromJson<LoginResponse>(response);
                if (loginData.errno == 0)
                {
                    _currentToken = loginData.result.token;
                    _currentUid = loginData.result.uid.ToString();
                    _currentAccount = account;
                }
            }
            callback?.Invoke(response);
        }));
    }

    // 发送手机验证码
    public void SendMobileCode(string mobile, SDKCallback callback)
    {
        string url = _baseUrl + "microend/sendMobileCode";
        var parameters = BuildCommonParameters();
        
        parameters.Add("mobile", mobile);
        
        StartCoroutine(SendRequest(url, parameters, callback));
    }

    // 手机号登录
    public void MobileLogin(string mobile, string code, SDKCallback callback)
    {
        string url = _baseUrl + "microend/mobileLogin";
        var parameters = BuildCommonParameters();
        
        parameters.Add("mobile", mobile);
        parameters.Add("code", code);
        
        StartCoroutine(SendRequest(url, parameters, (response) => {
            if (IsSuccessResponse(response))
            {
                var loginData = JsonUtility.FromJson<MobileLoginResponse>(response);
                if (loginData.errno == 0)
                {
                    _currentToken = loginData.result.token;
                    _currentUid = loginData.result.uid.ToString();
                    // For phone login, the stored account is the mobile number itself.
                    _currentAccount = mobile;
                }
            }
            callback?.Invoke(response);
        }));
    }

    // Token 验证
    public void AuthToken(string uid, string token, SDKCallback callback)
    {
        string url = _baseUrl + "microend/authToken";
        var parameters = BuildCommonParameters();
        
        parameters.Add("uid", uid);
        parameters.Add("token", token);
        
        StartCoroutine(SendRequest(url, parameters, callback));
    }

    // 静默登录
    public void AutoLogin(string uid, string token, SDKCallback callback)
    {
        string url = _baseUrl + "microend/autoLogin";
        var parameters = BuildCommonParameters();
        
        parameters.Add("uid", uid);
        parameters.Add("token", token);
        
        StartCoroutine(SendRequest(url, parameters, (response) => {
            if (IsSuccessResponse(response))
            {
                var loginData = JsonUtility.FromJson<AutoLoginResponse>(response);
                if (loginData.errno == 0)
                {
                    _currentToken = loginData.result.token;
                    _currentUid = loginData.result.uid.ToString();
                    // Here the account name comes from the server reply, because the caller
                    // supplies only uid and token.
                    _currentAccount = loginData.result.account;
                }
            }
            callback?.Invoke(response);
        }));
    }

    // 绑定身份证
    public void BindIdCard(string uid, string token, string idCard, string idName, SDKCallback callback)
    {
        string url = _baseUrl + "microend/bindIdCard";
        var parameters = BuildCommonParameters();
        
        parameters.Add("uid", uid);
        parameters.Add("token", token);
        parameters.Add("id_card", idCard);
        parameters.Add("id_name", idName);
        
        StartCoroutine(SendRequest(url, parameters, callback));
    }

    // 上报游戏数据
    public void ReportGameData(string uid, string token, string sid, string sname, 
        string rname, string rid, int level, string dataType, SDKCallback callback)
    {
        string url = _baseUrl + "microend/playData";
        var parameters = BuildCommonParameters();
        
        parameters.Add("uid", uid);
        parameters.Add("token", token);
        parameters.Add("sid", sid);
        parameters.Add("sname", sname);
        parameters.Add("rname", rname);
        parameters.Add("rid", rid);
        parameters.Add("level", level.ToString());
        parameters.Add("data_type", dataType);
        
        StartCoroutine(SendRequest(url, parameters, callback));
    }

    // 订单创建
    public void Pay(string uid, string token, string sid, string rid, string sname, 
        string rname, string productId, string productName, string originMoney, 
        string money, string coins, string gameOrderId, string attach, 
        string gameCallbackUrl, string from, SDKCallback callback)
    {
        // Amounts are strings that are signed and posted exactly as given, so "6" and "6.00"
        // produce different signatures.
        string url = _baseUrl + "microend/pay";
        var parameters = BuildCommonParameters();
        
        parameters.Add("uid", uid);
        parameters.Add("token", token);
        parameters.Add("sid", sid);
        parameters.Add("rid", rid);
        parameters.Add("sname", sname);
        parameters.Add("rname", rname);
        parameters.Add("product_id", productId);
        parameters.Add("product_name", productName);
        parameters.Add("origin_money", originMoney);
        parameters.Add("money", money);
        parameters.Add("coins", coins);
        parameters.Add("game_order_id", gameOrderId);
        parameters.Add("attach", attach);
        parameters.Add("game_callback_url", gameCallbackUrl);
        parameters.Add("from", from);
        
        StartCoroutine(SendRequest(url, parameters, callback));
    }

    // 快速验证当前token（使用保存的token）
    public void AuthCurrentToken(SDKCallback callback)
    {
        if (string.IsNullOrEmpty(_currentUid) || string.IsNullOrEmpty(_currentToken))
        {
            // Answers at once, without a request, using the same JSON shape as a failed reply so
            // callers can handle both alike.
            callback?.Invoke("{\"errno\":-1,\"msg\":\"未登录\",\"result\":{}}");
            return;
        }
        
        AuthToken(_currentUid, _currentToken, callback);
    }

    // 快速刷新当前token（使用保存的用户信息）
    public void RefreshCurrentToken(SDKCallback callback)
    {
        if (string.IsNullOrEmpty(_currentUid) || string.IsNullOrEmpty(_currentToken))
        {
            callback?.Invoke("{\"errno\":-1,\"msg\":\"未登录\",\"result\":{}}");
            return;
        }
        
        // Goes through AutoLogin, whose wrapper replaces the stored token on success.
        AutoLogin(_currentUid, _currentToken, callback);
    }

    // 构建通用参数
    private Dictionary<string, string> BuildCommonParameters()
    {
        var parameters = new Dictionary<string, string>();
        parameters.Add("gameid", _gameId);
        parameters.Add("project_gameid", _projectGameId);
        // Unix seconds, and part of the signed string, so the same call made a second later signs
        // differently.
        parameters.Add("time", GetTimestamp().ToString());
        parameters.Add("ip", _playerIp);
        parameters.Add("adver_str", _adverStr);
        
        return parameters;
    }

    // 生成签名
    private string GenerateSign(Dictionary<string, string> parameters)
    {
        // 按键名排序
        var keys = new List<string>(parameters.Keys);
        // List.Sort with no comparer uses the culture-aware default string comparison, not ordinal
        // order.
        keys.Sort();
        
        // 构建签名字符串
        StringBuilder signString = new StringBuilder();
        
        foreach (string key in keys)
        {
            string value = parameters[key];
            string encodedValue = Uri.EscapeDataString(value);
            
            // Forces lowercase percent-escape hex to upper case, so %e4 becomes %E4; escapes that
            // are already upper case are untouched.
            encodedValue = Regex.Replace(encodedValue, "%[0-9a-f]{2}", match => match.Value.ToUpper());
            // Spaces become "+" instead of "%20", so "a b" signs as a+b.
            encodedValue = encodedValue.Replace("%20", "+");
            signString.Append(key + "=" + encodedValue + "&");
        }
        
        // 移除最后一个&符号
        if (signString.Length > 0)
        {
            // Drops the trailing "&": fields a=1 and b=2 give "a=1&b=2". The sign key is then
            // appended directly with no separator.
            signString.Length--;
        }
        
        // 添加签名密钥
        string finalString = signString.ToString() + _signKey;

        // MD5加密
        using (MD5 md5 = MD5.Create())
        {
            byte[] hashBytes = md5.ComputeHash(Encoding.UTF8.GetBytes(finalString));
            
            // 确保与Node.js一样输出小写十六进制
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                // Two lowercase hex digits per byte turn the 16-byte MD5 into a 32-character
                // string.
                sb.Append(hashBytes[i].ToString("x2")); // 小写十六进制
            }
            
            return sb.ToString();
        }
    }
    
    // 发送HTTP请求
    private IEnumerator SendRequest(string url, Dictionary<string, string> parameters, SDKCallback callback)
    {
        // 生成签名
        string sign = GenerateSign(parameters);
        // Added after hashing, so the sign is not part of its own input. This also changes the
        // dictionary the caller passed in.
        parameters.Add("sign", sign);
        
        // 构建表单数据
        WWWForm form = new WWWForm();
        foreach (var param in parameters)
        {
            // Raw values go into the form; the escaping above is used only to build the signed
            // string.
            form.AddField(param.Key, param.Value);
        }
        
        using (UnityWebRequest request = UnityWebRequest.Post(url, form))
        {
            yield return request.SendWebRequest();
            
            // HTTP error statuses are treated like network failures: the server body is dropped
            // and a synthetic errno -1 reply is passed on.
            if (request.isNetworkError || request.isHttpError)
            {
                string errorResponse = "{\"errno\":-1,\"msg\":\"网络错误: " + request.error + "\",\"result\":{}}";
                Debug.LogError("SDK Request Failed: " + request.error);
                callback?.Invoke(errorResponse);
            }
            else
            {
                string response = request.downloadHandler.text;
                Debug.Log("SDK Response: " + response);
                // Any successful HTTP reply is forwarded unchanged, whatever its errno.
                callback?.Invoke(response);
            }
        }
    }

    // 获取时间戳
    private long GetTimestamp()
    {
        // Convert.ToInt64 rounds the double to the nearest value, ties to even, instead of
        // truncating, so 100.6 elapsed seconds gives 101.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
    }

    // 检查响应是否成功
    private bool IsSuccessResponse(string response)
    {
        try
        {
            // Malformed JSON throws and counts as failure. JSON with no errno field leaves it at 0
            // and counts as success.
            var baseResponse = JsonUtility.FromJson<BaseResponse>(response);
            return baseResponse.errno == 0;
        }
        catch
        {
            return false;
        }
    }

    // 响应数据结构
    [Serializable]
    private class BaseResponse
    {
        /// <summary>
        /// JsonUtility maps public fields to JSON keys by exact name, and keys in a reply without a
        /// matching field are ignored.
        /// </summary>
        public int errno;
        public string msg;
    }

    [Serializable]
    private class LoginResponse
    {
        public int errno;
        public string msg;
        public LoginResult result;
    }

    [Serializable]
    private class LoginResult
    {
        public string uid;
        public string token;
        public long over_time;
        public int is_bind;
        public string username;
    }

    [Serializable]
    private class MobileLoginResponse
    {
        public int errno;
        public string msg;
        public MobileLoginResult result;
    }

    [Serializable]
    private class MobileLoginResult
    {
        public string uid;
        public string token;
        public long over_time;
        public int is_bind;
        public string username;
        public int isreg;
    }

    [Serializable]
    private class AutoLoginResponse
    {
        public int errno;
        public string msg;
        public AutoLoginResult result;
    }

    [Serializable]
    private class AutoLoginResult
    {
        public string uid;
        public string token;
        public long over_time;
        public string account;
        public int is_bind;
        public int isreg;
    }

    // 获取当前用户信息（用于Lua获取）
    public string GetCurrentUserInfo()
    {
        // Builds the JSON by concatenation, for example {"uid":"42","account":"a","token":"t"},
        // with empty strings when logged out. Values are inserted without escaping.
        return "{\"uid\":\"" + _currentUid + "\",\"account\":\"" + _currentAccount + "\",\"token\":\"" + _currentToken + "\"}";
    }

    // 清除用户信息（退出登录时调用）
    public void ClearUserInfo()
    {
        // After this, AuthCurrentToken and RefreshCurrentToken report "not logged in" without
        // sending anything.
        _currentUid = "";
        _currentToken = "";
        _currentAccount = "";
    }
}
