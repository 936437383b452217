/*
 * Wraps a ModelLoader around a container GameObject that is either created under a parent or
 * supplied, and that becomes the parent of every loaded model. After each load the model gets the
 * chosen layer, if one was set, and is passed with a null name to the optional callback. Destroy
 * removes the model and the container. DestroyKeepModelObject stops loading and destroys only the
 * container without clearing modelObject.
 */
using UnityEngine;
using System;

namespace Framework
{
    public class GameModel : ModelLoader
    {
        Action<GameObject, string> m_LoadCallback;

        /// <summary>
        /// -1 means no layer has been chosen; RefreshLayer ignores negative values.
        /// </summary>
        int m_Layer = -1;

        public GameObject gameObject;
        public Transform transform;

        public GameModel(string name, Transform parent, Action<GameObject, string> loadCallback = null)
            : base(parent, null)
        {
            // The container is parented with worldPositionStays false and then used as m_Parent,
            // so loaded models sit under it rather than under the given parent.
            gameObject = new GameObject(name);
            transform = gameObject.transform;
            transform.SetParent(parent, false);
            m_Parent = transform;
            m_LoadCallback = loadCallback;
        }

        /// <summary>
        /// Uses ModelLoader's parameterless constructor, so the base callback stays null and only
        /// m_LoadCallback fires.
        /// </summary>
        public GameModel(GameObject _gameObject, Action<GameObject, string> loadCallback = null)
        {
            gameObject = _gameObject;
            transform = gameObject.transform;
            m_Parent = transform;
            m_LoadCallback = loadCallback;
        }

        public override void Destroy()
        {
            // base.Destroy stops any load and destroys the model first; the container is destroyed
            // afterwards.
            base.Destroy();

            if (gameObject)
            {
                ObjectEx.Destroy(gameObject);
                gameObject = null;
                transform = null;
            }

            if (m_LoadCallback != null)
            {
                m_LoadCallback = null;
            }
        }

        public void DestroyKeepModelObject()
        {
            // Unlike Destroy, this does not call DestroyModel, so modelObject and the path stay
            // set.
            StopLoad();

            if (gameObject)
            {
                ObjectEx.Destroy(gameObject);
                gameObject = null;
                transform = null;
            }
        }

        public override void DestroyModel()
        {
            base.DestroyModel();
        }

        public void SetLayer(int layer)
        {
            // The layer applies to the container now and to each model as it loads; a negative
            // layer is stored but never applied.
            m_Layer = layer;
            RefreshLayer(gameObject);
        }

        void RefreshLayer(GameObject go)
        {
            if (go && m_Layer >= 0)
            {

                GameObjectEx.SetLayer(go, m_Layer);
            }
        }

        protected override void OnLoad()
        {
            // base.OnLoad invokes a null callback here, so only the overload below reports the
            // load.
            base.OnLoad();
            OnLoad(modelObject, null);
        }

        void OnLoad(GameObject go, string name)
        {

            RefreshLayer(go);

            if (m_LoadCallback != null)
            {
                m_LoadCallback(go, name);
            }
        }

        public void ClearCallBack()
        {
            if (m_LoadCallback != null)
            {
                m_LoadCallback = null;
            }
        }

    }
}
