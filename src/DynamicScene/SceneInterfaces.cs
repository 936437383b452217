/*
 * Contracts for dynamic scene streaming: a detector tests bounds or a point against its position,
 * a scene info describes a placeable resource, and a scene object is shown under a parent
 * transform or hidden.
 */
using UnityEngine;

namespace DynamicScene
{
    public interface IDetector
    {
        bool UseCameraCulling { get; }
        bool IsDetected(Bounds bounds);
        int GetDetectedCode(float x, float y, float z, bool ignoreY);
        Vector3 Position { get; }
    }

    public interface ISceneInfo
    {
        Bounds Bounds { get; }
        string ResPath { get; }
        Vector3 Position { get; }
        Vector3 Rotation { get; }
        Vector3 Size { get; }
        int Id { get; }
    }

    public interface ISceneObject
    {
        Bounds Bounds { get; }
        GameObject LoadPrefab { get; set; }
        bool OnShow(Transform parent);
        ISceneInfo TargetInfo { get; }
        void OnHide();
    }

    public enum TreeType
    {
        /// <summary>
        /// Block is the only tree type value.
        /// </summary>
        Block = 0,
    }

    public delegate void TriggerHandle<T>(T trigger);
}
