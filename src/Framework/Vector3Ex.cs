using UnityEngine;

namespace Framework
{
    /// <summary>
    /// Vector helpers for the doors and the drawbridge.
    /// </summary>
    public static class Vector3Ex
    {
        // 两点距离的平方
        public static float SquareDistance(this Vector3 a, Vector3 b)
        {
            return (a - b).sqrMagnitude;
        }
    }
}
