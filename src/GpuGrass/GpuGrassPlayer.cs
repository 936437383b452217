/*
 * Sends this object's position to the grass system every frame. It also makes itself the detector
 * of the DynamicScene example when one exists, and forwards Update and OnDestroy to
 * CSMainPlayerAction.
 */
using Framework;
using UnityEngine;
using XLua;

namespace GpuGrass
{
    [LuaCallCSharp(GenFlag.No)]
    public class GpuGrassPlayer : MonoBehaviour
    {
        Transform _Transform;

        void Start()
        {
            // The cached transform is set here, so Update needs Start to have run first.
            _Transform = this.transform;
        }

        void Update()
        {
            GrassInstance.SetRolePosition(_Transform.position.x, _Transform.position.y, _Transform.position.z);
            // The detector is assigned again every frame, but only while an example instance
            // exists.
            if (DynamicScene.Example.instance != null)
            {
                DynamicScene.Example.instance.detector.detectorTrans = _Transform;
            }
            CSMainPlayerAction.Instance.Update(_Transform);
        }

        void OnDestroy()
        {
            CSMainPlayerAction.Instance.OnDestroy();
        }
    }
}
