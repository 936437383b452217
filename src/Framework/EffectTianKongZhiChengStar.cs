/*
 * Repeats a delayed, drifting particle around the main player. At the start of each cycle the
 * holder snaps to the player, and the particle is hidden at a random local X/Z offset taken from
 * the randomX and randomZ min/max pairs. Once timeDelay seconds have passed, the particle is shown
 * and moved by velocity on every frame until duration resets the cycle.
 */
using System;
using UnityEngine;

namespace Framework
{
    public class EffectTianKongZhiChengStar : MonoBehaviour
    {
        public Vector2 randomX = Vector3.zero;
        public Vector2 randomZ = Vector3.zero;
        public Vector3 velocity = Vector3.zero;
        public GameObject particle;
        public float timeDelay = 1;
        public float duration = 3;
        float timer = 0;
        // Start is called before the first frame update
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // With no particle or no player transform, the timer does not advance, so the cycle
            // pauses where it was.
            if (particle == null || CSMainPlayerAction.Instance.mainPlayerTrans == null)
                return;
            // The timer is exactly 0 only on the first frame of a cycle, because the reset below
            // sets it back to exactly 0.
            if (timer == 0)
            {
                transform.position= CSMainPlayerAction.Instance.mainPlayerTrans.position;
                particle.transform.localPosition = new Vector3(UnityEngine.Random.Range(randomX.x, randomX.y), 0, UnityEngine.Random.Range(randomZ.x, randomZ.y));
                particle.SetActive(false);
            }
            if (timer>= timeDelay)
            {
                particle.SetActive(true);
                // velocity is added once per frame and is not scaled by Time.deltaTime.
                particle.transform.localPosition = particle.transform.localPosition + velocity;
            }
            // On the reset frame the timer is not advanced, so the next Update starts a new cycle
            // with the reposition step.
            if (timer >= duration)
            {
                timer = 0;
                
                return;
            }
            timer += Time.deltaTime;
        }
    }
}
