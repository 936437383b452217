/*
 * Keeps a first-in, first-out pool of ready-made GameObjects. Load takes an object from the front
 * of the list, and UnLoad deactivates an object and appends it to the back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DynamicScene
{
    public class ResCacehHungry : CacheBase
    {
        public LinkedList<GameObject> m_GameObjects;

        public ResCacehHungry(List<GameObject> gameobjects)
        {
            m_RefTimes = 0;
            m_GameObjects = new LinkedList<GameObject>();

            for (int i = 0; i < gameobjects.Count; i++)
            {
                m_GameObjects.AddLast(gameobjects[i]);
            }
        }

        public override GameObject Load()
        {
            // Returns null once the pool is empty. An object that went through UnLoad comes back
            // still inactive, so the caller has to activate it.
            LinkedListNode<GameObject> node = m_GameObjects.First;
            if (node != null)
            {

                m_GameObjects.Remove(node);


                return node.Value;
            }
            return null;
        }

        public override void UnLoad(GameObject obj)
        {
            obj.SetActive(false);
            m_GameObjects.AddLast(obj);
        }
    }
}
