using System.IO;

namespace Framework
{
    public static class DirectoryEx
    {
        /// <summary>
        /// Creates the folder that will hold filePath.
        /// </summary>
        public static void CreateDirectoryForFile(string filePath)
        {
            string dir = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }
    }
}
