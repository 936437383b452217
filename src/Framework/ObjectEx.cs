/*
 * Wraps Unity object destruction and null testing behind one entry point each: Destroy picks its
 * path by play mode, and IsNull exposes Unity's overloaded equality.
 */
using System;
using UnityEngine;

namespace Framework
{
    public static partial class ObjectEx
    {
        #region ¶ÔÏóÏû»ÙÏà¹Ø
        /// <summary>
        /// ¶ÔÏóÎÞÂÛÊÇÔÚ±à¼­Æ÷»¹ÊÇÔÚÔËÐÐÊ±¶¼ÄÜ±»Ïû»Ù
        /// </summary>
        public static void Destroy(UnityEngine.Object o)
        {
            if (o == null)
            {
                return;
            }
            // In play mode GameObject.Destroy removes the object at the end of the frame;
            // otherwise the two-argument Destroy is called with true.
            if (Application.isPlaying)
            {
                GameObject.Destroy(o);
            }
            else
            {
                Destroy(o, true);
            }
        }

        /// <summary>
        /// ´æÔÚ¿ÉÄÜ²»ÎªnullµÄ·µ»Ø²¼¶û£¬·ÀÖ¹unityÖØÔØºÐ¶¨Òå¸³Öµ²É»ñºÍ¿ÉÄÜ·µ»Ønull¶øÔÒ²»Éú
        /// ÄÜ×öÅÐ¿ÕÖ®ÀàµÄÅÐ¶Ï
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public static bool IsNull(UnityEngine.Object o)
        {
            // Unity's == also reports destroyed objects as null, not only null references.
            return o == null;
        }

        #endregion

    }
}
