/*
 * Base node of the hot-update chain. Each step holds a link to the next step, a done flag that
 * starts true and a break flag that starts false, and the manager reads these after calling
 * Excute. Subclasses override Excute and clear the done flag while work is pending.
 */
using Framework;
namespace Framework
{
    public class IHotUpdateProcess
    {
        protected bool m_isDone = true;

        IHotUpdateProcess m_next;

        protected bool m_shouldbreak = false;

        /// <summary>
        /// 设置下一个处理节点
        /// </summary>
        /// <param name="next"></param>
        internal void SetNext(IHotUpdateProcess next)
        {
            m_next = next;
        }

        /// <summary>
        /// 获取下一个处理节点
        /// </summary>
        /// <returns>下一个处理节点</returns>
        internal IHotUpdateProcess GetNext()
        {
            return m_next;
        }

        internal virtual float GetPercent()
        {
            return 0;
        }

        internal virtual string GetDescription()
        {
            return "";
        }

        internal virtual bool IsDone()
        {

            return m_isDone;
        }

        internal virtual bool IsShouldBreak()
        {
            return m_shouldbreak;
        }

        internal virtual void Excute()
        {
        }

    }
}
