/*
 * Enums and native callback delegates for the voice SDK's room context, covering range audio
 * modes, room quality types, custom data events and server audio routing. Each delegate uses the
 * Cdecl calling convention so native code can invoke it as a C function pointer.
 */
using System.Runtime.InteropServices;

namespace TencentMobileGaming
{
	public enum ITMGRangeAudioMode
	{
		ITMG_RANGE_AUDIO_MODE_WORLD = 0,
		ITMG_RANGE_AUDIO_MODE_TEAM = 1,
	}

	public enum ITMGRoomType
	{
		/// <summary>
		/// Room types start at 1, so 0 names no room type.
		/// </summary>
		ITMG_ROOM_TYPE_FLUENCY = 1,
		ITMG_ROOM_TYPE_STANDARD = 2,
		ITMG_ROOM_TYPE_HIGHQUALITY = 3,
	}

	public enum ITMG_CUSTOMDATA_SUB_EVENT
	{
		ITMG_CUSTOMDATA_AV_SUB_EVENT_UPDATE = 0,
	}

	public enum ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE
	{
		/// <summary>
		/// Receive and send routing share the same layout: 0 is a query error, then none, all, a
		/// blacklist or a whitelist.
		/// </summary>
		AUDIO_ROUTE_RECV_INQUIRE_ERROR = 0,
		AUDIO_ROUTE_NOT_RECV_FROM_ANYONE = 1,
		AUDIO_ROUTE_RECV_FROM_ALL = 2,
		AUDIO_ROUTE_RECV_BLACK_LIST = 3,
		AUDIO_ROUTE_RECV_WHITE_LIST = 4,
	}

	public enum ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE
	{
		AUDIO_ROUTE_SEND_INQUIRE_ERROR = 0,
		AUDIO_ROUTE_NOT_SEND_TO_ANYONE = 1,
		AUDIO_ROUTE_SEND_TO_ALL = 2,
		AUDIO_ROUTE_SEND_BLACK_LIST = 3,
		AUDIO_ROUTE_SEND_WHITE_LIST = 4,
	}

	/// <summary>
	/// Delegates handed to native code must stay referenced from managed code while registered, or
	/// the garbage collector may free them.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVAudioCallback(bool enabled, int result, string error_info);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVAudioIOSMuteSwitchResultCallback(bool muteSwitchIsOn);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVAudioReadyCallback();

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVAudioRouteChangeCallback(int code);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVCallback(int result, string error_info);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVCommonEventCallback(int type, int param0, int param1);

	/// <summary>
	/// openIdList is marshalled as a native array whose length is taken from parameter index 1,
	/// which is count.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVEndpointsUpdateInfo(int eventID, int count, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] string[] openIdList);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVEnterRoomComplete(int result, string error_info);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVExitRoomComplete();

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVOnDeviceStateChangedEvent(int deviceType, string deviceId, bool openOrClose);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVOnEventCallBack(int type, int subType, string data);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVOnRoomTypeChangedEvent(int roomtype);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVRoomChangeQualityCallback(int nQualityEVA, float fLostRate, int nDealy);

	/// <summary>
	/// Takes the same result and error string pair as QAVCallback and QAVEnterRoomComplete.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVRoomDisconnect(int result, string error_info);
}
