/*
 * Holds the queues between the socket threads and the rest of the program. Receive packets are
 * added by the receive thread and taken by a consumer, and send packets are added by callers and
 * drained by the send thread. Each queue is locked around changes, and adding a send packet sets
 * sendEvent to wake the send thread.
 */
using System.Collections.Generic;
using System.Threading;

namespace UnityNetwork
{
    // save the packet
    public class NetPool
    {
        public AutoResetEvent sendEvent = new AutoResetEvent(false);
        Queue<NetPacketRecv> recvPacketPool = new Queue<NetPacketRecv>();   // 全部收集好的包
        Queue<NetPacketSend> sendPacketPool = new Queue<NetPacketSend>();   // 全部收集好的包

        internal void AddRecvPacket(NetPacketRecv packet)
        {
            lock (recvPacketPool)
            {               
                recvPacketPool.Enqueue(packet);
            }
        }

        internal NetPacketRecv GetRecvPacket()
        {
            // The unlocked count check is a quick exit. The count is checked again under the lock
            // before dequeuing.
            if (recvPacketPool.Count == 0)
            {
                return null;
            }
            
            lock (recvPacketPool)
            {
                if (recvPacketPool.Count == 0)
                {
                    return null;
                }
                else
                {
                    return recvPacketPool.Dequeue();
                }
            }
        }

        internal void CleanAll()
        {
            lock (sendPacketPool)
            {
                sendPacketPool.Clear();
            }
            lock (recvPacketPool)
            {
                recvPacketPool.Clear();
            }
        }

        internal void AddSendPacket(int msgNo, object obj)
        {
            lock (sendPacketPool)
            {      
                sendPacketPool.Enqueue(new NetPacketSend(msgNo, obj)); 
            }
            // Set after the lock is released. Because it is an AutoResetEvent, several adds before
            // the thread wakes release it only once, and the thread then drains the whole queue.
            sendEvent.Set();           
        }

        internal NetPacketSend GetSendPacket()
        {
            if(sendPacketPool.Count == 0)
            {
                return null;
            }
            NetPacketSend packet = null;
            lock (sendPacketPool)
            {
                if (sendPacketPool.Count == 0)
                {
                    return null;
                }
                packet = sendPacketPool.Dequeue();
            }
            return packet;
        }
    }
}
