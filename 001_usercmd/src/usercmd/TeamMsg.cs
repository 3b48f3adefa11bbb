// The team-server messages that 4546.cs does not hold: the team member list, the leader's start
// (answered with the room address and key), the member's name change and the team's dissolution.
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace usercmd {
  
  /// <summary>
  /// The player list of a team. The numbers in the ProtoMember attributes, not the property names,
  /// identify fields on the wire, so renaming a property is harmless but changing a number breaks
  /// the exchange with the server.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTeamInviteList")]
  public class RetTeamInviteList : pb::IExtensible {
    /// <summary>
    /// Players has no setter, so protobuf-net fills this one list by adding to it while reading.
    /// Code that refreshes it clears and adds rather than assigning a new list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RetTeamInviteList.MemberData> _Players = new global::System.Collections.Generic.List<RetTeamInviteList.MemberData>();
    /// <summary>
    /// Keeps fields whose numbers this class does not declare, so a message read and written again
    /// does not lose them.
    /// </summary>
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RetTeamInviteList.MemberData> Players {
      get { return _Players; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// One member of the team, listed in the order the server sends.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MemberData")]
    public class MemberData : pb::IExtensible {
      private ulong _Id;
      private string _Account;
      private string _Name;
      private uint _Carrer;
      private bool _IsLeader;
      private pb::IExtension extensionObject;
      /// <summary>
      /// All five members are IsRequired, so protobuf-net writes each of them even when it holds
      /// its default (0, false), never leaving it out.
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
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Name {
        get { return _Name; }
        set { _Name = value; }
      }
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Carrer {
        get { return _Carrer; }
        set { _Carrer = value; }
      }
      /// <summary>
      /// DataFormat.Default on a bool writes a varint of 0 or 1.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IsLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool IsLeader {
        get { return _IsLeader; }
        set { _IsLeader = value; }
      }
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
        return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }
    
  }
  
  /// <summary>
  /// The request has no fields; sending the empty message is the whole request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqStartGame")]
  public class ReqStartGame : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStartGame")]
  public class RetStartGame : pb::IExtensible {
    /// <summary>
    /// Both strings are required, so a reply always carries a value for each, even if empty.
    /// </summary>
    private string _Address;
    private string _Key;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Address {
      get { return _Address; }
      set { _Address = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Key {
      get { return _Key; }
      set { _Key = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// The name and the career go in one message, so a name change also sends field 2 each time.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqChangeName")]
  public class ReqChangeName : pb::IExtensible {
    private string _Name;
    private uint _Carrer;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }
    /// <summary>
    /// TwosComplement on a uint writes a plain varint; values up to 127 take one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Carrer {
      get { return _Carrer; }
      set { _Carrer = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetChangeName")]
  public class RetChangeName : pb::IExtensible {
    /// <summary>
    /// A uint code; the client reads it only from this reply.
    /// </summary>
    private uint _RetCode;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint RetCode {
      get { return _RetCode; }
      set { _RetCode = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Like ReqStartGame this has no fields: the message arriving is the whole notice.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDissolveTeam")]
  public class RetDissolveTeam : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}

#endregion
#pragma warning restore 1591, 0612, 3021
