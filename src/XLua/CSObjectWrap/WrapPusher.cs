/*
 * Gives the generated wraps one typed push method for each type they hand to Lua, as part of the
 * partial ObjectTranslator. Each method simply forwards L and the value to the class's general
 * Push and adds no check or conversion of its own. So how a value looks on the Lua side is settled
 * inside Push, not here.
 */
using System;

namespace XLua
{
    /// <summary>
    /// The typed pushers the wraps call for their enums and structs.
    /// </summary>
    public partial class ObjectTranslator
    {
        public void PushFrameworkDirection8(IntPtr L, Framework.Direction8 val)
        {
            Push(L, val);
        }

        public void PushUnityEngineParticleSystemShapeType(IntPtr L, UnityEngine.ParticleSystemShapeType val)
        {
            Push(L, val);
        }

        /// <summary>
        /// Vector3, a Unity struct, takes the same one-line route as the types around it, so any
        /// packing of its x, y and z happens inside Push.
        /// </summary>
        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 val)
        {
            Push(L, val);
        }

        /// <summary>
        /// The TencentMobileGaming types below are forwarded the same way with no check on the
        /// value, so whatever the caller holds reaches Push unchanged.
        /// </summary>
        public void PushTencentMobileGamingITMGRangeAudioMode(IntPtr L, TencentMobileGaming.ITMGRangeAudioMode val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMGRecordingType(IntPtr L, TencentMobileGaming.ITMGRecordingType val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMGRoomType(IntPtr L, TencentMobileGaming.ITMGRoomType val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMG_CHECK_MIC_STATUS(IntPtr L, TencentMobileGaming.ITMG_CHECK_MIC_STATUS val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMG_CUSTOMDATA_SUB_EVENT(IntPtr L, TencentMobileGaming.ITMG_CUSTOMDATA_SUB_EVENT val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMG_MAIN_EVENT_TYPE(IntPtr L, TencentMobileGaming.ITMG_MAIN_EVENT_TYPE val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR(IntPtr L, TencentMobileGaming.ITMG_MAIN_EVNET_TYPE_ROOM_MANAGEMENT_OPERATOR val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMG_RECORD_PERMISSION(IntPtr L, TencentMobileGaming.ITMG_RECORD_PERMISSION val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_RECV_TYPE(IntPtr L, TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_RECV_TYPE val)
        {
            Push(L, val);
        }

        public void PushTencentMobileGamingITMG_SERVER_AUDIO_ROUTE_SEND_TYPE(IntPtr L, TencentMobileGaming.ITMG_SERVER_AUDIO_ROUTE_SEND_TYPE val)
        {
            Push(L, val);
        }
    }
}
