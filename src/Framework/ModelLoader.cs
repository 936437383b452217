/*
 * Loads a model prefab by path, either at once or through a coroutine on Main. It keeps a single
 * instance in modelObject under m_Parent and calls OnLoad after each change so subclasses and the
 * optional callback can react. m_Path tracks the path being shown or loaded, and a repeat request
 * for the same path is ignored. Starting a load for a different path stops the pending request.
 */
using UnityEngine;
using System;
using System.Collections;


namespace Framework
{
    public class ModelLoader
    {
        public GameObject modelObject;

        protected Transform m_Parent;

        Action<GameObject> m_LoadCallback;

        string m_Path;

        /// <summary>
        /// The pending async request; null when no async load is in flight.
        /// </summary>
        InstantiateRequest m_LoadingRequest;

        public string Path { get { return m_Path; } }

        public ModelLoader(Transform parent, Action<GameObject> callback)
        {
            m_Parent = parent;

            m_LoadCallback = callback;
        }

        public ModelLoader()
        {
        }

        /// <summary>
        /// The synchronous path disposes any pending request and the current model, then
        /// instantiates under m_Parent, passing cacheTime through. A null or empty path leaves no
        /// model, and OnLoad still runs, so the callback receives null.
        /// </summary>
        public void Load(string path, float cacheTime = -1)
        {
            // A null path on a fresh loader returns here without calling OnLoad, since m_Path
            // starts out null.
            if (m_Path == path)
            {
                return;
            }

            StopLoad();

            DestroyModel();

            m_Path = path;


            if (!string.IsNullOrEmpty(path))
            {
                modelObject = ResourceManager.Instantiate(path, m_Parent, false, cacheTime);
            }

            OnLoad();
        }

        public void LoadAsync(string path, float cacheTime = -1)
        {
            if (m_Path == path)
            {
                return;
            }

            // A pending request for the same path is left running; a pending request for another
            // path is disposed.
            if (m_LoadingRequest != null)
            {
                if (m_LoadingRequest.path == path) return;
                StopLoad();
            }


            // An empty path clears the model and reports it at once, without starting a coroutine.
            if (string.IsNullOrEmpty(path))
            {
                DestroyModel();
                OnLoad();
                return;
            }

            // m_Path is set before the load completes, so a repeated call for this path returns
            // early while loading; the old model stays visible until the new one arrives.
            m_Path = path;
            Main.instance.StartCoroutine(DoLoad(path, cacheTime));
        }

        IEnumerator DoLoad(string path, float cacheTime)
        {
            m_LoadingRequest = ResourceManager.InstantiateAsync(path, m_Parent, false, cacheTime);
            yield return m_LoadingRequest;

            // If StopLoad has cleared or disposed the request, the coroutine ends without touching
            // the model.
            if (m_LoadingRequest == null || m_LoadingRequest.disposed)
                yield break;

            // On an error m_Path is cleared so the same path can be requested again, and the
            // previous model is kept.
            if (m_LoadingRequest.isError)
            {
                Debug.LogErrorFormat("load {0} error:{1}", m_LoadingRequest.path, m_LoadingRequest.error);
                m_LoadingRequest = null;
                m_Path = null;
                yield break;
            }

            if (!m_LoadingRequest.isDone)
                yield break;

            // The old model is destroyed only now. DestroyModel clears m_Path, so the next line
            // sets it again.
            DestroyModel();
            m_Path = path;
            modelObject = m_LoadingRequest.gameObject;
            m_LoadingRequest = null;

            // The instance is reparented if needed and reset to the parent's origin with no
            // rotation.
            var trans = modelObject.transform;
            if (trans.parent != m_Parent)
                trans.SetParent(m_Parent, false);
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;

            OnLoad();
        }

        /// <summary>
        /// Adopts an existing object as the model without destroying the current one or stopping a
        /// pending load; obj must not be null, since its transform is read.
        /// </summary>
        public void SetModelObj(string path, GameObject obj)
        {
            m_Path = path;
            modelObject = obj;

            var trans = modelObject.transform;
            if (trans.parent != m_Parent)
                trans.SetParent(m_Parent, false);
            trans.localPosition = Vector3.zero;
            trans.localRotation = Quaternion.identity;

            OnLoad();
        }


        /// <summary>
        /// Disposing and clearing the request makes a running DoLoad exit without applying its
        /// result.
        /// </summary>
        public void StopLoad()
        {
            if (m_LoadingRequest != null)
            {
                m_LoadingRequest.Dispose();
                m_LoadingRequest = null;
            }
        }

        public virtual void DestroyModel()
        {
            if (modelObject)
            {
                ObjectEx.Destroy(modelObject);
                modelObject = null;
                // The path is only cleared when a model existed.
                m_Path = null;
            }
        }

        /// <summary>
        /// Hands the model to the caller without destroying it. Afterwards the loader holds no
        /// model and no path, so the same path can be loaded again.
        /// </summary>
        public virtual GameObject RemoveModelObj()
        {
            StopLoad();
            GameObject go = null;
            if (modelObject)
            {
                go = modelObject;
                modelObject = null;
                m_Path = null;
            }
            return go;
        }

        /// <summary>
        /// The base reaction to any load or clear; the callback receives null when no model is
        /// present.
        /// </summary>
        protected virtual void OnLoad()
        {
            if (m_LoadCallback != null)
            {
                m_LoadCallback(modelObject);
            }
        }

        public virtual void Destroy()
        {
            StopLoad();

            DestroyModel();
        }
    }
}
