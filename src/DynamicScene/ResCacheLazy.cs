/*
 * Wraps one prefab asset loaded from a Resources path and starts with zero references.
 */
using UnityEngine;

namespace DynamicScene
{
    public class ResCacheLazy : CacheBase
    {
        public ResCacheLazy(string path)
        {
            m_RefTimes = 0;
            m_Gameobject = Resources.Load<GameObject>(path);
        }
    }
}
