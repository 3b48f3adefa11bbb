/*
 * Moves datagrams between the socket callback and the main loop. RecieveMessage queues them under
 * a lock, and Update drains the queue, reading each one's first byte as a protocol and passing the
 * rest to P2PWorkUpdate.Handle. Outgoing streams are serialized and sent through P2PManager.Send.
 * Clear resets the per-endpoint dictionaries and the id counter when listening stops.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net;
using UnityEngine;


public class P2PMessageManager : Singleton<P2PMessageManager>
{
    static readonly float RESEND_TIME = 1.0f;

    private class ImportantMessage
    {
        public byte[] Data;
        public float Time;
        public IPEndPoint Ep;
        public int UniqueId;
    };

    private struct Message
    {
        public byte[] Data;
        public IPEndPoint Ep;
    }

    /// <summary>
    /// Filled from the receive callback and drained in Update on another thread; both sides lock
    /// this queue.
    /// </summary>
    private Queue<Message> mMessages = new Queue<Message>();

    private Dictionary<IPEndPoint, Queue<ImportantMessage>> mImportantMessages = new Dictionary<IPEndPoint, Queue<ImportantMessage>>();
    private Dictionary<IPEndPoint, HashSet<int>> mRecievedImportantMessages = new Dictionary<IPEndPoint, HashSet<int>>();
    private int mImportantMessageId = 0;
    public void Init()
    {
    }

    public void Clear()
    {
        mImportantMessages.Clear();
        mRecievedImportantMessages.Clear();
        // After a reset, GetImportantMessageId starts again from 1.
        mImportantMessageId = 0;
    }

    public void Update()
    {
        //处理消息
        lock (mMessages)
        {
            // The lock is held while handlers run, so a receive callback waits until the drain
            // finishes. Each message's exception is logged, so the rest still get processed.
            while (mMessages.Count > 0)
            {
                Message message = mMessages.Dequeue();
                try
                {
                    HandleMessage(message);
                }
                catch (System.Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }


    public void RecieveMessage(byte[] data, IPEndPoint ep)
    {
        lock (mMessages)
        {
            Message x;
            x.Data = data;
            x.Ep = ep;
            mMessages.Enqueue(x);
        }
    }

    public void SendMessage(P2PWriteStream stream, IPEndPoint ep)
    {
        // A null endpoint is dropped without sending or logging.
        if (ep == null)
        {
            return;
        }
        var bytes = stream.GetBytes();
        //发送
        Singleton<P2PManager>.Instance.Send(bytes, ep);
    }

    public void SendMessageToAllDevice(P2PWriteStream stream)
    {
        // Sends the same bytes to IPAddress.Any on DefaultPort, +1 and +2 (7410, 7411, 7412), the
        // first three ports Init's search can bind.
        for (int i = 0; i < 3; i++)
        {
            var ep = new IPEndPoint(IPAddress.Any, P2PManager.DefaultPort + i);
            this.SendMessage(stream, ep);
        }
    }
    private void HandleMessage(Message message)
    {
        //消息反序列化
        P2PReadStream stream = new P2PReadStream(message.Data);
        // The first byte is the one WriteProtocal wrote, and the stream's cursor is left after it
        // for the handler.
        byte protocal = stream.ReadProtocal();
        P2PWorkUpdate.instance.Handle(protocal, stream);
    }

    public int GetImportantMessageId()
    {
        // Pre-increment makes the first id 1, so 0 stays equal to P2PWriteStream.NOT_IMPORTANT.
        return ++mImportantMessageId;
    }
}
