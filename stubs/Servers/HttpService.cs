// Stand-in servers: the HTTP listener that the HTTP services share. It listens on 127.0.0.1 (port 0
// picks a free port) and hands each request to the service on a worker thread.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Servers
{
    public abstract class HttpService : IDisposable
    {
        readonly HttpListener m_Listener = new HttpListener();

        public int Port { get; private set; }
        public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

        protected HttpService(int port)
        {
            Port = port > 0 ? port : FreePort();
            m_Listener.Prefixes.Add(Url);
            m_Listener.Start();
            Task.Run(Listen);
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        async Task Listen()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext c;
                try { c = await m_Listener.GetContextAsync(); }
                catch (Exception) { return; }
                _ = Task.Run(() => Serve(c));
            }
        }

        void Serve(HttpListenerContext c)
        {
            try { Handle(c); }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                c.Response.StatusCode = 500;
            }
            finally { c.Response.Close(); }
        }

        protected abstract void Handle(HttpListenerContext c);

        protected static void Send(HttpListenerContext c, int status, string contentType, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            c.Response.StatusCode = status;
            c.Response.ContentType = contentType;
            c.Response.ContentLength64 = body.Length;
            c.Response.OutputStream.Write(body, 0, body.Length);
        }

        public virtual void Dispose()
        {
            if (m_Listener.IsListening) m_Listener.Stop();
            m_Listener.Close();
        }
    }
}
