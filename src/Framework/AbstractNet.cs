using System;
using UnityEngine;

namespace Framework {
    /// <summary>
    /// Base with no-op members. IsConnect stays false until a subclass overrides it.
    /// </summary>
    public abstract class AbstractNet : ScriptableObject {
        /// <summary>
        /// 更新
        /// </summary>
        public virtual void Update() {

        }
        /// <summary>
        /// 是否连接
        /// </summary>
        public virtual bool IsConnect() {
            return false;
        }

        /// <summary>
        /// 连接
        /// </summary>
        /// <param name="host"></param>
        /// <param name="port"></param>
        /// <param name="callback">成功/失败, 回调, 自动有超时检测</param>
        public virtual void Connect(string host, int port, Action<bool> callback = null, float timeout = 5f) {

        }

        /// <summary>
        /// 关闭连接
        /// </summary>
        public virtual void Close() {

        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="bytes"></param>
        public virtual void Send(int id, byte[] bytes) {

        }
        /// <summary>
        /// The handler receives id, sequence, body pointer and size, in the order LuaNetReceiver
        /// passes them.
        /// </summary>
        public virtual void SetOnReceiveAction(Action<int, short, IntPtr, int> action) {

        }
        public virtual void SetOnDisconnectAction(Action action) {

        }
    }
}
