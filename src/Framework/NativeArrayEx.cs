/*
 * Helpers for a NativeArray used as a growable list, where the caller keeps the live element count
 * apart from the array's length.
 */
using Unity.Collections;
using Unity.Jobs;

namespace Framework
{
    //数组的扩展
    public static class NativeArrayEx
    {
        /// <summary>
        /// 重置数组大小
        /// </summary>
        /// <param name="newSize">新数组大小</param>
        public static void Resize<T>(ref NativeArray<T> array, int newSize, Allocator allocator = Allocator.Persistent) where T : struct
        {
            NativeArray<T> newArry = new NativeArray<T>(newSize, allocator);
            // array.Length elements are copied, so newSize must be at least the old length. The
            // old buffer is disposed, and the ref then points at the new one, which uses the
            // allocator given here.
            NativeArray<T>.Copy(array, newArry, array.Length);
            array.Dispose();
            array = newArry;
        }

        /// <summary>
        ///  swap & back 中间的数据会跟最后一位的数据颠倒。
        /// </summary>
        /// <param name="index"> 指定的位置 </param>
        /// <param name="length">当前的长度</param>
        public static bool RemoveAtSwapBack<T>(NativeArray<T> array, int index, int length) where T : struct
        {
            // length is the live count and is passed by value. It is never changed here, so the
            // caller must lower its own count after a removal.
            if (index >= length)
                return false;

            length -= 1;
            if (index != length)
            {
                // Example: with a count of 5, index 1 copies element 4 into slot 1 and returns
                // true; index 4 moves nothing and returns false, as does index 5. Element order is
                // not preserved.
                array[index] = array[length];
                return true;
            }
            return false;
        }

    }
}
