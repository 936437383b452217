/*
 * Static device flags with default values, an empty Init, and a wrapper returning
 * Application.platform.
 */
using UnityEngine;

public class MobileInfo
{
    public static bool IsEmulator = false;
    public static string CpuName = null;
    public static int AndriodNotchHeight = 0;
    public static void Init()
    {
    }

    public static RuntimePlatform GetPlatform()
    {
        return Application.platform;
    }
}
