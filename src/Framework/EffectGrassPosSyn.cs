/*
 * Sends the world position of each listed transform to the grass effect's static instance every
 * frame. This is needed because that instance forgets its points after each LateUpdate.
 */
using UnityEngine;

namespace Framework
{
    public class EffectGrassPosSyn : MonoBehaviour
    {
        /// <summary>
        /// 草的交互点
        /// </summary>
        public Transform[] transList;
  
        void Update()
        {
            if(transList == null)
            {
                return;
            }
            // Does nothing until the grass component has run Start.
            if(EffectGrassParticle.Instance == null)
            {
                return;
            }
            for(int i = 0; i < transList.Length; i++)
            {
                // Each call uses one of the 200 per-frame slots, which are shared with any other
                // senders.
                EffectGrassParticle.Instance.SetPos(transList[i].position);
            }
        }
    }
}
