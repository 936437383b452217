/*
 * Every countingTime seconds, chooses at random which child EffectTornado objects stay active. The
 * number kept is drawn from lineRandomCount, or zero while isZeroCount is set. Children are
 * gathered once in Start. EffectTornadoSmoke sets isZeroCount.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Framework
{
    public class EffectTornadoManager : MonoBehaviour
    {
        private EffectTornado[] tornadoList;
        [HideInInspector]
        public bool isZeroCount;
        [Tooltip("每多少时间改变一次")]
        public float countingTime = 1f;
        [Tooltip("随机个数")]        
        public Vector2Int lineRandomCount = new Vector2Int(1, 1);

        private List<int> randomValue = new List<int>();
        private List<int> listIndex = new List<int>();
        private float timer;
        private int tempIndex;
        private int randomCount;

        void Start()
        {
            tornadoList = GetComponentsInChildren<EffectTornado>();
        }

        void Update()
        {
            if (tornadoList == null)
            {
                return;
            }
            // The timer starts at 0, so the first Update chooses at once; frames spent counting
            // down return early.
            if(timer <= 0)
            {
                timer = countingTime;

                listIndex.Clear();
                for(int i = 0; i < tornadoList.Length; i++)
                {
                    listIndex.Add(i);
                }
            }
            else
            {
                timer -= Time.deltaTime;
                return;
            }

            randomValue.Clear();
            if(isZeroCount)
            {
                randomCount = 0;
            }
            else
            {
                randomCount = Random.Range(lineRandomCount.x, lineRandomCount.y + 1);
            }

            // Draws Length - randomCount distinct indices to hide, without replacement: with 5
            // tornadoes and randomCount 2, 3 are hidden and 2 shown. If randomCount is at least
            // Length, nothing is hidden.
            for(int i = 0; i < tornadoList.Length - randomCount; i++)
            {
                tempIndex = Random.Range(0, listIndex.Count);
                randomValue.Add(listIndex[tempIndex]);

                listIndex.RemoveAt(tempIndex);
            }
            for(int i = 0; i < tornadoList.Length; i++)
            {
                tornadoList[i].gameObject.SetActive(randomValue.Contains(i) ? false : true);
            }
        }
    }
}
