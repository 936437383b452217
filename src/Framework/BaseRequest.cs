/*
 * Wraps a shared BaseTask as a handle that a coroutine can yield on, since MoveNext stays true
 * until the task is done. The constructor retains the task. Dispose releases it once and nulls the
 * field, after which every property reports a finished, failed request with no resource.
 * Completion callbacks go on the task and are also kept in m_Callback, so Dispose can detach them
 * while the task is still running.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System;

namespace Framework
{
    public class BaseRequest : IEnumerator, IDisposable
    {
        public BaseTask task;
  
        /// <summary>
        /// Holds the same delegates added to task.callback, so they can be removed again on
        /// Dispose.
        /// </summary>
        System.Action m_Callback;

        public BaseRequest(BaseTask task)
        {
            this.task = task;
            task.Retain();
        }

        /// <summary>
        /// 路径
        /// </summary>
        public string path
        {
            get
            {
                if (task == null)
                {
                    return string.Empty;
                }
                return task.path;
            }
        }

        /// <summary>
        /// 进度
        /// </summary>
        public float progress
        {
            get
            {
                if (task == null)
                {
                    return 0;
                }
                return task.progress;
            }
        }

        /// <summary>
        /// 是否正在加载
        /// </summary>
        public virtual bool isLoading
        {
            get
            {
                if (task == null)
                {
                    return false;
                }
                return task.isLoading;
            }
        }
        /// <summary>
        /// 是否加载完成
        /// </summary>
        public virtual bool isDone
        {
            get
            {
                if (task == null)
                {
                    // Having no task means the request was disposed; reporting it as done lets a
                    // coroutine yielding on it stop instead of waiting forever.
                    return true;
                }
                return task.isDone;
            }
        }

        public bool isError
        {
            get
            {
                if (task == null)
                {
                    return true;
                }
                return task.isError;
            }
        }

        public string error
        {
            get
            {
                if (task == null)
                {
                    return "request canceled";
                }
                return task.error;
            }
        }

        /// <summary>
        /// 是否已经销毁
        /// </summary>
        public bool disposed
        {
            get
            {
                return task == null;
            }
        }

        /// <summary>
        /// 资源
        /// </summary>
        public object res
        {
            get
            {
                if (task == null)
                {
                    return null;
                }
                return task.res;
            }
        }

        public UnityEngine.Object asset
        {
            get
            {
                // Null when the resource is not a UnityEngine.Object.
                return res as UnityEngine.Object;
            }
        }

        public object Current
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Unity resumes a coroutine that yields this object once per frame while this returns
        /// true; a disposed request ends the wait at once.
        /// </summary>
        public virtual bool MoveNext()
        {
            return !isDone;
        }

        public void Reset()
        {
        }

        public void Dispose()
        {
            if (task != null)
            {
                if (m_Callback != null)
                {
                    // Callbacks are removed only while the task is still loading; once it is done,
                    // the subscriptions stay on the task.
                    if (!task.isDone)
                    {
                        task.callback -= m_Callback;
                    }
                    m_Callback = null;
                }
                // Release balances the Retain in the constructor; nulling task makes a second
                // Dispose do nothing.
                task.Release();
                task = null;
            }
            m_Callback = null;
        }

        /// <summary>
        /// 加载完成回调
        /// </summary>
        /// <param name="callback"></param>
        public void AddAction(Action callback)
        {
            if (task == null)
            {
                return;
            }
            // A finished task runs the callback immediately and synchronously, without storing it.
            if (task.isDone)
            {
                callback();
            }
            else
            {
                m_Callback += callback;
                task.callback += callback;
            }
        }

        public void Disconnect(bool dispose=true)
        {
            if (task != null)
            {
                // With dispose left true, the request also releases its task after disconnecting.
                task.Disconnect();
            }
            if (dispose)
            {
                Dispose();
            }
        }
    }
}
