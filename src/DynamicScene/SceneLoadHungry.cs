/*
 * Shows and hides scene objects by borrowing GameObjects from per-path pools in m_Cache instead of
 * creating them. When a pool is empty, OnShow takes the prefab from an object in
 * m_LoadedObjectLinkedList that is flagged Old and has the same resource path. OnHide hands the
 * prefab back to its pool.
 */
using System.Collections.Generic;
using Framework;
using UnityEngine;

namespace DynamicScene
{
    public class SceneLoadHungry : SceneLoadBase
    {
        int count = 0;
        public GameObject Load(string path)
        {
            if (null == m_Cache)
                return null;

            // Indexing the dictionary throws KeyNotFoundException when no pool was set up for this
            // path.
            return m_Cache[path].Load();
        }

        public void UnLoad(string path, GameObject obj)
        {
            if (null == m_Cache)
                return;
            m_Cache[path].UnLoad(obj);
        }
        protected override void OnHide(SceneObject obj)
        {
            if (obj.LoadPrefab)
            {
                // The prefab must go back to the pool before obj.OnHide(), because that call
                // clears LoadPrefab.
                UnLoad(obj.TargetInfo.ResPath, obj.LoadPrefab);
                obj.OnHide();
            }
        }
        protected override bool OnShow(SceneObject obj, Transform trans)
        {

            if (obj.LoadPrefab == null)
            {
                obj.LoadPrefab = Load(obj.TargetInfo.ResPath);
            }

            if (obj.LoadPrefab == null)
            {
                SceneObject oldObj = FindOldSceneObject(obj.TargetInfo.ResPath);
                if (oldObj != null)
                {
                    // The prefab is copied before oldObj.OnHide(), because that call sets
                    // oldObj.LoadPrefab to null. The old object is then flagged None.
                    obj.LoadPrefab = oldObj.LoadPrefab;
                    oldObj.OnHide();
                    oldObj.Flag = SceneObject.CreateFlag.None;
                }
                else
                {
                    if(!MuInterface.Instance.IsExternalNet())
                        Debug.LogError("还是没找到" + obj.TargetInfo.ResPath);
                }
            }
            // Passes no parent, and the result is true whether or not a prefab was found.
            bool ret = obj.OnShow(null);
            return ret;
        }

        protected SceneObject FindOldSceneObject(string resPath)
        {
            if (m_LoadedObjectLinkedList == null)
                return null;
            LinkedListNode<SceneObject> node = m_LoadedObjectLinkedList.First;
            SceneObject retObj = null;

            // Stops at the first match and unlinks that node from the loaded list, so the same
            // object cannot be taken again.
            while (node != null && retObj == null)
            {
                SceneObject go = node.Value;
                if (go.Flag == SceneObject.CreateFlag.Old && go.TargetInfo.ResPath == resPath)
                {
                    retObj = go;
                    LinkedListNode<SceneObject> nextNode = node.Next;
                    m_LoadedObjectLinkedList.Remove(node);
                    node = nextNode;
                }
                else
                {
                    node = node.Next;
                }
            }
            return retObj;
        }
    }
}
