/*
 * Computes the MD5 of a file, given a path or an open stream, and packs the 16 digest bytes into a
 * Unity Hash128; any exception returns a default Hash128 instead of propagating.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;

public static class MD5Util
{
    public static Hash128 File(string @file)
    {
        try
        {
            FileStream fs = new FileStream(@file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(fs);
            fs.Close();
            return new Hash128(MakeUint(hash[0], hash[1], hash[2], hash[3]), MakeUint(hash[4], hash[5], hash[6], hash[7]), MakeUint(hash[8], hash[9], hash[10], hash[11]), MakeUint(hash[12], hash[13], hash[14], hash[15]));
        }
        catch (System.Exception)
        {
            return new Hash128();
        }
    }

    public static Hash128 File(FileStream fs)
    {
        try
        {
            byte[] hash = new MD5CryptoServiceProvider().ComputeHash(fs);
            // On success this closes the stream that was passed in, so the caller must not reuse
            // it.
            fs.Close();
            return new Hash128(MakeUint(hash[0], hash[1], hash[2], hash[3]), MakeUint(hash[4], hash[5], hash[6], hash[7]), MakeUint(hash[8], hash[9], hash[10], hash[11]), MakeUint(hash[12], hash[13], hash[14], hash[15]));
        }
        catch (System.Exception)
        {
            return new Hash128();
        }
    }

    private static uint MakeUint(byte b1, byte b2, byte b3, byte b4)
    {
        // Packs little-endian: bytes 01 02 03 04 give 0x04030201.
        return (uint)(b1 + (b2 << 8) + (b3 << 16) + (b4 << 24));
    }
}
