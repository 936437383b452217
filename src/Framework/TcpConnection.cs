/*
 * Runs a non-blocking TCP client that Update drives each frame. Connect starts an async connect
 * with a deadline, Update polls it and then drains readable data, and Send writes framed packets
 * directly. Incoming bytes are appended to a growing buffer and split into packets, each a 10-byte
 * big-endian header plus a body, and every packet is handed to receiver. Close tears down the
 * socket and pending state without notifying anyone, while Disconnect, used on socket errors or
 * when the peer closes, also fires onDisconnect.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Framework
{
    public class TcpConnection
    {
        Socket m_Socket;
        public INetReceiver receiver = null;
        public Action onDisconnect = null;

        // body length (4) + message id (4) + flag (2)
        const int HeaderSize = 10;

        /// <summary>
        /// Scratch space for one Receive call; at most 8 KB is read per loop pass.
        /// </summary>
        byte[] m_ReadBuffer = new byte[1024 * 8];
        /// <summary>
        /// Holds bytes not yet parsed into whole packets; m_RecvLength counts the valid prefix, and
        /// Append grows the array when needed.
        /// </summary>
        byte[] m_RecvBuffer = new byte[1024 * 64];
        int m_RecvLength = 0;

        Action<bool> m_onConnectAction = null;
        /// <summary>
        /// Non-null only while a connect is pending, which makes Update poll it and IsConnect
        /// report false.
        /// </summary>
        IAsyncResult m_ConnectResult = null;
        /// <summary>
        /// Measured on realtimeSinceStartup, so Time.timeScale does not stretch the timeout.
        /// </summary>
        float m_ConnectDeadline = 0;

        public void Update()
        {
            if (m_Socket == null)
                return;

            if (m_ConnectResult != null)
            {
                UpdateConnecting();
                return;
            }

            if (!m_Socket.Connected)
                return;

            Receive();
        }

        public bool IsConnect()
        {
            return m_Socket != null && m_ConnectResult == null && m_Socket.Connected;
        }

        public void Connect(string host, int port, Action<bool> onConnect, float timeout = 5f)
        {
            // Closing first drops any earlier socket and its pending callback, so that earlier
            // callback is never called.
            Close();
            m_onConnectAction = onConnect;
            try
            {
                IPAddress[] addresses = Dns.GetHostAddresses(host);
                // Only the first resolved address is tried; an empty result throws and lands in
                // the catch.
                IPAddress address = addresses[0];
                m_Socket = new Socket(address.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                m_Socket.NoDelay = true;
                m_ConnectDeadline = Time.realtimeSinceStartup + timeout;
                m_ConnectResult = m_Socket.BeginConnect(address, port, null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                // On this path the callback runs with false before Connect returns.
                OnConnectFinished(false);
            }
        }

        public void Close()
        {
            m_ConnectResult = null;
            // Dropping the callback means a pending connect closed by hand never reports a result.
            m_onConnectAction = null;
            m_RecvLength = 0;
            if (m_Socket != null)
            {
                // Any Shutdown error is ignored, so the socket is still closed and cleared.
                try
                {
                    if (m_Socket.Connected)
                        m_Socket.Shutdown(SocketShutdown.Both);
                }
                catch (Exception)
                {
                }
                m_Socket.Close();
                m_Socket = null;
            }
        }

        public void Send(int msgId, byte[] data)
        {
            if (!IsConnect())
                return;

            int bodyLength = data == null ? 0 : data.Length;
            // Bytes 8 and 9 hold the flag and stay zero from array creation. For example, id 7
            // with a 3-byte body makes a 13-byte packet, 00 00 00 03 00 00 00 07 00 00, followed
            // by the body.
            byte[] packet = new byte[HeaderSize + bodyLength];
            // HostToNetworkOrder makes the length big-endian, matching how DispatchPackets reads
            // it back.
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(bodyLength)), 0, packet, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(msgId)), 0, packet, 4, 4);
            if (bodyLength > 0)
                Buffer.BlockCopy(data, 0, packet, HeaderSize, bodyLength);

            try
            {
                // A blocking send; only SocketException is caught, and it drops the connection
                // through Disconnect.
                m_Socket.Send(packet);
            }
            catch (SocketException e)
            {
                Debug.LogException(e);
                Disconnect();
            }
        }

        void UpdateConnecting()
        {
            if (m_ConnectResult.IsCompleted)
            {
                bool success = false;
                try
                {
                    // EndConnect throws if the attempt failed, which leaves success false.
                    m_Socket.EndConnect(m_ConnectResult);
                    success = m_Socket.Connected;
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
                OnConnectFinished(success);
            }
            else if (Time.realtimeSinceStartup >= m_ConnectDeadline)
            {
                OnConnectFinished(false);
            }
        }

        void OnConnectFinished(bool success)
        {
            // The callback and the pending result are cleared before the call, so the callback can
            // call Connect again without its new state being wiped.
            Action<bool> callback = m_onConnectAction;
            m_onConnectAction = null;
            m_ConnectResult = null;
            if (!success)
                Close();
            if (callback != null)
                callback(success);
        }

        void Receive()
        {
            try
            {
                // A zero-wait Poll never blocks, and the loop drains everything readable this
                // frame. The socket check stops once a callback has closed or replaced the socket.
                Socket socket = m_Socket;
                while (m_Socket != null && m_Socket == socket && m_Socket.Poll(0, SelectMode.SelectRead))
                {
                    // A socket that is readable with nothing available means the peer closed the
                    // connection.
                    if (m_Socket.Available == 0)
                    {
                        Disconnect();
                        return;
                    }

                    int count = m_Socket.Receive(m_ReadBuffer, 0, m_ReadBuffer.Length, SocketFlags.None);
                    // A zero-byte read is the other form of a peer close.
                    if (count <= 0)
                    {
                        Disconnect();
                        return;
                    }

                    Append(m_ReadBuffer, count);
                    DispatchPackets();
                }
            }
            catch (SocketException e)
            {
                Debug.LogException(e);
                Disconnect();
            }
        }

        void Append(byte[] data, int count)
        {
            if (m_RecvLength + count > m_RecvBuffer.Length)
            {
                // The buffer doubles or fits the data exactly, whichever is larger: 60 KB pending
                // plus 8 KB arriving in the 64 KB buffer gives 128 KB.
                byte[] larger = new byte[Math.Max(m_RecvBuffer.Length * 2, m_RecvLength + count)];
                Buffer.BlockCopy(m_RecvBuffer, 0, larger, 0, m_RecvLength);
                m_RecvBuffer = larger;
            }
            Buffer.BlockCopy(data, 0, m_RecvBuffer, m_RecvLength, count);
            m_RecvLength += count;
        }

        void DispatchPackets()
        {
            int offset = 0;
            Socket socket = m_Socket;
            while (m_RecvLength - offset >= HeaderSize)
            {
                int bodyLength = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(m_RecvBuffer, offset));
                // A negative length cannot be framed, so the stream is dropped.
                if (bodyLength < 0)
                {
                    Disconnect();
                    return;
                }
                // An incomplete body waits for more bytes, and its header is read again next time.
                if (m_RecvLength - offset - HeaderSize < bodyLength)
                    break;

                int msgId = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(m_RecvBuffer, offset + 4));
                short flag = IPAddress.NetworkToHostOrder(BitConverter.ToInt16(m_RecvBuffer, offset + 8));
                // Each body is a fresh copy, so receiver may keep it after the buffer is reused.
                byte[] body = new byte[bodyLength];
                Buffer.BlockCopy(m_RecvBuffer, offset + HeaderSize, body, 0, bodyLength);
                offset += HeaderSize + bodyLength;

                Deliver(msgId, flag, body);
                // Close already reset the buffer, so a callback that closed or replaced the
                // connection ends dispatch here.
                if (m_Socket == null || m_Socket != socket)
                    return;
            }

            // Unconsumed bytes move to the front. For example, with 25 bytes held and a first body
            // of 5 bytes, offset becomes 15; the next header claims 20 bytes but none follow, so
            // 10 bytes shift down and m_RecvLength becomes 10.
            if (offset > 0)
            {
                Buffer.BlockCopy(m_RecvBuffer, offset, m_RecvBuffer, 0, m_RecvLength - offset);
                m_RecvLength -= offset;
            }
        }

        void Deliver(int msgId, short flag, byte[] body)
        {
            if (receiver == null)
                return;

            receiver.OnReceive(msgId, flag, body, body.Length);
        }

        void Disconnect()
        {
            // Unlike a direct Close, this path notifies onDisconnect, after the state has already
            // been reset.
            Close();
            if (onDisconnect != null)
                onDisconnect();
        }
    }
}
