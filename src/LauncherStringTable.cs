/*
 * Static lookup for launcher strings loaded from Lua. The static constructor requires the
 * Localization script and calls Load. Load asks Lua to build the LauncherStringTable global,
 * copies it into the dictionary, then asks Lua to unload it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Framework;

public static class LauncherStringTable
{
    private static Dictionary<string, string> m_Key2String = new Dictionary<string, string>();

    static LauncherStringTable()
    {
        LuaManager.Require("Localization/Localization", false);
        Load();
    }

    public static void Load()
    {
        LuaManager.GetGlobal<Action>("Localization.LoadLauncherStringTable").Invoke();
        LuaManager.GetGlobal<Dictionary<string, string>>("LauncherStringTable", out m_Key2String);
        LuaManager.GetGlobal<Action>("Localization.UnloadLauncherStringTable").Invoke();
    }

    public static string GetString(string key)
    {
        if (m_Key2String.TryGetValue(key, out string text))
        {
            return text;
        }
        // A missing key returns the key itself. FormatString does the same, without formatting.
        return key;
    }

    public static string FormatString(string key, params object[] args)
    {
        if (m_Key2String.TryGetValue(key, out string text))
        {
            return string.Format(text, args);
        }
        return key;
    }
}
