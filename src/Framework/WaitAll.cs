/*
 * Wraps several enumerators as one coroutine source that yields null each step and ends when none
 * of them can advance.
 */
using System.Collections;

namespace Framework
{
	public class WaitAll : IEnumerator
	{
		private IEnumerator[] m_Requests;
		public WaitAll(IEnumerator[] requests)
		{
			m_Requests = requests;
		}
		public object Current { get { return null; } }
		public virtual bool MoveNext()
		{
			if(m_Requests != null)
			{
				for(int i = 0; i < m_Requests.Length; i++)
				{
					// Returns at the first enumerator that advances, so later ones start only
					// after earlier ones finish. Finished ones get MoveNext again on every step.
					if(m_Requests[i].MoveNext()) return true;
				}
			}
			return false;
		}
		public void Reset()
		{
		}
	}
}
