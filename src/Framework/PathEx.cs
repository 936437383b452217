namespace Framework
{
    public static class PathEx
    {
        /// <summary>
        /// Drops the last count segments, e.g. "a/b/c" with 1 gives "a/b"; "" once no separator is
        /// left.
        /// </summary>
        public static string RemoveBack(string path, int count = 1)
        {
            for (int i = 0; i < count; i++)
            {
                int index = path.LastIndexOfAny(new[] { '/', '\\' });
                if (index < 0)
                    return "";
                path = path.Substring(0, index);
            }
            return path;
        }
    }
}
