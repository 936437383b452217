using System;
using UnityEngine;

namespace DynamicScene
{
    /// <summary>
    /// Spatial index of the scene objects: where they are kept, which of them lie around a detector,
    /// and which one has an id near a position.
    /// </summary>
    public interface ISeparate<T> where T : ISceneObject
    {
        void Add(T item);
        T FindSceneObj(int id, Vector3 pos);
        void Trigger(IDetector detector, TriggerHandle<T> handle);
        void RegistFinishAction(Action action);
    }
}
