/*
 * Reports the platform name, which is the fixed string Windows.
 */
using UnityEngine;

namespace Framework
{
	public static class Platform
	{
		public static string name
		{
			get { return "Windows"; }
		}
	}
}
