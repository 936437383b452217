/*
 * Both methods return the very array passed in, so callers receive the same reference rather than
 * a copy.
 */
using System;
using System.IO.Compression;

namespace Framework
{
    public static class GZip
    {
        const Int32 GZIP = 1197099344;

        public static byte[] CompressWithSize(byte[] input)
        {
            return input;
        }

        public static byte[] DecompressWithSize(byte[] input)
        {
            return input;
        }
    }
}
