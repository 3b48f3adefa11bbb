/*
 * Declares the protobuf-net message contracts for chat-room requests and replies and for player
 * and team match state, each class a plain property bag that the ProtoBuf serializer writes to and
 * reads from the protocol buffer wire format. No class holds logic. The tag number, IsRequired
 * flag and DataFormat on each ProtoMember fix the wire layout, so those three, not property names
 * or declaration order, must match the peer that reads or writes the bytes. Optional members pair
 * with a DefaultValue, so a value equal to it is left off the wire, while required ones are always
 * written. Every class implements IExtensible and keeps unknown fields in an extension object, so
 * unread tags survive a read-then-write round trip.
 */
namespace usercmd {
  /// <summary>
  /// RetChatClose's only field, RoomId, is required and starts null when the object is constructed;
  /// nothing in this class assigns it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChatClose")]
    public class RetChatClose : global::ProtoBuf.IExtensible {
        private string _RoomId;
        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare; it stays null
        /// until the serializer or a GetExtensionObject(true) call creates it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// Parameterless constructor that lets the serializer create an empty instance before filling
    /// its properties from the stream.
    /// </summary>
    public RetChatClose () {}
    
    /// <summary>
    /// Tag 1 with DataFormat.Default writes the string as a length prefix followed by UTF-8 bytes;
    /// renumbering the tag would make old and new peers disagree about which field the bytes belong
    /// to.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    #region IExtensible
    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IExtensible reference.
    /// With createIfMissing false it returns null when no unknown fields were stored; with true it
    /// creates the store through the ref argument, and later calls reuse the same object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Carries one signed TypeId under tag 1, written as a varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqChatGetTab")]
    public class ReqChatGetTab : global::ProtoBuf.IExtensible {
        private int _TypeId;
        private global::ProtoBuf.IExtension extensionObject;

    public ReqChatGetTab () {}
    
