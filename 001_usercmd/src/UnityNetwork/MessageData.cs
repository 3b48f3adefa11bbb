/*
 * Maps message numbers to handlers so received protobuf messages can be typed and dispatched.
 * RegHandle stores a reflection invoker for the handler's method, its target and the message type
 * T for each number, and GetMsg looks the entry up.
 */
using System;
using System.Collections.Generic;
using OptimizeReflection;

namespace UnityNetwork
{
    public class MessageType
    {
        public IInvokeMethod callback;
        public object target;
        public Type msgType;
    }

    public class MessageData
    {
        internal Dictionary<int, MessageType> serverMessages = new Dictionary<int, MessageType>();
        public delegate void GameMsgFunc<T>(T arg1);
        public void RegHandle<T>(int msgNo, GameMsgFunc<T> handle)
        {
            int msg = msgNo;
            // Registering a number again replaces the earlier handler.
            if (serverMessages.ContainsKey(msg))
            {
                serverMessages.Remove(msg);
            }

            MessageType parseType = new MessageType();
            parseType.callback = MethodInvokerFactory.CreateMethodInvokerWrapper(handle.Method);
            parseType.target = handle.Target;
            parseType.msgType = typeof(T);
            serverMessages.Add(msg, parseType);
        }

        /// <summary>
        /// Returns null for an unregistered number.
        /// </summary>
        public MessageType GetMsg(int msgNo)
        {
            if (serverMessages.ContainsKey(msgNo))
            {
                return serverMessages[msgNo];
            }
            return null;
        }
    }

}
