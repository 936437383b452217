/*
 * Returns the caller's source file path and line number, which the compiler fills into the
 * optional parameters at each call site.
 */
using System.Runtime.CompilerServices;

namespace Framework
{
    public static class DebugEx
    {
        public static string CurrentFile([CallerFilePath]string fileName = "")
        {
            return fileName;
        }


        public static int CurrentLine([CallerLineNumber]int lineNumber = 0)
        {
            return lineNumber;
        }
    }
}
