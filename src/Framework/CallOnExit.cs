/*
 * Runs a stored callback when disposed, so a using block calls it on scope exit.
 */
using System;

namespace Framework
{
	public struct CallOnExit : IDisposable
	{
		private Action m_Callback;

		public CallOnExit(Action callback)
		{
			m_Callback = callback;
		}

		public void Dispose()
		{
			if(m_Callback != null)
				m_Callback();
		}
	}
}
