/*
 * Gives typed access to a DownloadTask through the shared request wrapper. Size, received bytes
 * and pause state are read from or written to the task, and yield zero or false when there is no
 * task.
 */
using System;

namespace Framework
{
    public class DownloadRequest : BaseRequest
    {
        public DownloadRequest(DownloadTask task)
            : base(task)
        {
        }

        public new DownloadTask task
        {
            get { return (DownloadTask)base.task; }
        }

        public int size
        {
            get
            {
                if (task == null)
                    return 0;
                return task.size;
            }
        }

        public int currentSize
        {
            get
            {
                if (task == null)
                    return 0;
                return task.currentSize;
            }
        }

        public bool isPaused
        {
            get
            {
                if (task == null)
                    return false;
                return task.isPaused;
            }
            set
            {
                if (task != null)
                    task.isPaused = value;
            }
        }

        /// <summary>
        /// Each call adds one more wrapper to the task's callback that passes this request with
        /// each chunk length; none is ever removed.
        /// </summary>
        public void AddDownloadDataCallback(Action<DownloadRequest,int> callback)
        {
            if (task == null)
                return;
            task.downloadDataCallback += (dataLength) =>
            {
                callback(this, dataLength);
            };
        }
    }
}
