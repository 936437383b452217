/*
 * Shared per-type scratch list that is emptied on every read of list, so holding it across another
 * read loses its contents.
 */
using System.Collections.Generic;

namespace Framework
{
	public static class Temp<T>
	{
		private static List<T> m_List = new List<T>();
		public static List<T> list { get { m_List.Clear(); return m_List; } }
	}
}
