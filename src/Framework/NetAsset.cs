/*
 * Wraps a single TcpConnection behind the AbstractNet interface and forwards each call to it. For
 * Lua, SetOnReceiveAction wraps the given delegate in a LuaNetReceiver, which hands that delegate
 * a raw pointer to the received bytes.
 */
using System;
using XLua;

namespace Framework {
    public class LuaNetReceiver : INetReceiver {
        private readonly Action<int, short, IntPtr, int> m_OnReceive;

        public LuaNetReceiver(Action<int, short, IntPtr, int> onReceive) {
            m_OnReceive = onReceive;
        }

        public virtual unsafe void OnReceive(int id, short sequence, byte[] buffer, int size) {
            if (m_OnReceive != null) {
                // fixed pins the buffer only while the callback runs, so the IntPtr must not be
                // kept or used after the callback returns.
                fixed (byte* ptr = buffer) {
                    m_OnReceive(id, sequence, (IntPtr) ptr, size);
                }
            }
        }
        public virtual void OnReceive(INetPackage package) {
            // Packages carry no sequence number here, so 0 is passed.
            OnReceive(package.id, 0, package.body, package.bodyLength);
        }
    }
    public class NetAsset : AbstractNet {
        private TcpConnection m_tcp = new TcpConnection();
        public TcpConnection tcp => m_tcp;
        public override void Update() {
            m_tcp.Update();
        }
        public override bool IsConnect() {
            return m_tcp.IsConnect();
        }

        public override void Connect(string host, int port, Action<bool> callback = null, float timeout = 5) {
            m_tcp.Connect(host, port, callback, timeout);
        }

        public override void Close() {
            m_tcp.Close();
        }

        public override void Send(int id, byte[] bytes) {
            m_tcp.Send(id, bytes);
        }

        public override void SetOnReceiveAction(Action<int, short, IntPtr, int> action) {
            // Each call replaces the previous receiver on the connection.
            m_tcp.receiver = new LuaNetReceiver(action);
        }

        public override void SetOnDisconnectAction(Action action) {
            m_tcp.onDisconnect = action;
        }
    }
}
