/*
 * Reports a bounds as detected only when the detector transform's position lies inside it. It opts
 * out of camera culling and returns -1 for every outcode query.
 */
using UnityEngine;
namespace DynamicScene
{
    public class SceneDectectorPos : SceneDetectorBase
    {
        public override bool UseCameraCulling
        {
            get
            {
                return false;
            }
        }

        public override int GetDetectedCode(float x, float y, float z, bool ignoreY)
        {
            return -1;
        }

        public override bool IsDetected(Bounds bounds)
        {
            if (detectorTrans == null)
            {
                return false;
            }

            return bounds.Contains(detectorTrans.position);
        }
    }
}
