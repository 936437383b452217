/*
 * Reference-counted holder for one cached GameObject: Load raises the count and returns the
 * object, UnLoad lowers it, and Release drops the reference. Nothing here assigns m_Gameobject, so
 * subclasses must set it.
 */
namespace DynamicScene
{
    using UnityEngine;

    public abstract class CacheBase
    {
        protected int m_RefTimes = 0;
        protected GameObject m_Gameobject = null;

        /// <summary>
        /// 已经加载了几次
        /// </summary>
        public int RefTimes
        {
            get
            {
                return m_RefTimes;
            }
        }

        /// <summary>
        /// 记录使用次数，并返回物体
        /// </summary>
        public virtual GameObject Load()
        {
            ++m_RefTimes;
            return m_Gameobject;
        }

        public virtual void UnLoad()
        {
            --m_RefTimes;
        }

        public virtual void UnLoad(GameObject obj)
        {
        }

        /// <summary>
        /// Clears only the object reference; the load count keeps its value.
        /// </summary>
        public virtual void Release()
        {
            m_Gameobject = null;
        }
    }
}
