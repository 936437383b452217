/*
 * Wraps a connected UdpClient whose datagrams are read on a background thread and handed to
 * onReceive on the thread that calls Update. Connect resolves the host, uses the first address and
 * starts Receive, which appends each datagram to m_Packages under a lock. Update must be called
 * regularly to drain that list. Close clears m_Udp, which makes the receive loop stop.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

// UDP工具类
public class UdpConnection
{
    UdpClient m_Udp;
    IPEndPoint m_RemoteIpEndPoint = new IPEndPoint(IPAddress.Any, 0);

    List<byte[]> m_Packages = new List<byte[]>();    // 接收到的消息包

    public Action<byte[]> onReceive;       // 接收消息回调

    public bool Connect(string host, int port)
    {
        IPAddress[] ips = null;
        try
        {
            ips = Dns.GetHostAddresses(host);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.ToString());
            return false;
        }

        if (ips == null || ips.Length == 0)
        {
            return false;
        }

        IPAddress ip = ips[0];
        try
        {
            m_Udp = new UdpClient();
            // Connecting sets the default remote, so Send needs no address.
            m_Udp.Connect(ip, port);

            Thread thread = new Thread(Receive);
            thread.IsBackground = true;
            thread.Start();
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.ToString());
            return false;
        }

        return true;
    }

    public void Send(byte[] data)
    {
        if (m_Udp != null)
        {
            m_Udp.Send(data, data.Length);
        }
    }

    void Receive()
    {
        try
        {
            while (true)
            {
                // A local copy is taken each pass, so Close setting m_Udp to null is seen as the
                // signal to stop.
                UdpClient udp = m_Udp;
                if (udp == null)
                {
                    break;
                }

                byte[] data;
                try
                {
                    data = udp.Receive(ref m_RemoteIpEndPoint);
                }
                catch (SocketException e)
                {
                    // After Close, m_Udp no longer matches this client, so the error ends the
                    // loop; other socket errors are logged and reading continues.
                    if (m_Udp != udp)
                    {
                        break;
                    }

                    UnityEngine.Debug.Log(e.ToString());
                    continue;
                }

                lock (m_Packages)
                {
                    m_Packages.Add(data);
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// 更新方法，需要每帧调用，否则接收不到消息
    /// </summary>
    public void Update()
    {
        // The unlocked count check skips the lock on empty frames, and a datagram added just after
        // is picked up on the next call.
        if (m_Packages.Count > 0)
        {
            lock (m_Packages)
            {
                // Callbacks run while the lock is held, so the receive thread waits to add until
                // they return.
                for (int i = 0; i < m_Packages.Count; ++i)
                {
                    if (onReceive != null)
                    {
                        onReceive(m_Packages[i]);
                    }
                }

                m_Packages.Clear();
            }
        }
    }

    public void Close()
    {
        if (m_Udp != null)
        {
            m_Udp.Close();
            m_Udp = null;
        }
    }
}
