/*
 * Gives Lua and C# one lazily created NetManager that holds no connection state of its own. It
 * forwards every call unchanged to Main.instance.net, so connect callbacks, the receive and
 * disconnect handlers and the per-frame Update all land on that object.
 */
using System;
using UnityEngine;


namespace Framework
{
	public class NetManager
	{
		protected static NetManager m_Instance;
		/// <summary>
		/// Created on first read and kept for the rest of the run.
		/// </summary>
		public static NetManager instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new NetManager();
				}
				return m_Instance;
			}
		}

        public void Update() {
            Main.instance.net.Update();
        }

        public bool IsConnect() {
            return Main.instance.net.IsConnect();
        }

        public void Connect(string host, int port, Action<bool> callback = null, float timeout = 5f) {
            Main.instance.net.Connect(host, port, callback, timeout);
        }

        public void Close() {
            Main.instance.net.Close();
        }

        public void Send(int id, byte[] bytes) {
            Main.instance.net.Send(id, bytes);
        }

        public void SetOnReceiveAction(Action<int, short, IntPtr, int> action) {
            Main.instance.net.SetOnReceiveAction(action);
        }

        public void SetOnDisconnectAction(Action action) {
            Main.instance.net.SetOnDisconnectAction(action);
        }
	}
}
