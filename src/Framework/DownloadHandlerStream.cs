/*
 * Streams a web response straight into a stream owned by the caller. It counts the bytes and
 * reports each chunk's length to a callback. A response status of 400 or above makes it refuse the
 * body.
 */
using System;
using System.IO;
using UnityEngine.Networking;

namespace Framework
{
    public class DownloadHandlerStream : DownloadHandlerScript
    {
        /// <summary>
        /// size is the full file length, and currentSize starts at the bytes already on disk, so
        /// progress covers a resumed transfer: 300 of 1000 already present plus 200 received gives
        /// 0.5.
        /// </summary>
        public int size;
        public int currentSize;

        private UnityWebRequest m_WebRequest;
        private Stream m_Stream;
        private Action<int> m_OnReceiveData;
        private bool m_IsError;

        public DownloadHandlerStream(UnityWebRequest webRequest, Stream stream, int size, int currentSize, Action<int> onReceiveData)
        {
            this.size = size;
            this.currentSize = currentSize;
            this.m_WebRequest = webRequest;
            this.m_Stream = stream;
            this.m_OnReceiveData = onReceiveData;
        }
        protected override float GetProgress()
        {
            if (size != 0)
                return currentSize / (float)size;
            return 0;
        }

        protected override void ReceiveContentLengthHeader(ulong contentLength)
        {
            // Marks the error here so that ReceiveData returns false for the body and writes
            // nothing to the stream.
            if (m_WebRequest.responseCode >= 400)
            {
                m_IsError = true;
                return;
            }
            base.ReceiveContentLengthHeader(contentLength);
        }

        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            if (m_IsError)
                return false;
            m_Stream.Write(data, 0, dataLength);
            // Flushed after each chunk so the file on disk keeps up with currentSize if the
            // transfer stops midway.
            m_Stream.Flush();
            currentSize += dataLength;
            if(m_OnReceiveData != null)
            {
                m_OnReceiveData.Invoke(dataLength);
            }
            return base.ReceiveData(data, dataLength);
        }
    }
}
