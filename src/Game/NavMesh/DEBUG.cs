/*
 * Static wrappers that forward messages to Unity's Debug log; the exception overload logs only its
 * stack trace.
 */
using UnityEngine;

namespace Game.NavMesh
{
    public class DEBUG
    {
		public static void LOG(string str)
		{
            Debug.Log(str);
		}

        public static void ERROR(string str)
        {
            Debug.LogError(str);
        }

        public static void ERROR(System.Exception ex)
        {
            Debug.LogError(ex.StackTrace);
        }

    }
}
