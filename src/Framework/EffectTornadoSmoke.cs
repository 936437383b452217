/*
 * Runs a repeating cycle in which the particle object and the tornado lines start on. After
 * tornadoDuration, the tornado manager is told to keep none. After showDuration, the particle is
 * hidden. Once the longer of the two plus dispearDuration has passed, everything is restored. With
 * the defaults that is tornado off at 5 s, particle off at 7 s and restart at 9 s. OnEnable
 * restarts the cycle and needs manager assigned.
 */
using UnityEngine;

namespace Framework
{
    public class EffectTornadoSmoke : MonoBehaviour
    {
        public EffectTornadoManager manager;
        [Tooltip("粒子特效")]
        public GameObject particle;
        [Tooltip("粒子显示的时间")]
        public float showDuration = 7;
        [Tooltip("闪电显示的时间")]
        public float tornadoDuration = 5;
        [Tooltip("消失的时间")]
        public float dispearDuration = 2;

        bool isShow = true;
        bool isShowTornado = true;
        private float timer;
        /// <summary>
        /// Computed only in OnEnable, so duration changes made later do not move the restart point.
        /// </summary>
        private float maxDuration;

        private void OnEnable()
        {
            isShow = true;
            isShowTornado = true;
            manager.isZeroCount = false;
            if (particle)
            {
                particle.SetActive(true);
            }
            maxDuration = Mathf.Max(tornadoDuration, showDuration);
            timer = 0;
        }
        private void Update()
        {
            if(timer > tornadoDuration && isShowTornado)
            {
                isShowTornado = false;
                manager.isZeroCount = true;
            }
            if(timer > showDuration && isShow)
            {
                isShow = false;
                if(particle)
                {
                    particle.SetActive(false);
                }
            }
            if(timer > maxDuration + dispearDuration)
            {
                isShow = true;
                isShowTornado = true;
                manager.isZeroCount = false;
                if (particle)
                {
                    particle.SetActive(true);
                }
                timer = 0;
            }
            // Added after the checks, so on a restart frame timer becomes 0 plus this frame's
            // time.
            timer += Time.deltaTime;
        }

    }
}
