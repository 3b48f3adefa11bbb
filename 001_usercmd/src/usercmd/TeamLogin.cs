/*
 * Declares protobuf-net message contracts for login, season results, red envelopes, notices,
 * pushed messages, online friend lists and team invitations. Each class only holds data and has no
 * behaviour of its own. A serializer reads the ProtoContract and ProtoMember attributes to map
 * each property to a numbered wire field, so the tag numbers, not property names or declaration
 * order, define the format both ends must share. Every class implements IExtensible, so fields
 * with tags it does not declare are kept in a side store rather than dropped. The warning
 * suppression here is undone by the matching restore at the end, so it covers only these
 * declarations.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace usercmd {
  
  /// <summary>
  /// Reply with one required unsigned field. As a worked example, EMoney 300 encodes as key 08
  /// (field 1 shifted left 3, wire type 0) followed by varint AC 02, three bytes in total. EMoney 0
  /// still goes out as 08 00 because IsRequired forces the field to be written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetGetRedEnvelope")]
  public class RetGetRedEnvelope : pb::IExtensible {
    private uint _EMoney;
    /// <summary>
    /// Holds fields that arrived with tags this class does not declare. It stays null until
    /// GetExtensionObject is called with createIfMissing set to true.
    /// </summary>
    private pb::IExtension extensionObject;
    /// <summary>
    /// The Name in ProtoMember is only the schema-level name, and the binary form carries just tag
    /// 1 and the wire type. Renaming the property keeps the wire format unchanged, but changing the
    /// number breaks compatibility with existing peers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"EMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint EMoney {
      get { return _EMoney; }
      set { _EMoney = value; }
    }
    /// <summary>
    /// This is an explicit interface implementation, so it can be reached only through an
    /// IExtensible reference. It delegates to Extensible.GetExtensionObject, which creates the
    /// store in the ref field on demand. Calling it with false on a message that never carried
    /// unknown fields returns null.
    /// </summary>
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Fields 1 to 5 are required and always written, even at 0. Fields 6 to 8 are optional. With
  /// EMoney, Medal and IconBox all at 0, only five fields go on the wire; setting Medal to 2 adds
  /// key 38 (7 shifted left 3) and value 02.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCheckSeason")]
  public class RetCheckSeason : pb::IExtensible {
    private uint _OldSeason;
    private uint _OldLevel;
    private uint _OldScores;
    private uint _NewLevel;
    private uint _NewScores;
    private uint _EMoney;
    private uint _Medal;
    private uint _IconBox;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OldSeason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint OldSeason {
      get { return _OldSeason; }
      set { _OldSeason = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"OldLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint OldLevel {
      get { return _OldLevel; }
      set { _OldLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"OldScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint OldScores {
      get { return _OldScores; }
      set { _OldScores = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"NewLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint NewLevel {
      get { return _NewLevel; }
      set { _NewLevel = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"NewScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint NewScores {
      get { return _NewScores; }
      set { _NewScores = value; }
    }
    /// <summary>
    /// DefaultValue combined with IsRequired false makes the serializer skip the field when it
    /// equals 0. A reader that finds no field leaves the backing value at 0, so an absent value and
    /// a zero value cannot be told apart.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"EMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint EMoney {
      get { return _EMoney; }
      set { _EMoney = value; }
    }
    /// <summary>
    /// The order of attributes on a member has no effect. Medal follows the same rule as EMoney:
    /// optional, and omitted at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Medal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint Medal {
      get { return _Medal; }
      set { _Medal = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"IconBox", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint IconBox {
      get { return _IconBox; }
      set { _IconBox = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// The strings use wire type 2, a length prefix followed by UTF-8 bytes. For example, Name "ab"
  /// encodes as 0A 02 61 62. Name and Key have no initializer, so a new instance holds null until
  /// they are assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTeamLogin")]
  public class ReqTeamLogin : pb::IExtensible {
    private string _Name;
    private string _Key;
    private uint _Carrer;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Name {
      get { return _Name; }
      set { _Name = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Key {
      get { return _Key; }
      set { _Key = value; }
    }
    /// <summary>
    /// TwosComplement on an unsigned type is the plain varint encoding, so values below 128 take
    /// one byte. This field is required, so it is written even at 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Carrer {
      get { return _Carrer; }
      set { _Carrer = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// RetCode is always present on the wire. RemTime is dropped when it is 0, and Season is dropped
  /// when it is false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTeamLogin")]
  public class RetTeamLogin : pb::IExtensible {
    private uint _RetCode;
    private uint _RemTime;
    private bool _Season;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint RetCode {
      get { return _RetCode; }
      set { _RetCode = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"RemTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint RemTime {
      get { return _RemTime; }
      set { _RemTime = value; }
    }
    /// <summary>
    /// A bool is written as varint 0 or 1, so Season true encodes as 18 01. False matches the
    /// declared default and writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Season", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool Season {
      get { return _Season; }
      set { _Season = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Carries a single required code. A value of 0 is still put on the wire as 08 00, so the message
  /// is never empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetErrorCmd")]
  public class RetErrorCmd : pb::IExtensible {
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
  /// This class declares no fields, so a new instance serializes to zero bytes. Any fields that
  /// arrive with the message go to the extension store.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqHeartBeat")]
  public class ReqHeartBeat : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Two required header fields are followed by a repeated list of unsigned values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetSendNotice")]
  public class RetSendNotice : pb::IExtensible {
    private uint _MsgType;
    private uint _LastTm;
    private pb::IExtension extensionObject;
    /// <summary>
    /// The list is created once in the initializer and exposed only through a getter.
    /// Deserialization adds decoded values to this same instance, and callers add items rather than
    /// assign a new list. The list is never null, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _Params = new global::System.Collections.Generic.List<uint>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MsgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint MsgType {
      get { return _MsgType; }
      set { _MsgType = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"LastTm", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint LastTm {
      get { return _LastTm; }
      set { _LastTm = value; }
    }
    /// <summary>
    /// IsPacked is not set, so each element gets its own key. As a worked example, Params [5, 7]
    /// encodes as 18 05 18 07, which is field 3 with wire type 0 repeated per item, and element
    /// order is preserved.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"Params", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<uint> Params {
      get { return _Params; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// MsgType is required, while NComm and FUser are optional nested messages. Nothing in this class
  /// ties MsgType to which nested object is filled, so a reader has to null-check each one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetPushMsgCmd")]
  public class RetPushMsgCmd : pb::IExtensible {
    private uint _MsgType;
    private RetPushMsgCmd.NewbieComm _NComm;
    private RetPushMsgCmd.FollowUser _FUser;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MsgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint MsgType {
      get { return _MsgType; }
      set { _MsgType = value; }
    }
    /// <summary>
    /// A nested message is written length-delimited under key 12 (field 2, wire type 2), followed
    /// by its byte length and then its own fields. With DefaultValue(null) and IsRequired false, a
    /// null NComm is left out and reads back as null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"NComm", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RetPushMsgCmd.NewbieComm NComm {
      get { return _NComm; }
      set { _NComm = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"FUser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RetPushMsgCmd.FollowUser FUser {
      get { return _FUser; }
      set { _FUser = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// All four fields of this nested contract are required. It has its own extension store,
    /// separate from the enclosing RetPushMsgCmd.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewbieComm")]
    public class NewbieComm : pb::IExtensible {
      private ulong _Id;
      private string _Name;
      private uint _CType;
      private uint _Flowers;
      private pb::IExtension extensionObject;
      /// <summary>
      /// A ulong varint carries 7 bits per byte. It uses 1 byte below 128 and 10 bytes for any
      /// value of 2^63 or more.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong Id {
        get { return _Id; }
        set { _Id = value; }
      }
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Name {
        get { return _Name; }
        set { _Name = value; }
      }
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"CType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint CType {
        get { return _CType; }
        set { _CType = value; }
      }
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Flowers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Flowers {
        get { return _Flowers; }
        set { _Flowers = value; }
      }
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
        return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }
    
    /// <summary>
    /// All six fields are required. Account and PassIcon have no initializer, so on a new instance
    /// they stay null until set.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FollowUser")]
    public class FollowUser : pb::IExtensible {
      private ulong _UID;
      private string _Account;
      private uint _Sex;
      private uint _FollowType;
      private uint _Icon;
      private string _PassIcon;
      private pb::IExtension extensionObject;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"UID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public ulong UID {
        get { return _UID; }
        set { _UID = value; }
      }
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string Account {
        get { return _Account; }
        set { _Account = value; }
      }
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Sex {
        get { return _Sex; }
        set { _Sex = value; }
      }
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FollowType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint FollowType {
        get { return _FollowType; }
        set { _FollowType = value; }
      }
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Icon {
        get { return _Icon; }
        set { _Icon = value; }
      }
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string PassIcon {
        get { return _PassIcon; }
        set { _PassIcon = value; }
      }
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
        return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }
    
  }
  
  /// <summary>
  /// This class declares no fields, so it serializes to zero bytes unless extension data has been
  /// attached.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCreateTeam")]
  public class ReqCreateTeam : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// This reply also declares no fields, so an empty payload is its entire normal content.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCreateTeam")]
  public class RetCreateTeam : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// This request is fieldless and encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqOnlineFriendList")]
  public class ReqOnlineFriendList : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Each FriendData in Players is written as its own length-prefixed field-1 entry. An empty list
  /// produces a zero-byte message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetOnlineFriendList")]
  public class RetOnlineFriendList : pb::IExtensible {
    /// <summary>
    /// This list is readonly and never null. Merging a payload into an existing instance appends to
    /// the entries it already holds, so a reused instance accumulates friends unless it is cleared
    /// first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RetOnlineFriendList.FriendData> _Players = new global::System.Collections.Generic.List<RetOnlineFriendList.FriendData>();
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<RetOnlineFriendList.FriendData> Players {
      get { return _Players; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Fields 1 to 5 are always written. PassIcon, Level and Scores are omitted when they equal
    /// their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendData")]
    public class FriendData : pb::IExtensible {
      private ulong _Id;
      private string _Account;
      private uint _Icon;
      private uint _Sex;
      private uint _State;
      /// <summary>
      /// The initializer "" matches DefaultValue("") on PassIcon. A fresh object, or a decoded one
      /// without field 6, therefore yields "" rather than null, and an empty string is not written.
      /// </summary>
      private string _PassIcon = "";
      private uint _Level;
      private uint _Scores;
      private pb::IExtension extensionObject;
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
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Icon {
        get { return _Icon; }
        set { _Icon = value; }
      }
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint Sex {
        get { return _Sex; }
        set { _Sex = value; }
      }
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public uint State {
        get { return _State; }
        set { _State = value; }
      }
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string PassIcon {
        get { return _PassIcon; }
        set { _PassIcon = value; }
      }
      /// <summary>
      /// Level and Scores are left off the wire at 0 and read back as 0 when absent.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint Level {
        get { return _Level; }
        set { _Level = value; }
      }
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(uint))]
      public uint Scores {
        get { return _Scores; }
        set { _Scores = value; }
      }
      pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
        return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
      }
    }
    
  }
  
  /// <summary>
  /// As a worked example, Ids [5, 7] with InvType 0 encodes as 08 05 08 07; InvType is omitted
  /// because it equals its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTeamInvite")]
  public class ReqTeamInvite : pb::IExtensible {
    /// <summary>
    /// This is the same getter-only list pattern as Params: callers add ids to it, and decoding
    /// appends to it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ulong> _Ids = new global::System.Collections.Generic.List<ulong>();
    private uint _InvType;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, Name=@"Ids", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<ulong> Ids {
      get { return _Ids; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"InvType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint InvType {
      get { return _InvType; }
      set { _InvType = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// LeaderId and InvName are required. The other seven fields are optional, and each is omitted at
  /// its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTeamInvite")]
  public class RetTeamInvite : pb::IExtensible {
    private ulong _LeaderId;
    private string _InvName;
    private uint _InvIcon;
    /// <summary>
    /// This matches DefaultValue("") on InvPassIcon, so an unset value reads as "" and is not
    /// serialized.
    /// </summary>
    private string _InvPassIcon = "";
    private uint _InvLevel;
    private ulong _InvId;
    private bool _IsNewbie;
    private uint _InvType;
    private uint _InvScores;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong LeaderId {
      get { return _LeaderId; }
      set { _LeaderId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"InvName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string InvName {
      get { return _InvName; }
      set { _InvName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"InvIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint InvIcon {
      get { return _InvIcon; }
      set { _InvIcon = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"InvPassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string InvPassIcon {
      get { return _InvPassIcon; }
      set { _InvPassIcon = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"InvLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint InvLevel {
      get { return _InvLevel; }
      set { _InvLevel = value; }
    }
    /// <summary>
    /// An InvId of 0 is skipped, so a real id of 0 cannot be distinguished from an absent one.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"InvId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong InvId {
      get { return _InvId; }
      set { _InvId = value; }
    }
    /// <summary>
    /// DefaultValue(false) has the same effect as the default(bool) form used elsewhere: false is
    /// not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"IsNewbie", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool IsNewbie {
      get { return _IsNewbie; }
      set { _IsNewbie = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"InvType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint InvType {
      get { return _InvType; }
      set { _InvType = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"InvScores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint InvScores {
      get { return _InvScores; }
      set { _InvScores = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// LeaderId, Options and Carrer are required. IsNewbie, InvType and QrCode are written only when
  /// they differ from false, 0 and "".
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqDoInvite")]
  public class ReqDoInvite : pb::IExtensible {
    private ulong _LeaderId;
    private uint _Options;
    private uint _Carrer;
    private bool _IsNewbie;
    private uint _InvType;
    /// <summary>
    /// Starting at "", matching its DefaultValue, means QrCode is never null unless a caller
    /// assigns null.
    /// </summary>
    private string _QrCode = "";
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong LeaderId {
      get { return _LeaderId; }
      set { _LeaderId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Options", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Options {
      get { return _Options; }
      set { _Options = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Carrer {
      get { return _Carrer; }
      set { _Carrer = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"IsNewbie", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool IsNewbie {
      get { return _IsNewbie; }
      set { _IsNewbie = value; }
    }
    [global::System.ComponentModel.DefaultValue(default(uint))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"InvType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint InvType {
      get { return _InvType; }
      set { _InvType = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"QrCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string QrCode {
      get { return _QrCode; }
      set { _QrCode = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Both fields are required, so even RetCode 0 with Options 0 encodes as 08 00 10 00, four bytes
  /// in total.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetDoInvite")]
  public class RetDoInvite : pb::IExtensible {
    private uint _RetCode;
    private uint _Options;
    private pb::IExtension extensionObject;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint RetCode {
      get { return _RetCode; }
      set { _RetCode = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Options", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Options {
      get { return _Options; }
      set { _Options = value; }
    }
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// This request declares no fields, so it encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqTeamInviteList")]
  public class ReqTeamInviteList : pb::IExtensible {
    private pb::IExtension extensionObject;
    pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing) {
      return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
}

#endregion
#pragma warning restore 1591, 0612, 3021
