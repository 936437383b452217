/*
 * Awake builds the spatial index from every non-null block of the map and picks a loader. It hides
 * the placed pools and registers them with that loader, then hands the loader's finish callback to
 * the index. LateUpdate runs one load pass per frame, with this transform as the parent of new
 * instances. The static instance refers to the Example that woke last, and FindSceneObjectByInfo
 * searches the same index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DynamicScene
{
    /// <summary>
    /// Streams the scene objects of a SceneObjectsMap around the detector. Objects whose group has
    /// instances placed in the scene (staticObjects) are shown from that pool (SceneLoadHungry);
    /// otherwise each is instantiated from Resources at the group's path (SceneObjectLoadLazy).
    /// </summary>
    public class Example : MonoBehaviour
    {
        public static Example instance;

        public SceneObjectsMap map;
        public SceneDetectorBase detector;
        public TreeType treeType;
        /// <summary>Resource path of a group, formatted with its groupId.</summary>
        public string resPathFormat = "{0}";
        public List<SceneObjectsMap.StaticObjects> staticObjects;

        private ISeparate<SceneObject> m_Separate;
        private SceneLoadBase m_Loader;

        void Awake()
        {
            instance = this;
            // Without an assigned detector, a position detector is created at runtime as a
            // ScriptableObject.
            if (detector == null)
                detector = ScriptableObject.CreateInstance<SceneDectectorPos>();

            // The switch has only a default case, so every treeType value builds a block list over
            // the map.
            switch (treeType)
            {
                default:
                    m_Separate = new SceneBlockList<SceneObject>(map);
                    break;
            }
            foreach (SceneObjectsMap.BlockObjectInfo block in map.BlockMap)
            {
                if (block == null)
                    continue;
                foreach (SceneObjectsMap.DynamicObjectInfo info in block.infoList)
                {
                    // Zero-size bounds make the index treat each object as a point at
                    // boundsCenter.
                    SceneInfo sceneInfo = new SceneInfo(new Bounds(info.boundsCenter, Vector3.zero), info.position,
                        info.rotation, info.scale, string.Format(resPathFormat, info.groupId), info.objectId);
                    m_Separate.Add(new SceneObject(sceneInfo));
                }
            }

            if (staticObjects != null && staticObjects.Count > 0)
            {
                m_Loader = new SceneLoadHungry();
                foreach (SceneObjectsMap.StaticObjects pool in staticObjects)
                {
                    foreach (GameObject go in pool.list)
                        go.SetActive(false);
                    // Pools are keyed with the same format as object paths: with "{0}" and groupId
                    // 7, both use "7".
                    m_Loader.AddCache(string.Format(resPathFormat, pool.groupId), new ResCacehHungry(pool.list));
                }
            }
            else
            {
                m_Loader = new SceneObjectLoadLazy();
            }
            m_Separate.RegistFinishAction(m_Loader.OnTriggerFinish);
        }

        void LateUpdate()
        {
            // Passes wait until the detector has a transform to follow.
            if (detector.detectorTrans == null)
                return;
            m_Loader.Trigger(m_Separate, detector, transform);
        }

        public SceneObject FindSceneObjectByInfo(int id, Vector3 pos)
        {
            return m_Separate.FindSceneObj(id, pos);
        }
    }
}
