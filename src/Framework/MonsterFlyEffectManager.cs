/*
 * Starts the flight of a randomly chosen MonsterFlyEffect at random intervals of randomTimeInit.x
 * to randomTimeInit.y seconds. randomTime doubles as a flag: zero means "choose now and roll a new
 * wait".
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// 怪物飞行特效Manager
    /// </summary>
    public class MonsterFlyEffectManager : MonoBehaviour
    {
        public MonsterFlyEffect[] monsterFlyEffects;

        public Vector2 randomTimeInit = new Vector2(0.3f,0.5f);
        List<int> existEffect = new List<int>();
        private List<int> cacheEffect = new List<int>();
        private float randomTime;
        private float timer;
        private int tempSelect;

        void Start()
        {
            cacheEffect.Clear();
            for (int i = 0; i < monsterFlyEffects.Length; i++)
            {
                cacheEffect.Add(i);
            }
        }

        void Update()
        {
            if (randomTime == 0)
            {
                timer = 0;
                randomTime = Random.Range(randomTimeInit.x, randomTimeInit.y);
                // cacheEffect never shrinks, so the same effect can be chosen again, even
                // mid-flight, where SetTrail(true) just keeps it flying.
                tempSelect = Random.Range(0, cacheEffect.Count);
                monsterFlyEffects[cacheEffect[tempSelect]].SetTrail(true);
            }
            if(timer >= randomTime)
            {
                // Cleared here so that the next frame makes a new choice and resets timer.
                randomTime = 0;
            }
            timer += Time.deltaTime;
        }
    }
}
