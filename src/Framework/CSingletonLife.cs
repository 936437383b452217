namespace Framework
{
    /// <summary>
    /// A plain (not MonoBehaviour) singleton, created on first use of Instance.
    /// </summary>
    public class CSingletonLife<T> where T : CSingletonLife<T>, new()
    {
        private static T m_Instance;
        public static T Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new T();
                }
                return m_Instance;
            }
        }
    }
}
