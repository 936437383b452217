/*
 * Loads each resource path's prefab once into a ResCacheLazy entry and instantiates a fresh copy
 * for each shown object. OnHide destroys that copy and unloads the path. The entry is released and
 * dropped once its RefTimes reaches zero or below.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DynamicScene
{
    public class SceneObjectLoadLazy : SceneLoadBase
    {
        public GameObject Load(string path)
        {
            if (m_Cache == null)
            {
                m_Cache = new Dictionary<string, CacheBase>();
            }

            if (!m_Cache.ContainsKey(path))
            {
                m_Cache[path] = new ResCacheLazy(path);
            }

            return m_Cache[path].Load();
        }

        public void UnLoad(string path)
        {
            if (null == m_Cache)
                return;
            if (!m_Cache.ContainsKey(path))
                return;
            m_Cache[path].UnLoad();

            if (m_Cache[path].RefTimes <= 0)
            {
                m_Cache[path].Release();
                m_Cache.Remove(path);
            }
        }
        protected override void OnHide(SceneObject obj)
        {
            if (obj.LoadPrefab)
            {
                // The instance is destroyed before obj.OnHide() clears the reference, and Unity
                // removes it at the end of the frame.
                GameObject.Destroy(obj.LoadPrefab);
                obj.OnHide();
                UnLoad(obj.TargetInfo.ResPath);
            }
        }
        /// <summary>
        /// Returns true only when a new instance was created. An object that already has one is
        /// only repositioned.
        /// </summary>
        protected override bool OnShow(SceneObject obj, Transform trans)
        {
            if (obj.LoadPrefab == null)
            {
                GameObject tempObj = Load(obj.TargetInfo.ResPath);
                obj.LoadPrefab = GameObject.Instantiate(tempObj);
                obj.OnShow(trans);
                return true;
            }
            else
            {
                obj.OnShow(trans);
                return false;
            }
        }
    }
}
