using System.Collections.Generic;
using UnityEngine;

namespace DynamicScene
{
    /// <summary>
    /// Loads the scene objects around the detector and unloads the ones it left. Each pass marks the
    /// loaded objects Old; the trigger turns those still in range New and shows the ones that came
    /// into range; when the trigger finishes, the objects still Old are hidden (OutofBounds).
    /// </summary>
    public abstract class SceneLoadBase
    {
        protected Dictionary<string, CacheBase> m_Cache;
        protected LinkedList<SceneObject> m_LoadedObjectLinkedList = new LinkedList<SceneObject>();

        Transform m_Parent;
        TriggerHandle<SceneObject> m_OnTrigger;

        /// <summary>Sets the cache of one resource path (the hungry loader's pool of instances).</summary>
        public void AddCache(string resPath, CacheBase cache)
        {
            if (m_Cache == null)
                m_Cache = new Dictionary<string, CacheBase>();
            m_Cache[resPath] = cache;
        }

        /// <summary>Runs one pass over the objects around the detector; new instances go under parent.</summary>
        public void Trigger(ISeparate<SceneObject> separate, IDetector detector, Transform parent)
        {
            m_Parent = parent;
            foreach (SceneObject obj in m_LoadedObjectLinkedList)
                obj.Flag = SceneObject.CreateFlag.Old;
            if (m_OnTrigger == null)
                m_OnTrigger = OnTrigger;
            separate.Trigger(detector, m_OnTrigger);
        }

        void OnTrigger(SceneObject obj)
        {
            if (obj.Flag == SceneObject.CreateFlag.Old)
            {
                obj.Flag = SceneObject.CreateFlag.New;
                return;
            }
            OnShow(obj, m_Parent);
            if (obj.LoadPrefab != null)
                m_LoadedObjectLinkedList.AddLast(obj);
        }

        /// <summary>Hides the loaded objects that the last pass did not reach.</summary>
        public void OnTriggerFinish()
        {
            LinkedListNode<SceneObject> node = m_LoadedObjectLinkedList.First;
            while (node != null)
            {
                LinkedListNode<SceneObject> next = node.Next;
                SceneObject obj = node.Value;
                if (obj.Flag == SceneObject.CreateFlag.Old)
                {
                    m_LoadedObjectLinkedList.Remove(node);
                    OnHide(obj);
                    obj.Flag = SceneObject.CreateFlag.OutofBounds;
                }
                node = next;
            }
        }

        protected abstract void OnHide(SceneObject obj);
        protected abstract bool OnShow(SceneObject obj, Transform trans);
    }
}
