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

        public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 val)
        {
            Push(L, val);
        }
    }
}
