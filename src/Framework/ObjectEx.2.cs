/*
 * Helpers for UnityEngine.Object that work both in play mode and in edit-mode tools.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 基础操作
    /// </summary>
    public static class ObjectEx
    {
        /// <summary>
        /// 销毁物件，线上调用Destroy 编辑器里面调用DestroyImmediate
        /// </summary>
        /// <param name="obj">物件</param>
        public static void Destroy(Object obj)
        {
            if (Application.isPlaying)
            {
                // Object.Destroy is deferred to the end of the frame, while DestroyImmediate,
                // which is needed outside play mode, removes the object at once.
                Object.Destroy(obj);
            }
            else
            {
                Object.DestroyImmediate(obj);
            }
        }
        public static bool IsNull(Object obj)
        {
            // Unity's overloaded == also reports a destroyed object as null, not just a null
            // reference.
            return obj == null;
        }
    }
}
