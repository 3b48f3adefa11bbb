/*
 * Declares the protobuf-net contract for a rank list reply: a repeated QuickRank entry in tag 1,
 * required EndTime and LifeNum, and an optional WatchNum. QuickRank is a contract of its own
 * nested in this class, and each entry is written as a length-prefixed sub-message. Both classes
 * keep undeclared tags in an extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetQuickRankList")]
  public class RetQuickRankList : global::ProtoBuf.IExtensible
  {
    public RetQuickRankList() {}
    
    /// <summary>
    /// Readonly and never null; decoded entries are appended in wire order, and an empty list
    /// writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RetQuickRankList.QuickRank> _Users = new global::System.Collections.Generic.List<RetQuickRankList.QuickRank>();
    [global::ProtoBuf.ProtoMember(1, Name=@"Users", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<RetQuickRankList.QuickRank> Users
    {
      get { return _Users; }
    }
  
    private uint _EndTime;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint EndTime
    {
      get { return _EndTime; }
      set { _EndTime = value; }
    }

    private uint _LifeNum;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LifeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint LifeNum
    {
      get { return _LifeNum; }
      set { _LifeNum = value; }
    }

    /// <summary>
    /// Omitted when 0, and a missing tag 4 reads back as 0.
    /// </summary>
    private uint _WatchNum = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"WatchNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint WatchNum
    {
      get { return _WatchNum; }
      set { _WatchNum = value; }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"QuickRank")]
    public class QuickRank : global::ProtoBuf.IExtensible
    {
        public QuickRank() { }

        /// <summary>
        /// A 64-bit unsigned id, so large values need up to ten varint bytes.
        /// </summary>
        private ulong _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Required, so a Num of 0 is still written for every entry.
        /// </summary>
        private uint _Num;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
}
