/*
 * Pairs each of a fixed set of C# types with its wrapper's __Register method and hands every pair
 * to ObjectTranslator.DelayWrapLoader. The static constructor adds Init to LuaEnv's initer list,
 * so the pairs are passed only when a LuaEnv later runs that list with its own translator. Init
 * calls wrapInit0 through wrapInit5 in that order. The six methods only group the calls and share
 * no state besides the translator argument. A partial ObjectTranslator holds a static instance of
 * the register class so that its static constructor runs before the first LuaEnv reads the initer
 * list.
 */
using System;
using System.Collections.Generic;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Instances hold no state, and creating one serves only to trigger the static constructor
    /// below.
    /// </summary>
    public class XLua_Gen_Initer_Register__
    {
        
        
		/// <summary>
		/// Like every wrapInit method, this one leaves luaenv unused and makes its calls only on
		/// translator.
		/// </summary>
		static void wrapInit0(LuaEnv luaenv, ObjectTranslator translator)
		{
			// The method group is passed as the loader, so __Register itself is not invoked by
			// this call.
			translator.DelayWrapLoader(typeof(Framework.EffectPiLiXuanFengWeapon), FrameworkEffectPiLiXuanFengWeaponWrap.__Register);
		}
		
		static void wrapInit1(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Framework.RoleAnimatorSpeed), FrameworkRoleAnimatorSpeedWrap.__Register);
			// A built-in value type sits among the framework types here and goes through the same
			// registration path as any other.
			translator.DelayWrapLoader(typeof(System.Single), SystemSingleWrap.__Register);
		}
		
		static void wrapInit2(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(UnityEngine.ParticleSystemShapeType), UnityEngineParticleSystemShapeTypeWrap.__Register);
		}
		
		static void wrapInit3(LuaEnv luaenv, ObjectTranslator translator)
		{
			// Each line pairs a type with the wrapper class whose name joins the type's namespace
			// and name. Adding a type needs both its wrapper class and a line like this.
			translator.DelayWrapLoader(typeof(Framework.EffectZhiMingYiJiLine), FrameworkEffectZhiMingYiJiLineWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.EffectLineRendererCommon), FrameworkEffectLineRendererCommonWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.MoveToPlayer), FrameworkMoveToPlayerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.RoleShadow), FrameworkRoleShadowWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.RoleHeadBuffer), FrameworkRoleHeadBufferWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HUDTitleInfo), FrameworkHUDTitleInfoWrap.__Register);
		}
		
		static void wrapInit4(LuaEnv luaenv, ObjectTranslator translator)
		{
			translator.DelayWrapLoader(typeof(Framework.Direction8), FrameworkDirection8Wrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.ObjectEx), FrameworkObjectExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.PhysicsEx), FrameworkPhysicsExWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.AudioManager), FrameworkAudioManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.NetManager), FrameworkNetManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HotUpdatePorcessMgr), FrameworkHotUpdatePorcessMgrWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.HotUpdateManager), FrameworkHotUpdateManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.PersistantDataFile), FrameworkPersistantDataFileWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVContext), TencentMobileGamingQAVContextWrap.__Register);
		}
		
		static void wrapInit5(LuaEnv luaenv, ObjectTranslator translator)
		{
			// Enum and interface types are registered the same way as classes, with one call per
			// type.
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRoom), TencentMobileGamingITMGRoomWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVAudioCtrl), TencentMobileGamingQAVAudioCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVAuthBuffer), TencentMobileGamingQAVAuthBufferWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGAudioCtrl), TencentMobileGamingITMGAudioCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRecordingType), TencentMobileGamingITMGRecordingTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRoomManager), TencentMobileGamingITMGRoomManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRoomType), TencentMobileGamingITMGRoomTypeWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.QAVAudioRecordCtrl), TencentMobileGamingQAVAudioRecordCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGAudioRecordCtrl), TencentMobileGamingITMGAudioRecordCtrlWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMGRangeAudioMode), TencentMobileGamingITMGRangeAudioModeWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_MAIN_EVENT_TYPE), TencentMobileGamingITMG_MAIN_EVENT_TYPEWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_CHECK_MIC_STATUS), TencentMobileGamingITMG_CHECK_MIC_STATUSWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_RECORD_PERMISSION), TencentMobileGamingITMG_RECORD_PERMISSIONWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT), TencentMobileGamingITMG_CUSTOMDATA_SUB_EVENTWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE), TencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPEWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE), TencentMobileGamingITMG_SERVER_AUDIO_ROUTE_SEND_TYPEWrap.__Register);
			translator.DelayWrapLoader(typeof(TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR), TencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATORWrap.__Register);
			// JAOSDKManager is in the global namespace, so its wrapper name carries no namespace
			// prefix.
			translator.DelayWrapLoader(typeof(JAOSDKManager), JAOSDKManagerWrap.__Register);
			translator.DelayWrapLoader(typeof(Framework.RectTransformEx), FrameworkRectTransformExWrap.__Register);
		}
		
		
		
		
        /// <summary>
        /// Takes the LuaEnv and translator from whoever runs the initer list, and its signature
        /// must match what LuaEnv.AddIniter accepts.
        /// </summary>
        static void Init(LuaEnv luaenv, ObjectTranslator translator)
        {
			wrapInit0(luaenv, translator);
			wrapInit1(luaenv, translator);
			wrapInit2(luaenv, translator);
			wrapInit3(luaenv, translator);
			wrapInit4(luaenv, translator);
			wrapInit5(luaenv, translator);
        }
        
        /// <summary>
        /// C# runs a static constructor at most once, so Init joins the initer list once however
        /// many instances are created.
        /// </summary>
        static XLua_Gen_Initer_Register__()
        {
            // Init is passed as a delegate rather than called, so no translator is needed at this
            // point.
            LuaEnv.AddIniter(Init);
        }
        
		
    }
    
}

namespace XLua
{
    public partial class ObjectTranslator
    {
        /// <summary>
        /// Creating the register runs its static constructor before the first LuaEnv reads the
        /// initer list.
        /// </summary>
        static XLua.CSObjectWrap.XLua_Gen_Initer_Register__ s_gen_reg_dumb_obj = new XLua.CSObjectWrap.XLua_Gen_Initer_Register__();
    }
}
