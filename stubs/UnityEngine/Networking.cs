// Stand-in for the Unity engine (a host program, not rebuilt): UnityWebRequest over HttpClient and
// plain file paths, with its download handlers. Transfers run on a worker; status and data reach the
// handlers on the main thread, once a frame, as in Unity. The one setting UNITY_URL_MAP
// ("prefix=replacement;prefix=replacement") points fixed hosts at this machine.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequest : IDisposable
    {
        public enum Result { InProgress, Success, ConnectionError, ProtocolError, DataProcessingError }

        public const string kHttpVerbGET = "GET";
        public const string kHttpVerbPOST = "POST";
        static readonly HttpClient s_Http = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };

        readonly Dictionary<string, string> m_Headers = new Dictionary<string, string>();
        readonly ConcurrentQueue<Action> m_Main = new ConcurrentQueue<Action>();
        CancellationTokenSource m_Cancel;
        UnityWebRequestAsyncOperation m_Op;
        bool m_Disposed;

        public string url { get; set; }
        public string method { get; set; } = kHttpVerbGET;
        public int timeout { get; set; }
        public DownloadHandler downloadHandler { get; set; }
        public UploadHandler uploadHandler { get; set; }
        public bool disposeDownloadHandlerOnDispose { get; set; } = true;
        public long responseCode { get; private set; }
        public string error { get; private set; }
        public bool isDone { get; private set; }
        public Result result { get; private set; }
        public ulong downloadedBytes { get; private set; }
        public bool isNetworkError { get { return result == Result.ConnectionError; } }
        public bool isHttpError { get { return result == Result.ProtocolError; } }
        public float downloadProgress { get { return isDone ? 1f : downloadHandler != null ? downloadHandler.Progress : 0f; } }

        public UnityWebRequest() { }
        public UnityWebRequest(string url) { this.url = url; }
        public UnityWebRequest(string url, string method) { this.url = url; this.method = method; }
        public UnityWebRequest(string url, string method, DownloadHandler downloadHandler, UploadHandler uploadHandler)
        {
            this.url = url;
            this.method = method;
            this.downloadHandler = downloadHandler;
            this.uploadHandler = uploadHandler;
        }

        public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, kHttpVerbGET, new DownloadHandlerBuffer(), null); }
        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(formData.data));
            r.uploadHandler.contentType = "application/x-www-form-urlencoded";
            return r;
        }
        public static UnityWebRequest Post(string uri, string postData)
        {
            UnityWebRequest r = new UnityWebRequest(uri, kHttpVerbPOST, new DownloadHandlerBuffer(), new UploadHandlerRaw(Encoding.UTF8.GetBytes(postData ?? "")));
            r.uploadHandler.contentType = "application/x-www-form-urlencoded";
            return r;
        }

        public void SetRequestHeader(string name, string value) { m_Headers[name] = value; }

        /// <summary>Applies UNITY_URL_MAP: the first prefix that matches is replaced.</summary>
        public static string MapUrl(string url)
        {
            string map = Environment.GetEnvironmentVariable("UNITY_URL_MAP");
            if (string.IsNullOrEmpty(map) || url == null) return url;
            foreach (string pair in map.Split(';'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0 && url.StartsWith(pair.Substring(0, eq), StringComparison.Ordinal))
                    return pair.Substring(eq + 1) + url.Substring(eq);
            }
            return url;
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            m_Op = new UnityWebRequestAsyncOperation { webRequest = this };
            m_Cancel = new CancellationTokenSource();
            if (timeout > 0) m_Cancel.CancelAfter(TimeSpan.FromSeconds(timeout));
            string target = MapUrl(url);
            CancellationToken token = m_Cancel.Token;
            Task.Run(() => Transfer(target, token));
            PlayerLoop.AddPump(Pump);
            return m_Op;
        }

        bool Pump()
        {
            Action a;
            while (!isDone && m_Main.TryDequeue(out a))
            {
                if (m_Disposed) continue;
                try { a(); }
                catch (Exception e) { Debug.LogException(e); }
            }
            return !isDone;
        }

        void Post(Action a) { m_Main.Enqueue(a); }

        async Task Transfer(string target, CancellationToken token)
        {
            Result res = Result.Success;
            string err = null;
            try
            {
                bool http = target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
                Stream body;
                HttpResponseMessage response = null;
                if (http)
                {
                    HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), target);
                    if (uploadHandler != null && uploadHandler.data != null)
                    {
                        req.Content = new ByteArrayContent(uploadHandler.data);
                        req.Content.Headers.TryAddWithoutValidation("Content-Type", uploadHandler.contentType ?? "application/octet-stream");
                    }
                    foreach (KeyValuePair<string, string> h in m_Headers)
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    response = await s_Http.SendAsync(req, HttpCompletionOption.ResponseHeadersRead, token);
                    long code = (long)response.StatusCode;
                    ulong length = (ulong)(response.Content.Headers.ContentLength ?? 0);
                    Post(() => { responseCode = code; if (downloadHandler != null) downloadHandler.OnContentLength(length); });
                    if (code >= 400)
                    {
                        res = Result.ProtocolError;
                        err = "HTTP/1.1 " + code + " " + response.ReasonPhrase;
                    }
                    body = await response.Content.ReadAsStreamAsync(token);
                }
                else
                {
                    string path = target.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? new Uri(target).LocalPath : target;
                    body = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    ulong length = (ulong)body.Length;
                    Post(() => { responseCode = 200; if (downloadHandler != null) downloadHandler.OnContentLength(length); });
                }
                using (body)
                using (response)
                {
                    byte[] buffer = new byte[16384];
                    int n;
                    while ((n = await body.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                    {
                        byte[] chunk = new byte[n];
                        Buffer.BlockCopy(buffer, 0, chunk, 0, n);
                        Post(() =>
                        {
                            downloadedBytes += (ulong)chunk.Length;
                            if (downloadHandler != null && !downloadHandler.OnData(chunk, chunk.Length)) Abort();
                        });
                    }
                }
            }
            catch (OperationCanceledException)
            {
                res = Result.ConnectionError;
                err = m_Aborted ? "Request aborted" : "Request timeout";
            }
            catch (Exception e)
            {
                res = Result.ConnectionError;
                err = e is FileNotFoundException || e is DirectoryNotFoundException ? "Cannot connect to destination host" : e.Message;
            }
            Post(() =>
            {
                if (m_Aborted && res == Result.Success)
                {
                    res = Result.ConnectionError;
                    err = "Request aborted";
                }
                result = res;
                error = err;
                if (downloadHandler != null) downloadHandler.OnComplete(res == Result.Success);
                isDone = true;
                m_Op.SetDone();
            });
        }

        volatile bool m_Aborted;
        public void Abort()
        {
            m_Aborted = true;
            if (m_Cancel != null) m_Cancel.Cancel();
        }

        public void Dispose()
        {
            if (m_Disposed) return;
            if (m_Op != null && !isDone) Abort();
            m_Disposed = true;
            if (disposeDownloadHandlerOnDispose && downloadHandler != null) downloadHandler.Dispose();
        }
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
        public UnityWebRequest webRequest { get; internal set; }
    }

    public class DownloadHandler : IDisposable
    {
        public byte[] data { get { return GetData(); } }
        public string text { get { return GetText(); } }
        public bool isDone { get; private set; }
        public string error { get; internal set; }
        internal float Progress { get { return GetProgress(); } }

        protected virtual byte[] GetData() { return null; }
        protected virtual string GetText()
        {
            byte[] d = GetData();
            return d == null ? null : Encoding.UTF8.GetString(d);
        }
        protected virtual float GetProgress() { return 0f; }
        internal virtual void OnContentLength(ulong contentLength) { }
        internal virtual bool OnData(byte[] data, int length) { return true; }
        internal virtual void OnComplete(bool success) { isDone = true; }
        public virtual void Dispose() { }
    }

    public sealed class DownloadHandlerBuffer : DownloadHandler
    {
        readonly MemoryStream m_Data = new MemoryStream();
        ulong m_Expected;
        protected override byte[] GetData() { return m_Data.ToArray(); }
        protected override float GetProgress() { return m_Expected == 0 ? 0f : m_Data.Length / (float)m_Expected; }
        internal override void OnContentLength(ulong contentLength) { m_Expected = contentLength; }
        internal override bool OnData(byte[] data, int length)
        {
            m_Data.Write(data, 0, length);
            return true;
        }
    }

    public class DownloadHandlerScript : DownloadHandler
    {
        public DownloadHandlerScript() { }
        /// <summary>
        /// The preallocated buffer is ignored in this stub: each ReceiveData call gets a new array
        /// holding exactly dataLength bytes. Unity instead delivers data inside the buffer passed
        /// here, reusing it across calls, with dataLength marking how many bytes are valid.
        /// </summary>
        public DownloadHandlerScript(byte[] preallocatedBuffer) { }
        protected virtual bool ReceiveData(byte[] data, int dataLength) { return true; }
        protected virtual void ReceiveContentLengthHeader(ulong contentLength) { }
        protected virtual void CompleteContent() { }
        internal override void OnContentLength(ulong contentLength) { ReceiveContentLengthHeader(contentLength); }
        internal override bool OnData(byte[] data, int length) { return ReceiveData(data, length); }
        internal override void OnComplete(bool success)
        {
            CompleteContent();
            base.OnComplete(success);
        }
    }

    public sealed class DownloadHandlerFile : DownloadHandler
    {
        readonly string m_Path;
        FileStream m_File;
        public bool removeFileOnAbort { get; set; }
        public DownloadHandlerFile(string path) { m_Path = path; }
        internal override bool OnData(byte[] data, int length)
        {
            if (m_File == null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(m_Path)));
                m_File = new FileStream(m_Path, FileMode.Create, FileAccess.Write);
            }
            m_File.Write(data, 0, length);
            return true;
        }
        internal override void OnComplete(bool success)
        {
            if (m_File == null && success) File.WriteAllBytes(m_Path, new byte[0]);
            Dispose();
            if (!success && removeFileOnAbort && File.Exists(m_Path)) File.Delete(m_Path);
            base.OnComplete(success);
        }
        public override void Dispose()
        {
            if (m_File != null) m_File.Dispose();
            m_File = null;
        }
    }

    public class UploadHandler : IDisposable
    {
        public byte[] data { get; protected set; }
        public string contentType { get; set; }
        public virtual void Dispose() { }
    }

    public sealed class UploadHandlerRaw : UploadHandler
    {
        public UploadHandlerRaw(byte[] data) { this.data = data; }
    }
}

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }
        public byte[] data
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, string> f in m_Fields)
                {
                    if (sb.Length > 0) sb.Append('&');
                    sb.Append(Uri.EscapeDataString(f.Key)).Append('=').Append(Uri.EscapeDataString(f.Value));
                }
                return Encoding.UTF8.GetBytes(sb.ToString());
            }
        }
    }
}
