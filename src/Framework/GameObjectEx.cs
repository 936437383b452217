using UnityEngine;

namespace Framework
{
    public static class GameObjectEx
    {
        /// <summary>
        /// The component already on the object, or a new one.
        /// </summary>
        public static T AddMissingComponent<T>(this GameObject gameObject) where T : Component
        {
            T component = gameObject.GetComponent<T>();
            if (component == null)
                component = gameObject.AddComponent<T>();
            return component;
        }
    }
}
