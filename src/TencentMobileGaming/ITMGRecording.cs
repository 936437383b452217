/*
 * Native callback delegates for the voice SDK's recording features, such as record preview,
 * recording and mixing, speech to text, completion of file upload, download, recording and
 * playback, accompaniment and streaming recognition, plus the recording type and permission enums.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Framework;

namespace TencentMobileGaming
{
	/// <summary>
	/// Every delegate here leads with an int code, and all use Cdecl so native code can call them
	/// through a function pointer.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVAudioRecordPreviewCallback(int code);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVAudioRecordCallback(int code, string dstFile, int duration);

	/// <summary>
	/// Compared with QAVAudioRecordCallback, this adds micFile next to dstFile.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVAudioRecordMixCallback(int code, string dstFile, string micFile, int duration);


	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVSpeechToTextCallback(int code, string fileid, string result);

    /// <summary>
    /// Upload and download completion share one shape: code, then local path, then file id.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void QAVUploadFileCompleteCallback(int code, string filepath, string fileid);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVDownloadFileCompleteCallback(int code, string filepath, string fileid);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVRecordFileCompleteCallback(int code, string filepath);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVPlayFileCompleteCallback(int code, string filepath);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVAccompanyFileCompleteHandler(int code, bool isfinished, string filepath);

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVStreamingRecognitionCallback(int code, string fileid, string filepath, string result);

	/// <summary>
	/// Same parameters as QAVStreamingRecognitionCallback, plus an isComplete flag.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	public delegate void QAVStreamingRecognitionNativeCallback(int code, string fileid, string filepath, string result, bool isComplete);


	/// AccompanyFile
	public enum ITMGRecordingType
    {
        /// Enum ITMG_AUDIO_RECORDING_SELF
        ITMG_AUDIO_RECORDING_SELF,
        /// Enum ITMG_AUDIO_RECORDING_KTV
        ITMG_AUDIO_RECORDING_KTV
    }

	/// 系统录音权限获得情况返回值
	public enum ITMG_RECORD_PERMISSION
	{
		/// 用户已授权
		ITMG_PERMISSION_GRANTED = 0,
		/// 用户拒绝授权
		ITMG_PERMISSION_Denied = 1,
		/// 用户未指定是否授权 弹窗授权
		ITMG_PERMISSION_NotDetermined = 2,
		/// 调用错误 获取失败 如当前语音SDK没有初始化
		ITMG_PERMISSION_ERROR = 3
	}
}
