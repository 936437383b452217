/*
 * Swaps the byte order of 16- and 32-bit integers, converting between little- and big-endian
 * layouts.
 */
using System;

namespace Framework
{
    public static class BytesUtil
    {
        public static Int16 Reverse(Int16 value)
        {
            return (Int16)(((value & 0x00FF) << 8) | ((value >> 8) & 0x00FF));
        }

        public static Int32 Reverse(Int32 value)
        {
            Int32 unit0 = (value) & 0x000000FF;
            Int32 unit1 = (value >> 8) & 0x000000FF;
            Int32 unit2 = (value >> 16) & 0x000000FF;
            Int32 unit3 = (value >> 24) & 0x000000FF;
            // Example: 0x12345678 becomes 0x78563412. The mask after each shift drops
            // sign-extension bits from negative inputs.
            return (unit0 << 24) + (unit1 << 16) + (unit2 << 8) + unit3;
        }
    }
}
