/*
 * Binds C# methods to native functions linked into the app itself ("__Internal"), each forwarding
 * to the entry point of the same name. The calls resolve only where those native symbols are
 * linked in.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using UnityEngine.UI;

public class IOSSDKUtil
{
	[DllImport ("__Internal", EntryPoint = "OpenShopView")]
	public static extern void OpenShopView ();

	[DllImport ("__Internal", EntryPoint = "SendImageToH5")]
	public static extern void SendImageToH5 (string data);

	[DllImport ("__Internal", EntryPoint = "RefreshGameToken")]
	public static extern void RefreshGameToken (string data);

	/// <summary>
	/// Returns a raw int rather than a bool, so callers interpret the native value themselves.
	/// </summary>
	[DllImport ("__Internal", EntryPoint = "GetIsOpen99Shop")]
	public static extern int GetIsOpen99Shop ();

	[DllImport ("__Internal", EntryPoint = "ShowBackToView")]
	public static extern void ShowBackToView ();
	
	[DllImport ("__Internal", EntryPoint = "DismissBackToView")]
	public static extern void DismissBackToView ();

	[DllImport ("__Internal", EntryPoint = "IsShowEntrance")]
	public static extern bool IsShowEntrance ();
}
