/*
 * Carries messages through the network queues. NetPacketRecv pairs a received object with its
 * handler invoker and target, and NetPacketSend holds a message number and the object to
 * serialize.
 */
using OptimizeReflection;

namespace UnityNetwork
{
    public class NetPacketRecv
    {
        private int msgNo;
        private object obj;
        private IInvokeMethod callBack;
        private object target;
        public NetPacketRecv(int msgNo, object obj, IInvokeMethod callBack, object target)
        {
            this.msgNo = msgNo;
            this.obj = obj;
            this.callBack = callBack;
            this.target = target;
        }

        /// <summary>
        /// Invokes the handler with the object as its single argument. A null invoker does nothing.
        /// </summary>
        public void exce()
        {
            if (callBack != null)
            {
                callBack.Invoke(target, new object[] { obj });
            }
        }
    }

    public class NetPacketSend
    {
        public int msgNo;
        public object obj;
        public NetPacketSend(int msgNo, object obj)
        {
            this.msgNo = msgNo;
            this.obj = obj;
        }
    }
}
