/*
 * Overlays int, long and float at offset 0 so they share the same bytes, while the object
 * reference sits apart at offset 8.
 */
using System.Runtime.InteropServices;

namespace Framework
{
    [StructLayout(LayoutKind.Explicit)]
    public struct VariantValue
    {
        [FieldOffset(0)]
        public int iValue;
        [FieldOffset(0)]
        public long lValue;
        [FieldOffset(0)]
        public float fValue;
        [FieldOffset(8)]
        public object oValue;
    }
}
