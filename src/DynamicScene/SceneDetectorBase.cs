/*
 * Abstract ScriptableObject base for detectors that test bounds and points against a tracked
 * Transform; subclasses define the tests and whether camera culling is used.
 */
namespace DynamicScene
{
    using System;
    using UnityEngine;

    public abstract class SceneDetectorBase : ScriptableObject, IDetector, IDisposable
    {
        [SerializeField]
        public Transform detectorTrans;
        public abstract bool UseCameraCulling { get; }
        public Vector3 Position { get { return detectorTrans.position; } }

        public abstract bool IsDetected(Bounds bounds);
        public abstract int GetDetectedCode(float x, float y, float z, bool ignoreY);

        public virtual void Init()
        {
        }

        /// <summary>
        /// Position throws after this until detectorTrans is assigned again.
        /// </summary>
        public virtual void Dispose()
        {
            detectorTrans = null;
        }
    }
}