    /// <summary>
    /// TwosComplement on an int sign-extends negatives to 64 bits, so -1 costs ten bytes while 1
    /// costs one; the encoding stays compact only while TypeId is zero or positive.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"TypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeId {
      get { return _TypeId; }
      set { _TypeId = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Pairs a required numeric Id and a required Account string with an optional PassIcon string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ChatRecord")]
    public class ChatRecord : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Starting at string.Empty matches the DefaultValue("") on PassIcon. A record that never
        /// sets PassIcon writes no tag 3, and a reader that finds no tag 3 keeps the empty string
        /// instead of null.
        /// </summary>
        private string _PassIcon = string.Empty;
        private ulong _Id;
        /// <summary>
        /// Starts null, unlike _PassIcon, because it has no initializer.
        /// </summary>
        private string _Account;
        private global::ProtoBuf.IExtension extensionObject;

    public ChatRecord () {}
    
    /// <summary>
    /// Written as an unsigned varint: 300 takes two bytes, and any value at or above 2^63 needs the
    /// full ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Id {
      get { return _Id; }
      set { _Id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Account {
      get { return _Account; }
      set { _Account = value; }
    }
    
    /// <summary>
    /// When PassIcon equals the empty-string default, the serializer skips tag 3; a null value is
    /// also left off, so the reader ends up with the empty string from the field initializer.
    /// </summary>
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string PassIcon {
      get { return _PassIcon; }
      set { _PassIcon = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Replies with only an unsigned RetCode under tag 1. This is the same layout as RetChatError, so
  /// for equal codes the encoded bytes of the two types are identical and the bytes alone do not
  /// tell which type was sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChatGetTab")]
    public class RetChatGetTab : global::ProtoBuf.IExtensible {
        private uint _RetCode;
        private global::ProtoBuf.IExtension extensionObject;

    public RetChatGetTab () {}
    
    /// <summary>
    /// Required, so a RetCode of 0 is still written as tag 1 followed by a single zero byte rather
    /// than omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint RetCode {
      get { return _RetCode; }
      set { _RetCode = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Holds one required uint under tag 1, the same tag and format as RetChatGetTab.RetCode.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChatError")]
    public class RetChatError : global::ProtoBuf.IExtensible {
        private uint _RetCode;
        private global::ProtoBuf.IExtension extensionObject;

    public RetChatError () {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint RetCode {
      get { return _RetCode; }
      set { _RetCode = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Names a room string and a target user id. ReqChatDelLately and ReqChatKick declare the same
  /// two tags with the same types, so bytes from one decode without error as another.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqChatAddLately")]
    public class ReqChatAddLately : global::ProtoBuf.IExtensible {
        private string _RoomId;
        private ulong _ToUserId;
        private global::ProtoBuf.IExtension extensionObject;

    public ReqChatAddLately () {}
    
    /// <summary>
    /// Tag 1 is the room string and tag 2 the unsigned user id, the same order the delete and kick
    /// requests use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ToUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ToUserId {
      get { return _ToUserId; }
      set { _ToUserId = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Declares no fields, so an instance with no extension data serializes to zero bytes of content.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChatAddLately")]
    public class RetChatAddLately : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

    public RetChatAddLately () {}
    #region IExtensible
    /// <summary>
    /// The extension store is this type's only state; any tag a peer does send is kept there on
    /// read and written back out on serialize.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Same layout as ReqChatAddLately: a required room string at tag 1 and a required unsigned user
  /// id at tag 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqChatDelLately")]
    public class ReqChatDelLately : global::ProtoBuf.IExtensible {
        private string _RoomId;
        private ulong _ToUserId;
        private global::ProtoBuf.IExtension extensionObject;

    public ReqChatDelLately () {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ToUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ToUserId {
      get { return _ToUserId; }
      set { _ToUserId = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Empty like RetChatAddLately and RetChatAddRoom; only extension data, if any, reaches the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChatDelLately")]
    public class RetChatDelLately : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

    public RetChatDelLately () {}
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Adds a required signed TypeId at tag 3 after the room and user pair. The user member is named
  /// UserId here rather than ToUserId, which does not change the bytes, since only tag number 2 is
  /// written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqChatAddRoom")]
    public class ReqChatAddRoom : global::ProtoBuf.IExtensible {
        private string _RoomId;
        private ulong _UserId;
        private int _TypeId;
        private global::ProtoBuf.IExtension extensionObject;

    public ReqChatAddRoom () {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"UserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong UserId {
      get { return _UserId; }
      set { _UserId = value; }
    }
    
    /// <summary>
    /// Same signed varint encoding as ReqChatGetTab.TypeId, including the ten-byte cost of any
    /// negative value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"TypeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int TypeId {
      get { return _TypeId; }
      set { _TypeId = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Carries no declared fields; its encoded content is empty unless extension data was stored.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChatAddRoom")]
    public class RetChatAddRoom : global::ProtoBuf.IExtensible {
        private global::ProtoBuf.IExtension extensionObject;

    public RetChatAddRoom () {}
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Same tag layout as ReqChatAddLately and ReqChatDelLately.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqChatKick")]
    public class ReqChatKick : global::ProtoBuf.IExtensible {
        private string _RoomId;
        private ulong _ToUserId;
        private global::ProtoBuf.IExtension extensionObject;

    public ReqChatKick () {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ToUserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong ToUserId {
      get { return _ToUserId; }
      set { _ToUserId = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Holds the same two values as ReqChatKick but with the tags swapped: UserId is tag 1 and RoomId
  /// is tag 2. The request and reply are therefore not interchangeable on the wire even though they
  /// carry the same data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetChatKick")]
    public class RetChatKick : global::ProtoBuf.IExtensible {
        private ulong _UserId;
        private string _RoomId;
        private global::ProtoBuf.IExtension extensionObject;

    public RetChatKick () {}
    
    /// <summary>
    /// Here tag 1 carries the unsigned user id as a varint, whereas in ReqChatKick tag 1 carries
    /// the length-prefixed room string.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"UserId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong UserId {
      get { return _UserId; }
      set { _UserId = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RoomId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string RoomId {
      get { return _RoomId; }
      set { _RoomId = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Holds two required unsigned integers, X and Z. Both are written even when zero, so the
  /// smallest encoding is four bytes: one key byte and one value byte for each.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProtoXZ")]
    public class ProtoXZ : global::ProtoBuf.IExtensible {
        private uint _X;
        private uint _Z;
        private global::ProtoBuf.IExtension extensionObject;

    public ProtoXZ () {}
    
    /// <summary>
    /// As uint, these cannot hold the negative values MsgPlayer.X and Z allow, and they are written
    /// as plain varints rather than ZigZag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint X {
      get { return _X; }
      set { _X = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Z", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Z {
      get { return _Z; }
      set { _Z = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// The largest contract here, with two required ids, optional scalar state, three repeated lists
  /// and several flags. Only Id and Uid are always written; every other scalar is omitted when it
  /// equals its DefaultValue. A freshly constructed player with just the ids set therefore encodes
  /// as those two fields alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgPlayer")]
    public class MsgPlayer : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Initialized to match the DefaultValue("") on name, so an unset name costs nothing on the
        /// wire and reads back as empty rather than null.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// The three lists are readonly and created once per instance. Callers add to them in
        /// place, and the deserializer appends to the existing list instead of replacing it, so
        /// reading twice into one instance accumulates elements.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgStartBuff> _Buffs = new global::System.Collections.Generic.List<MsgStartBuff>();
        private readonly global::System.Collections.Generic.List<MsgSkill> _Skills = new global::System.Collections.Generic.List<MsgSkill>();
        private uint _Id;
        private ulong _Uid;
        private uint _local;
        private int _Realposx;
        private int _Realposz;
        private int _Speed;
        private int _X;
        private int _Z;
        private bool _BDead;
        private uint _Carrer;
        private uint _SoulNum;
        private uint _KillNum;
        private uint _BombNum;
        private uint _PowerNum;
        private uint _SpeedNum;
        private uint _tname;
        private bool _IsSpeaked;
        private readonly global::System.Collections.Generic.List<uint> _Objects = new global::System.Collections.Generic.List<uint>();
        private uint _DeadNum;
        private bool _IsOffline;
        private global::ProtoBuf.IExtension extensionObject;

    public MsgPlayer () {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Id {
      get { return _Id; }
      set { _Id = value; }
    }
    
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong Uid {
      get { return _Uid; }
      set { _Uid = value; }
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"local", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint local {
      get { return _local; }
      set { _local = value; }
    }
    
    /// <summary>
    /// With TwosComplement, a negative Realposx, Realposz or Speed is sign-extended and written in
    /// ten bytes; only the default 0 is omitted.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Realposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Realposx {
      get { return _Realposx; }
      set { _Realposx = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"Realposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Realposz {
      get { return _Realposz; }
      set { _Realposz = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int Speed {
      get { return _Speed; }
      set { _Speed = value; }
    }
    
    /// <summary>
    /// ZigZag maps signed values to unsigned before the varint step (0 to 0, -1 to 1, 1 to 2, -2 to
    /// 3), so small negatives stay one byte. A peer must decode tags 8 and 9 with the same mapping,
    /// or it reads 2 where 1 was sent.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int X {
      get { return _X; }
      set { _X = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int Z {
      get { return _Z; }
      set { _Z = value; }
    }
    
    /// <summary>
    /// A bool with default false is written only when true, as its key followed by a single byte 1.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BDead", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool BDead {
      get { return _BDead; }
      set { _BDead = value; }
    }
    
    /// <summary>
    /// Tags 11 through 17 are all uint with default 0. Each is left out at zero, and its value
    /// takes one byte below 128 and two below 16384.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Carrer {
      get { return _Carrer; }
      set { _Carrer = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"SoulNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint SoulNum {
      get { return _SoulNum; }
      set { _SoulNum = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint KillNum {
      get { return _KillNum; }
      set { _KillNum = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"BombNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint BombNum {
      get { return _BombNum; }
      set { _BombNum = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"PowerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint PowerNum {
      get { return _PowerNum; }
      set { _PowerNum = value; }
    }
    
    /// <summary>
    /// From tag 16 on, the field key (the tag shifted left three bits plus the wire type) is 128 or
    /// more and needs two varint bytes; tag 16 with wire type 0 gives exactly 128.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"SpeedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint SpeedNum {
      get { return _SpeedNum; }
      set { _SpeedNum = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"tname", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint tname {
      get { return _tname; }
      set { _tname = value; }
    }
    
    /// <summary>
    /// A repeated message field without packing: each element is written as its own tag 18 key, a
    /// length and its encoded body. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, Name=@"Buffs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MsgStartBuff> Buffs {
      get { return _Buffs; }
    }
    
    /// <summary>
    /// Same unpacked repeated layout under tag 19, one key and length per element.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, Name=@"Skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MsgSkill> Skills {
      get { return _Skills; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"IsSpeaked", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsSpeaked {
      get { return _IsSpeaked; }
      set { _IsSpeaked = value; }
    }
    
    /// <summary>
    /// A repeated uint written unpacked, one key and one varint per element. Since tag 21 gives a
    /// key of 168, each element pays two key bytes, so three small values cost nine bytes in all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<uint> Objects {
      get { return _Objects; }
    }
    
    /// <summary>
    /// DeadNum and IsOffline follow the lists at tags 22 and 23. Fields appear on the wire in tag
    /// order, not in the order the private fields are declared.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"DeadNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint DeadNum {
      get { return _DeadNum; }
      set { _DeadNum = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"IsOffline", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsOffline {
      get { return _IsOffline; }
      set { _IsOffline = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Pairs a required Id with an optional SoulNum. A SoulNum of zero is omitted, so on read a zero
  /// and an absent value both come back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgPlayerSoulCount")]
    public class MsgPlayerSoulCount : global::ProtoBuf.IExtensible {
        private uint _Id;
        private uint _SoulNum;
        private global::ProtoBuf.IExtension extensionObject;

    public MsgPlayerSoulCount () {}
    
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Id {
      get { return _Id; }
      set { _Id = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"SoulNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint SoulNum {
      get { return _SoulNum; }
      set { _SoulNum = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Wraps a list of MsgPlayer entries with six optional uint totals, each omitted at zero. Each
  /// player is written as a nested length-prefixed message under its own tag 1 key.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgTop")]
    public class MsgTop : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Readonly like MsgPlayer's lists, so entries are added in place and a repeated read
        /// appends rather than replaces.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgPlayer> _players = new global::System.Collections.Generic.List<MsgPlayer>();
        private uint _WatchRoomNum;
        private uint _EndTime;
        private uint _Rank;
        private uint _SoulNum;
        private uint _KillNum;
        private uint _WatchMeNum;
        private global::ProtoBuf.IExtension extensionObject;

    public MsgTop () {}
    
    [global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MsgPlayer> players {
      get { return _players; }
    }
    
    /// <summary>
    /// Optional here, while RetTeamRankList makes WatchRoomNum and EndTime required; a zero is
    /// therefore absent in this message but present in that one.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"WatchRoomNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint WatchRoomNum {
      get { return _WatchRoomNum; }
      set { _WatchRoomNum = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint EndTime {
      get { return _EndTime; }
      set { _EndTime = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Rank {
      get { return _Rank; }
      set { _Rank = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"SoulNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint SoulNum {
      get { return _SoulNum; }
      set { _SoulNum = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint KillNum {
      get { return _KillNum; }
      set { _KillNum = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"WatchMeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint WatchMeNum {
      get { return _WatchMeNum; }
      set { _WatchMeNum = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
  }
  
  /// <summary>
  /// Shaped like MsgTop but lists TeamRank entries instead of players and has no Rank, SoulNum or
  /// KillNum of its own. WatchRoomNum and EndTime are required here, while WatchMeNum stays
  /// optional.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetTeamRankList")]
    public class RetTeamRankList : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<TeamRank> _Teams = new global::System.Collections.Generic.List<TeamRank>();
        private uint _WatchRoomNum;
        private uint _EndTime;
        private uint _WatchMeNum;
        private global::ProtoBuf.IExtension extensionObject;

    public RetTeamRankList () {}
    
    /// <summary>
    /// Each TeamRank is written under its own tag 1 key. The element type is named by its short
    /// name because it is declared inside this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"Teams", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TeamRank> Teams {
      get { return _Teams; }
    }
    
    /// <summary>
    /// Required, so a zero WatchRoomNum is still written at tag 2, as EndTime is at tag 3.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"WatchRoomNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint WatchRoomNum {
      get { return _WatchRoomNum; }
      set { _WatchRoomNum = value; }
    }
    
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"EndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint EndTime {
      get { return _EndTime; }
      set { _EndTime = value; }
    }
    
    /// <summary>
    /// The only optional scalar in this message; a WatchMeNum of zero writes no tag 4.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"WatchMeNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint WatchMeNum {
      get { return _WatchMeNum; }
      set { _WatchMeNum = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    #endregion
    
      /// <summary>
      /// Nested inside RetTeamRankList, so code outside the class names it
      /// RetTeamRankList.TeamRank, while its contract name is just TeamRank. It holds three
      /// required uints and one optional SoulNum.
      /// </summary>
      [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamRank")]
      public class TeamRank : global::ProtoBuf.IExtensible {
            private uint _Tname;
            private uint _Num;
            private uint _KillNum;
            private uint _SoulNum;
            private global::ProtoBuf.IExtension extensionObject;

            public TeamRank() { }

          /// <summary>
          /// Tname, Num and KillNum are always written, so an all-zero entry encodes in six bytes,
          /// or eight once the outer tag 1 key and length byte are added.
          /// </summary>
          [global::ProtoBuf.ProtoMember(1, IsRequired=true, Name=@"Tname", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint Tname
          {
              get { return _Tname; }
              set { _Tname = value; }
          }

          [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint Num
          {
              get { return _Num; }
              set { _Num = value; }
          }

          [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint KillNum
          {
              get { return _KillNum; }
              set { _KillNum = value; }
          }

          /// <summary>
          /// The only optional member of an entry; a zero SoulNum writes no tag 4, and a reader
          /// then keeps 0.
          /// </summary>
          [global::System.ComponentModel.DefaultValue(default(uint))]
          [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"SoulNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
          public uint SoulNum
          {
              get { return _SoulNum; }
              set { _SoulNum = value; }
          }
          #region IExtensible
          /// <summary>
          /// Each entry has its own extension store, separate from the enclosing RetTeamRankList's,
          /// so unknown fields inside an entry stay with that entry through a round trip.
          /// </summary>
          global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
          #endregion
        }

    }
  
}
