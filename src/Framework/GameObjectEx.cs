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

        /// <summary>
        /// Puts the object and everything under it on layer.
        /// </summary>
        public static void SetLayer(GameObject gameObject, int layer)
        {
            gameObject.layer = layer;
            Transform transform = gameObject.transform;
            for (int i = 0; i < transform.childCount; i++)
                SetLayer(transform.GetChild(i).gameObject, layer);
        }
    }
}
