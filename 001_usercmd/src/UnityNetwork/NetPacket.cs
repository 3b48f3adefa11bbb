using OptimizeReflection;

namespace UnityNetwork
{
    public class NetPacketRecv
    {
        private int msgNo;
        private object obj;
        private IInvokeMethod callBack;
        public NetPacketRecv(int msgNo, object obj, IInvokeMethod callBack)
        {
            this.msgNo = msgNo;
            this.obj = obj;
            this.callBack = callBack;
        }

        public void exce()
        {
            if (callBack != null)
            {
                callBack.Invoke(null, new object[] { obj });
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
