/*
 * Owns the UDP socket for peer messages. Init binds a free port, starts an asynchronous receive
 * loop and initializes P2PMessageManager. OnRecv runs on a socket callback and only hands each
 * datagram to P2PMessageManager.RecieveMessage, which queues it. Update then lets that manager
 * drain the queue on the caller's thread. StopListen clears the manager and closes the socket,
 * which ends the receive loop. Send transmits synchronously.
 */
using System;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public class P2PManager : Singleton<P2PManager>
{

    private UdpClient mUdp;
    public static int DefaultPort = 7410;
    /// <summary>
    /// Starting port. Init increments it past ports that fail to bind, so afterwards it holds the
    /// bound port.
    /// </summary>
    private int mPort = DefaultPort;
    public int Port
    {
        get
        {
            return mPort;
        }
        set
        {
            mPort = value;
        }
    }


    public void Init()
    {
        if (mUdp != null)
        {
            // Closing the previous client releases its port, and its pending receive then ends in
            // OnRecv through ObjectDisposedException.
            mUdp.Close();
        }

        // Tries up to 1000 consecutive ports. If 7410 is taken and 7411 binds, mPort stays 7411.
        for (int i = 0; i < 1000; i++)
        {
            try
            {
                mUdp = new UdpClient(mPort);
                break;
            }
            catch (Exception)
            {
                mPort++;
            }
        }
        if (mUdp == null)
        {
            Debuger.LogError("找不到可用端口");
        }
        this.StartListen();
        //初始化管理器
        Singleton<P2PMessageManager>.Instance.Init();
    }

    public void Update()
    {
        Singleton<P2PMessageManager>.Instance.Update();
    }

    public void StartListen()
    {
        Debuger.Log("StartListen...");
        // The client is passed as state, so OnRecv keeps using the socket this receive began on,
        // even if mUdp is later replaced.
        mUdp.BeginReceive(OnRecv, mUdp);
    }


    public void StopListen()
    {
        if (mUdp == null)
        {
            return;
        }
        Debuger.Log("StopListen...");
        Singleton<P2PMessageManager>.Instance.Clear();
        mUdp.Close();
        mUdp = null;
    }

    /// <summary>
    /// Runs on a callback thread, so it only queues the data; handling happens later in
    /// P2PMessageManager.Update.
    /// </summary>
    private void OnRecv(IAsyncResult ar)
    {
        IPEndPoint whoAreLocal = new IPEndPoint(IPAddress.Any, 0);
        var udp = ar.AsyncState as UdpClient;
        if (udp != null)
        {
            byte[] data = null;
            try
            {
                data = udp.EndReceive(ar, ref whoAreLocal);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            catch (SocketException e)
            {
                Debuger.Log(e.Message);
            }
            if (data != null)
            {
                Singleton<P2PMessageManager>.Instance.RecieveMessage(data, whoAreLocal);
            }

            try
            {
                // Each callback starts exactly one new receive, which keeps one receive pending at
                // a time.
                udp.BeginReceive(OnRecv, udp);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException e)
            {
                Debuger.Log(e.Message);
            }
        }
    }

    public void Send(byte[] buffer, IPEndPoint ep)
    {
        if (mUdp != null)
        {
            try
            {
                // Sends synchronously. Errors are logged and dropped, and nothing is sent before
                // Init or after StopListen.
                mUdp.Send(buffer, buffer.Length, ep);
            }
            catch (Exception e)
            {
                Debuger.Log(e.Message);
            }
        }
    }
    private void OnSend(IAsyncResult ar)
    {
        mUdp.EndSend(ar);
    }
}
