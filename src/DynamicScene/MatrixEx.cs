using UnityEngine;

namespace DynamicScene
{
    public static class MatrixEx
    {
        private const int INSIDE = 0; // 0000
        private const int LEFT = 1;   // 0001
        private const int RIGHT = 2;  // 0010
        private const int BOTTOM = 4; // 0100
        private const int TOP = 8;    // 1000
        private const int FRONT = 16;  // 10000
        private const int BACK = 32;  // 100000

        /// <summary>
        /// Outcode of a point in clip space. One bit is set for each side of the -w..w box the
        /// point lies beyond, and 0 means inside. Pass w = 1 for a point.
        /// </summary>
        public static int ComputeOutCode(Vector4 pos, Matrix4x4 projection)
        {
            pos = projection * pos;
            int code = INSIDE;          // initialised as being inside of [[clip window]]
            if (pos.x < -pos.w)          // to the left of clip window
                code |= LEFT;
            if (pos.x > pos.w)           // to the right of clip window
                code |= RIGHT;
            if (pos.y < -pos.w)          // below of clip window
                code |= BOTTOM;
            if (pos.y > pos.w)           // above of clip window
                code |= TOP;
            if (pos.z < -pos.w)          // in front of clip window
                code |= FRONT;
            if (pos.z > pos.w)           // behind clip window
                code |= BACK;

            return code;
        }

        /// <summary>
        /// Same test with the x and y limits moved by the offsets, matching
        /// GizmosEx.DrawViewFrustumEx, e.g. rightex = 0.2 accepts x up to 1.2 * w. The z limits are
        /// unchanged.
        /// </summary>
        public static int ComputeOutCodeEx(Vector4 pos, Matrix4x4 projection,
                                            float leftex,
                                            float rightex,
                                            float downex,
                                            float upex)
        {
            pos = projection * pos;
            int code = INSIDE;          // initialised as being inside of [[clip window]]
            if (pos.x < (-1 + leftex) * pos.w)          // to the left of clip window
                code |= LEFT;
            if (pos.x > (1 + rightex) * pos.w)           // to the right of clip window
                code |= RIGHT;
            if (pos.y < (-1 + downex) * pos.w)          // below of clip window
                code |= BOTTOM;
            if (pos.y > (1 + upex) * pos.w)           // above of clip window
                code |= TOP;
            if (pos.z < -pos.w)          // in front of clip window
                code |= FRONT;
            if (pos.z > pos.w)           // behind clip window
                code |= BACK;

            return code;
        }
    }
}
