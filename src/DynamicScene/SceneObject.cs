/*
 * Pairs one scene info record with the GameObject currently showing it. Assigning LoadPrefab
 * notifies a single release listener when it becomes null and a single load listener when it
 * becomes non-null. OnShow places the attached object using the info's rotation and size and a
 * cached position. SetActive moves that cached position instead of toggling the object, and the
 * loaders set and clear the prefab and read and write Flag.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace DynamicScene
{
    /// <summary>
    /// 加载完成后，表示此对象需要创建的角色的信息结合
    /// </summary>
    public class SceneObject : ISceneObject
    {
        public enum CreateFlag
        {
            /// <summary>
            /// 无
            /// </summary>
            None,
            /// <summary>
            /// 新的 
            /// </summary>
            New,
            /// <summary>
            /// 旧的不需要删除 
            /// </summary>
            Old,
            /// <summary>
            /// 超出了可见范围 
            /// </summary>
            OutofBounds,
        }
        public enum CreatingProcessFlag
        {
            /// <summary>
            /// 无
            /// </summary>
            None,
            /// <summary>
            /// 准备创建
            /// </summary>
            IsPrepareCreate,
            /// <summary>
            /// 准备销毁
            /// </summary>
            IsPrepareDestroy,
        }

        GameObject m_LoadedPrefab;              //加载的物体
        ISceneInfo m_TargetInfo;                    //目标信息
        float m_Weight = 0;

        private Dictionary<uint, System.Object> m_Nodes;
        /// <summary>
        /// Returns TargetInfo.Bounds, so the grid's Add and Remove both locate this type by the
        /// same center.
        /// </summary>
        public Bounds Bounds
        {
            get
            {
                return m_TargetInfo.Bounds;
            }
        }
        public float Weight
        {
            get
            {
                return m_Weight;
            }

            set
            {
                m_Weight = value;
            }
        }

        public ISceneInfo TargetInfo
        {
            get
            {
                return m_TargetInfo;
            }
        }

        public CreateFlag Flag { get; set; }
        public CreatingProcessFlag ProcessFlag { get; set; }

        // 数据加载出来监听
        public void RegisitOnLoaded(Action<SceneObject> onloaded)
        {
            // Replaces any previous listener, since only one is kept.
            this.onLoaded = onloaded;
        }
        // 取消监听
        public void UnregisitOnLoaded()
        {
            this.onLoaded = null;
        }
        // 数据移除 监听
        public void RegisitOnReleased(Action<SceneObject> onrelease)
        {
            this.onRelease = onrelease;
        }

        // 取消监听
        public void UnregisitOnReleased()
        {
            this.onRelease = null;
        }

        private Action<SceneObject> onLoaded;

        private Action<SceneObject> onRelease;

        /// <summary>
        /// The position used when showing the object. It is set from TargetInfo at construction and
        /// by SetActive, so after SetActive(false) a later OnShow places the object at (10000,
        /// 10000, 10000).
        /// </summary>
        private Vector3 curPos;

        public SceneObject(ISceneInfo obj)
        {
            m_Weight = 0;
            m_TargetInfo = obj;
            curPos = m_TargetInfo.Position;
        }

        public GameObject LoadPrefab
        {
            get
            {
                return m_LoadedPrefab;
            }
            set
            {
                AttatchGameObject(value);
            }
        }

        /// <summary>
        /// Reassigning the current object does nothing, so listeners are not fired twice. On null,
        /// onRelease runs before the field is cleared and can still read the old LoadPrefab.
        /// Swapping one object for another fires only onLoaded.
        /// </summary>
        private void AttatchGameObject(GameObject go)
        {
            if (m_LoadedPrefab == go)
                return;
            if (go == null)
            {
                if (onRelease != null)
                {
                    onRelease(this);
                }
            }
            m_LoadedPrefab = go;
            if (go!=null)
            {
                if (onLoaded != null)
                {
                    onLoaded(this);
                }
            }
        }

        /// <summary>
        /// Drops only the reference and the weight. Deactivating, pooling or destroying the object
        /// is left to the loader that calls this.
        /// </summary>
        public void OnHide()
        {
            Weight = 0;
            LoadPrefab = null;
        }

        public bool OnShow(Transform parent)
        {
            // The object is deactivated while its transform is set and activated last, so its
            // components are re-enabled already in place.
            if(LoadPrefab != null)
            {
                if(LoadPrefab.activeSelf)
                {
                    LoadPrefab.SetActive(false);
                }
                if (parent != null)
                {
                    LoadPrefab.transform.SetParent(parent);
                }
                LoadPrefab.transform.position = curPos;
                LoadPrefab.transform.eulerAngles = m_TargetInfo.Rotation;
                LoadPrefab.transform.localScale = m_TargetInfo.Size;
                LoadPrefab.SetActive(true);
                Flag = CreateFlag.New;
                // 设置地编数据到场景
                int mapPosX0 = (int)LoadPrefab.transform.position.x;
                int mapPosZ0 = (int)LoadPrefab.transform.position.z;
                if (Framework.SceneTileData.instance != null)
                    Framework.SceneTileData.instance.AddSceneObjectByMapPos(mapPosX0, mapPosZ0, LoadPrefab);
            }
            // Returns true even when no object is attached.
            return true;
        }


        public void SetActive(bool active)
        {
            if (active)
            {
                curPos = TargetInfo.Position;
            }
            else
            {
                // Moves the object far off instead of deactivating it. Vector3.one * 10000 is
                // (10000, 10000, 10000).
                curPos = Vector3.one * 10000;
            }
            if (LoadPrefab != null)
            {
                LoadPrefab.transform.position = curPos;
            }
        }
    }
}
