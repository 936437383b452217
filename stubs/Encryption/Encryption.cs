// Stand-in for the project's missing Encryption class. Its cipher is not in the first commit and is
// not reconstructed here: both calls hand their input back unchanged, so the stand-in data sets
// (server version list, file-name mapping table) are kept as plain text.
public static class Encryption
{
    public static string DeEncrypConfig(string text)
    {
        return text;
    }

    public static byte[] DeEncrypBytes(byte[] bytes)
    {
        return bytes;
    }
}
