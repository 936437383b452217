/*
 * Activates the first showCount children in hierarchy order and deactivates the rest; a count of
 * zero or less hides them all.
 */
using UnityEngine;

namespace Framework
{
    public class EffectZhiMingYiJiLine : MonoBehaviour
    {
        public void Show(int showCount)
        {
            for(int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(i + 1 <= showCount ? true : false);
            }
        }
    }
}
