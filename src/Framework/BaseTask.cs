using System;
using System.Collections;
using UnityEngine;

namespace Framework
{
    /// <summary>
    /// One load shared by every request on it. After Init the count is 1, the reference of the
    /// manager that created the task; each BaseRequest adds one, and the task is destroyed when the
    /// count reaches 0.
    /// </summary>
    public abstract class BaseTask
    {
        public string path;
        public int refCount;
        public object res;
        public string error;
        public bool isLoading;
        public bool isDone;
        public bool isError;
        /// <summary>
        /// Called once when the task finishes, done or failed.
        /// </summary>
        public Action callback;
        private Coroutine m_Coroutine;
        private bool m_Destroyed;

        public virtual float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        public void Init(string path)
        {
            this.path = path;
            refCount = 1;
            res = null;
            error = null;
            isLoading = false;
            isDone = false;
            isError = false;
            callback = null;
            m_Destroyed = false;
        }

        /// <summary>
        /// A sync load of a task still loading async stops that load and does it now. A destroyed
        /// task loads nothing.
        /// </summary>
        public void Load(bool async)
        {
            if (isDone || m_Destroyed || isLoading && async)
                return;
            if (isLoading)
                StopLoad();
            if (async)
            {
                isLoading = true;
                m_Coroutine = ResourceManager.Coroutine(LoadAsync());
            }
            else
            {
                LoadSync();
            }
        }

        protected virtual void LoadSync()
        {
        }

        protected virtual IEnumerator LoadAsync()
        {
            yield break;
        }

        public void SetDone(object res)
        {
            this.res = res;
            Finish();
        }

        public void SetError(string error)
        {
            this.error = error;
            isError = true;
            Finish();
        }

        private void Finish()
        {
            isLoading = false;
            isDone = true;
            Action cb = callback;
            callback = null;
            if (cb != null)
                cb();
        }

        public void Retain()
        {
            refCount++;
        }

        public virtual void Release()
        {
            refCount--;
            if (refCount <= 0 && !m_Destroyed)
                Destroy();
        }

        /// <summary>
        /// Stops the load and drops the result. A second call does nothing more.
        /// </summary>
        public virtual void Destroy()
        {
            m_Destroyed = true;
            StopLoad();
            res = null;
            callback = null;
        }

        public virtual void StopLoad()
        {
            if (m_Coroutine != null && Main.instance)
                Main.instance.StopCoroutine(m_Coroutine);
            m_Coroutine = null;
            isLoading = false;
        }

        public virtual void Disconnect()
        {
        }
    }
}
