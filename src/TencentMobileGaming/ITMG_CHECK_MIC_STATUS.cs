using System.Runtime.CompilerServices;

namespace TencentMobileGaming
{
	/// <summary>
	/// 多Mic检测返回值
	/// </summary>
	public enum ITMG_CHECK_MIC_STATUS
	{
		/// <summary>
		/// mic可用
		/// </summary>
		ITMG_CHECK_MIC_STATUS_MIC_AVAILABLE = 0,
		/// <summary>
		/// 当前调用环境错误，多mic功能只在声优模式下支持
		/// </summary>
		ITMG_CHECK_MIC_STATUS_ERROR_FUNC = 1,
		/// <summary>
		/// 录音权限未授予
		/// </summary>
		ITMG_CHECK_MIC_STATUS_NO_GRANTED = 2,
		/// <summary>
		/// mic不可用
		/// </summary>
		ITMG_CHECK_MIC_STATUS_INVALID_MIC = 3,
		/// <summary>
		/// JNI调用错误
		/// </summary>
		ITMG_CHECK_MIC_STATUS_JNI_ERROR = 4,
		/// <summary>
		/// QAVSDK没有初始化成功
		/// </summary>
		ITMG_CHECK_MIC_STATUS_NOT_INIT = 5
	}
}
