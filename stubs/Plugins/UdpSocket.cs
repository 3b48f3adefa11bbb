// Stand-in for the KCP UdpSocket client: plain UDP datagrams, each led by the 4-byte conversation id; events fire from Update() on the caller's thread.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

public class UdpSocket
{
    public enum cliEvent
    {
        ConnOK,
        RcvMsg,
    }

    readonly Action<cliEvent, byte[], string> mHandler;
    readonly object mLock = new object();
    readonly byte[] mRecvBuffer = new byte[65536];
    Socket mSocket;
    uint mConv;
    bool mConnOKPending;

    public UdpSocket(Action<cliEvent, byte[], string> handler)
    {
        mHandler = handler;
    }

    public bool Connected { get; private set; }

    // Binds the socket to the server's address; ConnOK follows on the next Update.
    public void Connect(string host, int port, uint conv)
    {
        IPAddress addr;
        if (!IPAddress.TryParse(host, out addr))
        {
            IPAddress[] all = Dns.GetHostAddresses(host);
            addr = Array.Find(all, a => a.AddressFamily == AddressFamily.InterNetwork) ?? (all.Length > 0 ? all[0] : null);
            if (addr == null) throw new SocketException((int)SocketError.HostNotFound);
        }
        lock (mLock)
        {
            if (mSocket != null) mSocket.Close();
            mSocket = new Socket(addr.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
            mSocket.Connect(new IPEndPoint(addr, port));
            mConv = conv;
            Connected = true;
            mConnOKPending = true;
        }
    }

    public void Send(byte[] buf)
    {
        lock (mLock)
        {
            if (mSocket == null || !Connected) return;
            // Each buffer goes out as one bare datagram that is never acknowledged, resent or
            // reordered. KCP retransmits lost segments and delivers them in order.
            byte[] datagram = new byte[buf.Length + 4];
            WriteConv(datagram, mConv);
            Buffer.BlockCopy(buf, 0, datagram, 4, buf.Length);
            try { mSocket.Send(datagram); }
            catch (SocketException) { CloseLocked(); }
        }
    }

    // Delivers ConnOK once after Connect, then one RcvMsg per datagram of this conversation.
    public void Update()
    {
        List<KeyValuePair<cliEvent, byte[]>> events = new List<KeyValuePair<cliEvent, byte[]>>();
        lock (mLock)
        {
            if (mSocket == null) return;
            if (mConnOKPending)
            {
                mConnOKPending = false;
                events.Add(new KeyValuePair<cliEvent, byte[]>(cliEvent.ConnOK, null));
            }
            try
            {
                while (mSocket != null && mSocket.Available > 0)
                {
                    int n = mSocket.Receive(mRecvBuffer);
                    if (n < 4 || ReadConv(mRecvBuffer) != mConv) continue;
                    byte[] payload = new byte[n - 4];
                    Buffer.BlockCopy(mRecvBuffer, 4, payload, 0, payload.Length);
                    events.Add(new KeyValuePair<cliEvent, byte[]>(cliEvent.RcvMsg, payload));
                }
            }
            catch (SocketException)
            {
                CloseLocked();
            }
        }
        foreach (KeyValuePair<cliEvent, byte[]> ev in events)
            if (mHandler != null) mHandler(ev.Key, ev.Value, null);
    }

    public void Close()
    {
        lock (mLock) CloseLocked();
    }

    void CloseLocked()
    {
        if (mSocket != null) mSocket.Close();
        mSocket = null;
        Connected = false;
        mConnOKPending = false;
    }

    static void WriteConv(byte[] buf, uint conv)
    {
        buf[0] = (byte)conv;
        buf[1] = (byte)(conv >> 8);
        buf[2] = (byte)(conv >> 16);
        buf[3] = (byte)(conv >> 24);
    }

    static uint ReadConv(byte[] buf)
    {
        return (uint)(buf[0] | (buf[1] << 8) | (buf[2] << 16) | (buf[3] << 24));
    }
}
