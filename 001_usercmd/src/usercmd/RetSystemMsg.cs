/*
 * Protobuf-net message carrying a system message type and a list of string parameters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd
{
    [ProtoContract(Name = @"RetSystemMsg")]
    [Serializable]
    public class RetSystemMsg : global::ProtoBuf.IExtensible
    {
	    
        private SystemMsgType _Type;
        /// <summary>
        /// Field 1, marked required, so it is written even when it holds the enum's default value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name="Type")]
        public SystemMsgType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Created once with no setter; callers and the serializer add to this list rather than
        /// replace it.
        /// </summary>
        private readonly List<String> _Params = new List<String>();
        [ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, Name="Params")]
        public List<String> Params
        {
            get { return _Params; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Keeps fields this class does not declare, so they survive a read and rewrite.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
