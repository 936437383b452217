/*
 * Turns area transitions into inspector-set UnityEvents, passing the transform and a fixed string
 * configured per event.
 */
using UnityEngine;

namespace Framework
{
public class SceneAreaAction : SceneAreaActionBase
{
    /// <summary>
    /// A concrete subclass so the two-argument UnityEvent can be serialized and edited.
    /// </summary>
    [System.Serializable]
    public class SceneAreaEvent : UnityEngine.Events.UnityEvent<Transform, string>
    {
    }

    public SceneAreaEvent onEnter;
    public string onEnterArgs;

    public SceneAreaEvent onLeave;
    public string onLeaveArgs;

    public override void OnObjectEnter(Transform t)
    {
        onEnter?.Invoke(t, onEnterArgs);
    }

    public override void OnObjectLeave(Transform t)
    {
        onLeave?.Invoke(t, onLeaveArgs);
    }
}
}
