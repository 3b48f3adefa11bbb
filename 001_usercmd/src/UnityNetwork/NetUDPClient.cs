/*
 * Runs a UDP game connection. The constructor starts a background thread that sleeps on an event
 * until a socket exists. Connect creates the socket, queues a heartbeat and wakes that thread,
 * which then drains outgoing packets from curNetPool and pumps the socket every 20 ms. Incoming
 * datagrams reach recvNetData through the socket callback, where they are framed out of recvBuf,
 * parsed by curMessageParse and queued back into curNetPool. Close drops the socket, which sends
 * the thread back to waiting, and Free also aborts the thread.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Collections;
using UnityEngine;

/// <summary>
/// UDP客户端
/// </summary>
namespace UnityNetwork
{
    public class NetUDPClient
    {
        private UdpSocket _socket;

        private Thread _sendThread;
        /// <summary>
        /// Auto-reset, so each Set wakes the waiting send loop once; the loop waits on it only
        /// while _socket is null.
        /// </summary>
        private AutoResetEvent _sendEvent;
        public int _sendTimeout = 3;
        public int _revTimeout = 3;

        /// <summary>
        /// Accumulates received bytes across datagrams and is cleared only once every byte has been
        /// read.
        /// </summary>
        private BytesStream recvBuf;

        private const int BufferSize = 10240;

        public NetPool curNetPool;
        public MessageParse curMessageParse;

        public NetUDPClient(MessageParse curMessageParse)
        {
            this.curNetPool = new NetPool();
            this.curMessageParse = curMessageParse;
            recvBuf = new BytesStream(BufferSize);

            CreateSendThread();
        }

        public bool isConnected
        {
            get
            {
                if (_socket == null || _socket.Connected == false)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public void CreateSendThread()
        {
            _sendEvent = new AutoResetEvent(false);

            _sendThread = new Thread(onSendData);
            _sendThread.IsBackground = true;
            _sendThread.Start();
        }

        /// <summary>
        /// Returns true at once when already connected; otherwise it returns true after starting
        /// the connect, without waiting for the ConnOK event.
        /// </summary>
        public bool Connect(string ip, int port, uint conv)
        {
            if (_socket != null && _socket.Connected == true)
            {
                return true;
            }

            _socket = new UdpSocket((ev, buf, err) =>
            {
                if (ev == UdpSocket.cliEvent.ConnOK)
                {
                    ConnectionCallback();

                }
                if (ev == UdpSocket.cliEvent.RcvMsg)
                {
                    recvNetData(buf);
                }
            });
            _socket.Connect(ip, port, conv);
            // Queues a heartbeat under service id 12, the same id recvNetData watches when it
            // stamps the last heartbeat reply time.
            curNetPool.AddSendPacket(12, new usercmd.ClientHeartBeat());

            // A stopped thread cannot be restarted, so a new one is created before the event is
            // signalled.
            if (_sendThread != null && _sendThread.ThreadState == System.Threading.ThreadState.Stopped)
            {
                _sendThread.Abort();
                CreateSendThread();
            }
            _sendEvent.Set();
            return true;
        }

        private void ConnectionCallback()
        {
            Debuger.Log("udp link ok");
        }

        /// <summary>
        /// Frame layout: a 3-byte size, a 1-byte sequence number, then size bytes holding a 2-byte
        /// service id and the body. For a size of 10, the body is 10 - 2 = 8 bytes. Any exception
        /// while parsing closes the connection.
        /// </summary>
        private void recvNetData(byte[] data)
        {
            if (data.Length < 1)
            {
                return;
            }

            try
            {
                recvBuf.Write(data);
                int packet_size = recvBuf.ReadInt24();
                byte packetSn = recvBuf.ReadByte();
                if (recvBuf.bytesAvailable >= packet_size)
                {
                    int serviceId = recvBuf.ReadInt16();

                    byte[] buf = recvBuf.ReadBytes(packet_size - 2);

                    NetPacketRecv recvPacket = curMessageParse.Read(serviceId, buf, packetSn);
                    if (serviceId == 12)
                    {
                        Singleton<BallCmdModel>.Instance.m_flRecHeartTime = DateTime.Now;
                    }

                    curNetPool.AddRecvPacket(recvPacket);
                    NetSurveyMgr.Instance.OnReciveMsg(NetSurveyItemType.Udp, serviceId, packet_size);
                    // The buffer is reset only when it is empty, so bytes of a following frame
                    // still in it are kept.
                    if (recvBuf.bytesAvailable == 0)
                    {
                        recvBuf.Clear();
                    }
                }
                else
                {
                    // The body is not all here yet: the header is read again with the next datagram.
                    recvBuf.Pos = recvBuf.Pos - 4;
                }
            }
            catch (Exception ex)
            {
                Close();
            }
        }

        private void onSendData()
        {
            while (true)
            {
                // While there is no socket, the thread blocks on _sendEvent instead of spinning,
                // and Connect sets that event.
                UdpSocket socket = _socket;
                if (socket != null)
                {
                    NetPacketSend packet;
                    while ((packet = curNetPool.GetSendPacket()) != null)
                    {
                        byte[] buf = MessageParse.Write(packet);
                        if (buf != null)
                        {
                            socket.Send(buf);
                        }
                    }

                    socket.Update();
                    Thread.Sleep(20);
                }
                else
                {
                    _sendEvent.WaitOne();
                }
            }
        }

        void print(byte[] data)
        {
            string str = string.Empty;
            int idx = 0;
            while (idx < data.Length)
            {
                for (int i = 0; i < 5; ++i)
                {
                    if (idx < data.Length)
                    { str += data[idx].ToString() + "\t"; }
                    else
                    { break; }
                    ++idx;
                }

                str += '\n';
            }
        }

        public void retry()
        {
        }

        public IEnumerator Sleep(float second)
        {
            yield return new WaitForSeconds(second);
        }

        public void Close()
        {
            if (_socket != null && _socket.Connected)
            {

                Debuger.Log("udp close:");
                _socket.Close();
            }
            // The socket is set to null even when it was not connected, which makes isConnected
            // false and parks the send thread on its next pass.
            _socket = null;
   
        }

        public void Free()
        {
            if (_sendThread != null && _sendThread.IsAlive)
            {
                _sendThread.Abort();
            }
            Close();
        }
    }
}
