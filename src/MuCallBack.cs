/*
 * Receives string messages from the native layer on a GameObject named "(Android_Callback)" and
 * relays them into the game. Login data goes to MuInterface delegates, and most other events are
 * dispatched as Lua events through LuaManager. InitCallback finds or creates that object and
 * caches its component as the shared instance. Handlers with a payload use DispatchWithArg, which
 * hands the payload to a Lua function as an argument.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using XLua;
using Framework;
using MiniJSON;
using System;
using System.Globalization;

public class MUCallback : MonoBehaviour
{
    private static object _lock = new object();
    private static MUCallback instance;
    public static MUCallback Instance
    {
        get
        {
            return instance;
        }
    }
    private void Start()
    {
        // Also runs from Start, so a component on a differently named object still leads to a
        // "(Android_Callback)" object being created when none is cached.
        InitCallback();
    }
    public static MUCallback InitCallback()
    {
        // Locked so that concurrent first calls cannot both create the object.
        lock (_lock)
        {
            if (instance == null)
            {
                GameObject go = UnityEngine.GameObject.Find("(Android_Callback)");
                if (go == null)
                {
                    go = new GameObject("(Android_Callback)");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    instance = go.AddComponent<MUCallback>();
                }
                else
                {
                    // Reuses an existing object without calling DontDestroyOnLoad on it, and
                    // instance stays null if that object lacks this component.
                    instance = go.GetComponent<MUCallback>();
                }
            }
        }
        return instance;
    }
    void Update()
    {

    }
    public void OnAndroidInitSuc()
    {
        
    }

    public void OnAndroidLoginSuc(string info)
    {
        LoginInfo loginInfo = this.GetLoginInfo(info);
        // JSON that fails to parse yields null, and the login is dropped without notice.
        if (loginInfo == null)
        {
            return;
        }
        if (MuInterface.Instance.OnAndroidLoginSuc != null)
            MuInterface.Instance.OnAndroidLoginSuc(loginInfo);
    }
    public void OnAndroidCheckVerify(string info)
    {
        object deserialized = Json.Deserialize(info);
        if (deserialized == null)
        {
            return;
        }
        Dictionary<string, object> userinfo = deserialized as Dictionary<string, object>;
        if (userinfo.ContainsKey("verifyStatus"))
        {
            string verifyStatus = userinfo["verifyStatus"].ToString();
        }

        return;
    }
    private LoginInfo GetLoginInfo(string info)
    {
        object deserialized = Json.Deserialize(info);
        if (deserialized == null)
        {
            return null;
        }
        // Expects a top-level JSON object. Each known key is copied as text when present, and
        // absent keys leave that field at its default.
        Dictionary<string, object> userinfo = deserialized as Dictionary<string, object>;
        LoginInfo loginInfo = new LoginInfo();
        if (userinfo.ContainsKey("userid"))
            loginInfo.userid = userinfo["userid"]?.ToString();
        if (userinfo.ContainsKey("name"))
            loginInfo.name = userinfo["name"]?.ToString();
        if (userinfo.ContainsKey("token"))
            loginInfo.token = userinfo["token"]?.ToString();
        if (userinfo.ContainsKey("type"))
            loginInfo.loginType = userinfo["type"]?.ToString();
        if (userinfo.ContainsKey("time"))
            loginInfo.time = userinfo["time"]?.ToString();
        if (userinfo.ContainsKey("ext"))
            loginInfo.ext = userinfo["ext"]?.ToString();

        if (userinfo.ContainsKey("pid"))
            loginInfo.pid = userinfo["pid"]?.ToString();
        if (userinfo.ContainsKey("gid"))
            loginInfo.gid = userinfo["gid"]?.ToString();
        if (userinfo.ContainsKey("opName"))
            loginInfo.opName = userinfo["opName"]?.ToString();
        if (userinfo.ContainsKey("channel"))
            loginInfo.channel = userinfo["channel"]?.ToString();
        return loginInfo;
    }
    public void OnAndroidLogoutAccount()
    {
        LuaManager.lua.DoString("MuCallBackUtility.Leave()");
        
    }
    public void OpenGameQuitWnd()
    {
        LuaManager.lua.DoString("EventManager.Dispatch(Event.CallBack_OpenGameQuit)");
    }
    public static void ReqPy(string msg)
    {
        DispatchWithArg("return function(v) EventManager.Dispatch(Event.CallBack_ReqPy, v) end", msg);
    }

    private static void DispatchWithArg(string dispatchChunk, string arg)
    {
        // The chunk evaluates to a Lua function, taken from the first return value. Passing the
        // payload as its argument keeps the payload from being parsed as Lua code.
        object[] results = LuaManager.lua.DoString(dispatchChunk);
        LuaFunction fn = (results != null && results.Length > 0) ? results[0] as LuaFunction : null;
        if (fn == null)
            return;
        try
        {
            fn.Call(ToLuaValue(arg));
        }
        finally
        {
            // Releases the Lua reference even when the call throws.
            fn.Dispose();
        }
    }

    /// <summary>
    /// Numeric text, including "1e3" and "NaN", becomes a double, and exact lowercase
    /// "true"/"false" become booleans. Anything else passes as the original untrimmed string, so "
    /// 42 " gives 42.0 while "True" stays a string.
    /// </summary>
    private static object ToLuaValue(string arg)
    {
        if (arg == null)
            return null;
        string trimmed = arg.Trim();
        double number;
        if (double.TryParse(trimmed, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            return number;
        if (trimmed == "true")
            return true;
        if (trimmed == "false")
            return false;
        return arg;
    }
    public void ACTION_BATTERY_CHANGED(string data)
    {
        // A bad payload, such as a non-numeric intLevel, throws inside and is swallowed, so
        // nothing is dispatched.
        try
        {
            object deserialized = Json.Deserialize(data);
            if (deserialized != null)
            {
                Dictionary<string, object> userinfo = deserialized as Dictionary<string, object>;
                if (userinfo == null)
                    return;
                int intLevel = 0;//0~100
                if (userinfo.ContainsKey("intLevel"))
                    intLevel = int.Parse(userinfo["intLevel"].ToString());
                // A missing intLevel dispatches 0. The value is an int, so concatenating it into
                // the Lua source yields a plain number literal.
                LuaManager.lua.DoString( "EventManager.Dispatch(Event.Main_UpdateBattery" + "," + intLevel + ")");
            }
        }
        catch
        {

        }
    }
    public void OnScreenOrientation(string orientationStr)
    {
        // The Lua side first checks that the global Main exists, so orientation events that arrive
        // earlier are dropped.
        DispatchWithArg("return function(v) if Main then EventManager.Dispatch(Event.CallBack_ScreenOrientation, v) end end", orientationStr);
        
    }
    public void OnClearAppMemorySuc()
    {
        LuaManager.lua.DoString("EventManager.Dispatch(Event.CallBack_ClearAppMemorySuc)");
    }
    public void GetChannelId(string channelId)
    {
    }
    public void OnVoicePermesionSuc(string granted)
    {
        DispatchWithArg("return function(v) EventManager.Dispatch(Event.CallBack_OnVoicePermesionSuc, v) end", granted);
    }
    public void SendSession(string session)
    {
        // Stored before dispatching, so handlers of CallBack_SendSession can already read the new
        // session from Main.instance.
        Main.instance.SdkSession = session;
        LuaManager.lua.DoString("EventManager.Dispatch(Event.CallBack_SendSession)");
    }
    public void OnPayCall(string msg) {
        // Also guarded by Main, so a pay result that arrives before Main exists is dropped.
        DispatchWithArg("return function(v) if Main then EventManager.Dispatch(Event.Call_OnPayCall, v) end end", msg);
    }

    public void StartScreenShots(string json) {
        DispatchWithArg("return function(v) EventManager.Dispatch(Event.StartScreenShots, v) end", json);
    }
}
