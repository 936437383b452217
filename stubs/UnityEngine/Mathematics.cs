// Stand-in for Unity's Mathematics package (Unity.Mathematics): the vector types and functions used.
using UnityEngine;

namespace Unity.Mathematics
{
    public struct float3
    {
        public float x, y, z;
        public float3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static float3 operator +(float3 a, float3 b) { return new float3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static float3 operator -(float3 a, float3 b) { return new float3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static float3 operator *(float3 a, float b) { return new float3(a.x * b, a.y * b, a.z * b); }
        public static float3 operator *(float a, float3 b) { return b * a; }
        public static implicit operator float3(Vector3 v) { return new float3(v.x, v.y, v.z); }
        public static implicit operator Vector3(float3 v) { return new Vector3(v.x, v.y, v.z); }
    }

    public struct float2
    {
        public float x, y;
        public float2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(float2 v) { return new Vector2(v.x, v.y); }
    }

    public static class math
    {
        public static float length(float3 v) { return (float)System.Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z); }
        public static float distance(float3 a, float3 b) { return length(b - a); }
    }
}
