/*
 * Runs a TCP link with two dedicated threads: one reads framed messages into the pool's receive
 * queue, and the other writes queued send packets. The constructor starts both threads, which park
 * on their events until an asynchronous connect succeeds. ConnectionCallback then resets the pool,
 * recreates stopped threads, allocates receive buffers and wakes both threads. recvNetData splits
 * the byte stream into frames for MessageParse.Read, and onSendData serializes with
 * MessageParse.Write. Failures on either side end in Close, which drops the connected flag so both
 * loops park again.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using zlib;
using UnityNetwork;

namespace UnityNetwork
{
    public class NetTCPClient
    {
        private Socket _socket = null;
        private Thread _sendThread = null;	// Send message thread
        private Thread _recvThread = null;	// Recv message thread
        private AutoResetEvent _sendEvent = null;	// Async event
        private AutoResetEvent _recvEvent = null;	// Async event
        /// <summary>
        /// Accumulates received bytes across reads until a whole frame is available.
        /// </summary>
        private BytesStream recvBuf = null;        // 接收数据
        /// <summary>
        /// Scratch buffer for a single Receive call, sized to the socket's receive buffer.
        /// </summary>
        private BytesStream recvStream = null;      // 每次接收的数据
        public NetPool curNetPool;

        public int _sendTimeout = 3;
        public int _revTimeout = 3;

        private bool _isConnected;
        public MessageParse curMessageParse;

        public NetTCPClient(MessageParse curMessageParse)
        {
            CreateRecvThread();
            CreateSendThread();
            curNetPool = new NetPool();
            this.curMessageParse = curMessageParse;
            _isConnected = false;
        }

        /// <summary>
        /// True only when a socket exists, reports connected, and ConnectionCallback has set the
        /// flag.
        /// </summary>
        public bool isConnected
        {
            get
            {
                if (_socket == null || !_socket.Connected || !_isConnected)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Returns true at once, and success is known later through isConnected. A socket that is
        /// already connected is kept.
        /// </summary>
        public bool Connect(string ip, int port)
        {
            if (_socket != null && _socket.Connected)
            {
                return true;
            }
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            _socket.NoDelay = true;
            _socket.SetSocketOption(SocketOptionLevel.Tcp, SocketOptionName.NoDelay, true);
            IPEndPoint clientIE = new IPEndPoint(IPAddress.Parse(ip), port);
            _socket.BeginConnect(clientIE, ConnectionCallback, null);
            return true;
        }

        
        private void ConnectionCallback(IAsyncResult ar)
        {
            try
            {
                _socket.EndConnect(ar);
            }
            catch (Exception)
            {
                // Refused or unreachable: the link stays down, as isConnected tells the caller.
                return;
            }
            // On success, packets queued before the connection are discarded.
            curNetPool.CleanAll();
            // A thread that has ended is aborted and replaced, along with its event.
            if (_recvThread.ThreadState == ThreadState.Stopped)
            {
                _recvThread.Abort();
                CreateRecvThread();
            }
            if (_sendThread.ThreadState == ThreadState.Stopped)
            {
                _sendThread.Abort();
                CreateSendThread();
            }
            _isConnected = true;
            recvBuf = new BytesStream(_socket.ReceiveBufferSize);
            recvStream = new BytesStream(_socket.ReceiveBufferSize);
            
            // Wakes the threads that parked in WaitOne while the link was down.
            _recvEvent.Set();
            _sendEvent.Set();
        }

        public void CreateRecvThread()
        {
            _recvEvent = new AutoResetEvent(false);
            _recvThread = new Thread(OnReceiveData);
            _recvThread.IsBackground = false;   // 设置为前台线程
            _recvThread.Priority = ThreadPriority.Normal;  // 设置线程的优先级
            _recvThread.Start();
        }

        public void CreateSendThread()
        {
            _sendEvent = new AutoResetEvent(false);
            _sendThread = new Thread(onSendData);
            _sendThread.IsBackground = false;   // 设置为前台线程
            _sendThread.Priority = ThreadPriority.Normal;  // 设置线程的优先级
            _sendThread.Start();
        }

        /// <summary>
        /// Loops for the life of the thread, reading while connected and otherwise blocking until
        /// ConnectionCallback sets the event.
        /// </summary>
        private void OnReceiveData()
        {
            while(true)
            {
                if (_isConnected)
                {
                    recvNetData();
                }
                else 
                {
                    _recvEvent.WaitOne();                    
                }
            }
        }

        private void recvNetData()
        {
            // The local copy keeps this read on one socket even if another thread replaces or
            // nulls the field.
            Socket socket = _socket;
            if (socket == null || !socket.Connected)
            {
                Close(socket);
                return;
            }
            try
            {
                recvStream.Clear();
                int bytesRec = socket.Receive(recvStream.Buf);
                // Zero bytes means the peer closed the connection.
                if (bytesRec <= 0)
                {
                    Close(socket);
                    return;
                }
                recvStream.Used = bytesRec;
                recvBuf.Append(recvStream);

                // Needs more than the 4 header bytes: three for the length and one for the
                // compression type.
                while (recvBuf.bytesAvailable > 4 && _socket != null)
                {
                    // 包体头详见 Http协议，为了保持统一的网络协议，减少分析时间，最后采用了这种方式
                    int bodyLength = recvBuf.ReadInt24();
                    byte compType = recvBuf.ReadByte();
                    // bodyLength counts the 2-byte message number plus the payload, so a 10-byte
                    // payload arrives as 12 and needs 12 bytes available here.
                    if (recvBuf.bytesAvailable >= bodyLength)
                    {
                        int msgNo = recvBuf.ReadInt16();
                        // Reads bodyLength - 2 payload bytes, which leaves recvBuf at the start of
                        // the next frame.
                        NetPacketRecv packet = curMessageParse.Read(msgNo, recvBuf.ReadBytes(bodyLength - 2),
                                                                            compType);
                        if (msgNo == 12)
                        {
                            BallCmdModel.Instance.m_flRecHeartTime = System.DateTime.Now;
                        }

                        curNetPool.AddRecvPacket(packet);
                        NetSurveyMgr.Instance.OnReciveMsg(NetSurveyItemType.Tcp, msgNo,bodyLength);
                        // Resets the buffer once every byte has been consumed.
                        if (recvBuf.bytesAvailable == 0)
                        {
                            recvBuf.Clear();
                        }
                    }
                    else
                    {
                        // An incomplete frame rewinds over the 4 header bytes and returns, so the
                        // next Receive can append the rest.
                        recvBuf.Pos = recvBuf.Pos - 4;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {                
                Close(socket);                
            }
        }

        private void onSendData()
        {            
            while(true)
            {
                if (_isConnected)
                {                    
                    // Blocks until AddSendPacket signals, then sends everything queued.
                    curNetPool.sendEvent.WaitOne();
                    Socket socket = _socket;
                    if(socket == null || !socket.Connected)
                    {
                        Close(socket);
                        continue;
                    }
                    NetPacketSend packet;
                    while((packet = curNetPool.GetSendPacket()) != null)
                    {
                        byte[] data = MessageParse.Write(packet);
                        // A packet that fails to serialize is skipped, and the rest are still
                        // sent.
                        if (data != null)
                        {
                            try
                            {
                                socket.Send(data);
                            }
                            catch (Exception)
                            {
                                // Closed by another thread (Disconnect) or by the peer.
                                Close(socket);
                                // Stops draining after a failed send, and the remaining packets
                                // stay queued.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Parked until ConnectionCallback sets the event.
                    _sendEvent.WaitOne();
                }
            }           
        }

        private void print(byte[] data)
        {
            string tmp = string.Empty;
            int j = 0;
            while (j < data.Length)
            {
                for (int k = 0; k < 5; k++)
                {
                    if (j < data.Length)
                    {
                        tmp += data[j] + "\t";
                    }
                    else
                    {
                        break;
                    }
                    j++;
                }
                tmp += "\n";
            }
        }

        public void retry()
        {
        }

        public void Close()
        {
            if (_isConnected)
            {
                // Clearing the flag first makes both loops park on their events on their next
                // pass.
                _isConnected = false;
                if (_socket != null && _socket.Connected)
                {
                    _socket.Close();
                }
                _socket = null;
            }
        }

        // Closes the link only while it is still the given socket's.
        private void Close(Socket socket)
        {
            // A failure on a socket that has since been replaced cannot close the newer
            // connection.
            if (socket == _socket)
            {
                Close();
            }
        }

        /// <summary>
        /// Aborts each live worker thread before closing the link.
        /// </summary>
        public void Free()
        {
            if (_sendThread != null && _sendThread.IsAlive)
            {
                _sendThread.Abort();
            }

            if (_recvThread != null && _recvThread.IsAlive)
            {
                _recvThread.Abort();
            }
            Close();
        }
    }
}
