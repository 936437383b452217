/*
 * Shares one StringBuilder that is cleared on every property read, so each read wipes what earlier
 * callers wrote.
 */
using System.Text;

namespace Framework
{
    public static class Global
    {
        private static StringBuilder m_StringBuilder = new StringBuilder(1024);
        public static StringBuilder stringBuilder
        {
            get { return m_StringBuilder.Clear(); }
        }
    }
}
