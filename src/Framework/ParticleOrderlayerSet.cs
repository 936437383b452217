/*
 * At Start, sets a ParticleSystem's renderer to sort one above the nearest Canvas in its parents.
 * The sorting layer is left unchanged.
 */
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 设置粒子特效的显示层级
    /// </summary>
    public class ParticleOrderlayerSet : MonoBehaviour
    {
        private void Start()
        {
            ParticleSystem part = GetComponent<ParticleSystem>();

            if (part)
            {
                Renderer currentPS = part.GetComponent<Renderer>();
                // GetComponentInParent also checks this object itself.
                Canvas canvas = GetComponentInParent<Canvas>();

                // Read once; later changes to the canvas order are not followed.
                currentPS.sortingOrder = canvas.sortingOrder + 1;
            }
        }
    }
}
