/*
 * Declares protobuf-net message contracts in namespace usercmd for error returns, account checks,
 * recall lists and rewards, and chat room login, create, delete, join, leave and talk requests and
 * replies. Each class maps its properties to numbered wire fields through ProtoMember, and
 * protobuf-net reads and writes them by those tag numbers, so the numbers set the wire layout and
 * the property names and source order do not. Scalar fields marked IsRequired are always written.
 * Optional ones carry a DefaultValue that lets the serializer omit them. List fields are get-only
 * and filled in place on read, and every class keeps an extension slot for fields the reader does
 * not recognise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace usercmd
{
    [Serializable, ProtoContract(Name = @"RetErrorMsg")]
    public partial class RetErrorMsg : IExtensible
    {

        /// <summary>
        /// Required field 1. IsRequired makes protobuf-net write it even when it is 0, so the
        /// reader always sees tag 1. TwosComplement is plain varint encoding; for example, a
        /// RetCode of 300 goes out as key byte 0x08 followed by 0xAC 0x02.
        /// </summary>
        private uint _RetCode;
        [ProtoMember(1, IsRequired = true, Name = @"RetCode", DataFormat = DataFormat.TwosComplement)]
        public uint RetCode
        {
            get { return _RetCode; }
            set { _RetCode = value; }
        }

        /// <summary>
        /// Optional field 2. The DefaultValue matches the initializer, so protobuf-net skips
        /// writing it when it is 0, and a reader that finds no tag 2 keeps the initializer 0. A
        /// sent 0 and an absent field therefore read back the same.
        /// </summary>
        private uint _Params = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(2, IsRequired = false, Name = @"Params", DataFormat = DataFormat.TwosComplement)]
        public uint Params
        {
            get { return _Params; }
            set { _Params = value; }
        }
        /// <summary>
        /// Holds wire fields whose tag numbers this class does not declare, so they survive a read
        /// and are written back on the next write. The explicit interface method creates the holder
        /// only when createIfMissing is true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"UserTel")]
    public partial class UserTel : IExtensible
    {

        /// <summary>
        /// Required string at tag 1, sent length-delimited with key byte 0x0A (field 1, wire type
        /// 2). It has no initializer, so a fresh instance holds null until it is set.
        /// </summary>
        private string _Tel;
        [ProtoMember(1, IsRequired = true, Name = @"Tel", DataFormat = DataFormat.Default)]
        public string Tel
        {
            get { return _Tel; }
            set { _Tel = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"CheckAccountRet")]
    public partial class CheckAccountRet : IExtensible
    {

        /// <summary>
        /// Bool at tag 1 is sent as a one-byte varint of 0 or 1. Because the field is required,
        /// false is still written.
        /// </summary>
        private bool _Exist;
        [ProtoMember(1, IsRequired = true, Name = @"Exist", DataFormat = DataFormat.Default)]
        public bool Exist
        {
            get { return _Exist; }
            set { _Exist = value; }
        }

        /// <summary>
        /// Repeated string at tag 2 with no packing: each entry is written as its own tag-2 field,
        /// and an empty list writes nothing. On read protobuf-net appends to this existing list, so
        /// the property never returns null.
        /// </summary>
        private readonly List<string> _Name = new List<string>();
        [ProtoMember(2, Name = @"Name", DataFormat = DataFormat.Default)]
        public List<string> Name
        {
            get { return _Name; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetAskChangeAcc")]
    public partial class RetAskChangeAcc : IExtensible
    {

        /// <summary>
        /// Signed int encoded with TwosComplement rather than ZigZag. A negative value such as -1
        /// is sign-extended to 64 bits and takes ten varint bytes, while small positive values take
        /// one.
        /// </summary>
        private int _ErrorCode;
        [ProtoMember(1, IsRequired = true, Name = @"ErrorCode", DataFormat = DataFormat.TwosComplement)]
        public int ErrorCode
        {
            get { return _ErrorCode; }
            set { _ErrorCode = value; }
        }

        /// <summary>
        /// Required long at tag 2, also a plain varint. Both fields of this message are written on
        /// every serialize.
        /// </summary>
        private long _RemainTime;
        [ProtoMember(2, IsRequired = true, Name = @"RemainTime", DataFormat = DataFormat.TwosComplement)]
        public long RemainTime
        {
            get { return _RemainTime; }
            set { _RemainTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"AuthCodeInvalidCnt")]
    public partial class AuthCodeInvalidCnt : IExtensible
    {

        /// <summary>
        /// Has the same type, tag and flags as RetAskChangeAcc's first field, so tag 1 is encoded
        /// identically in both messages. The receiver must know from context which class it is
        /// decoding.
        /// </summary>
        private int _ErrorCode;
        [ProtoMember(1, IsRequired = true, Name = @"ErrorCode", DataFormat = DataFormat.TwosComplement)]
        public int ErrorCode
        {
            get { return _ErrorCode; }
            set { _ErrorCode = value; }
        }

        /// <summary>
        /// Optional at tag 2. A value of 0 is omitted on write, so a receiver cannot tell a 0 from
        /// an absent field.
        /// </summary>
        private int _Num = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetRecallList")]
    public partial class RetRecallList : IExtensible
    {

        /// <summary>
        /// Repeated sub-messages at tag 1. Each entry is written as its own length-delimited tag-1
        /// field wrapping a serialized RecalledUser, and list order is kept on the wire.
        /// </summary>
        private readonly List<RecalledUser> _Calleds = new List<RecalledUser>();
        [ProtoMember(1, Name = @"Calleds", DataFormat = DataFormat.Default)]
        public List<RecalledUser> Calleds
        {
            get { return _Calleds; }
        }

        /// <summary>
        /// Tag 2 holds RecallUser entries in the same way. The two lists are independent, and
        /// either may be empty.
        /// </summary>
        private readonly List<RecallUser> _Users = new List<RecallUser>();
        [ProtoMember(2, Name = @"Users", DataFormat = DataFormat.Default)]
        public List<RecallUser> Users
        {
            get { return _Users; }
        }

        /// <summary>
        /// Optional uint at tag 3, omitted when 0.
        /// </summary>
        private uint _EndTime = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(3, IsRequired = false, Name = @"EndTime", DataFormat = DataFormat.TwosComplement)]
        public uint EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        [Serializable, ProtoContract(Name = @"RecalledUser")]
        public partial class RecalledUser : IExtensible
        {

            /// <summary>
            /// Required ulong at tag 1. TwosComplement here is a plain varint, so values at or
            /// above 2^63 still round-trip but take ten bytes.
            /// </summary>
            private ulong _Id;
            [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            /// <summary>
            /// Required string with no initializer, so unlike PassIcon below it starts as null
            /// rather than empty.
            /// </summary>
            private string _Account;
            [ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }

            private uint _Icon = default(uint);
            [DefaultValue(default(uint))]
            [ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }

            /// <summary>
            /// Starts as string.Empty to match DefaultValue(""). An empty string is therefore not
            /// written, and a reader that finds no tag 4 also ends with an empty string rather than
            /// null.
            /// </summary>
            private string _PassIcon = string.Empty;
            [DefaultValue("")]
            [ProtoMember(4, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }

            /// <summary>
            /// Sex and State are optional uints here and are omitted when 0.
            /// </summary>
            private uint _Sex = default(uint);
            [DefaultValue(default(uint))]
            [ProtoMember(5, IsRequired = false, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }

            /// <summary>
            /// State sits at tag 6 here but at tag 8 in RecallUser. The two nested types share tags
            /// 1 to 5 and then diverge, so a RecalledUser payload read as a RecallUser would put
            /// State into RelType.
            /// </summary>
            private uint _State = default(uint);
            [DefaultValue(default(uint))]
            [ProtoMember(6, IsRequired = false, Name = @"State", DataFormat = DataFormat.TwosComplement)]
            public uint State
            {
                get { return _State; }
                set { _State = value; }
            }
            /// <summary>
            /// Each nested type keeps its own extension slot, separate from the outer
            /// RetRecallList's slot at the end of the class.
            /// </summary>
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        [Serializable, ProtoContract(Name = @"RecallUser")]
        public partial class RecallUser : IExtensible
        {

            /// <summary>
            /// Tags 1 to 5 repeat RecalledUser's layout field for field, with the same types,
            /// numbers and required flags.
            /// </summary>
            private ulong _Id;
            [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            private string _Account;
            [ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }

            private uint _Icon = default(uint);
            [DefaultValue(default(uint))]
            [ProtoMember(3, IsRequired = false, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }

            private string _PassIcon = string.Empty;
            [DefaultValue("")]
            [ProtoMember(4, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }

            private uint _Sex = default(uint);
            [DefaultValue(default(uint))]
            [ProtoMember(5, IsRequired = false, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }

            /// <summary>
            /// Tags 6 and 7 exist only in this type. All three trailing uints are optional and are
            /// omitted when 0.
            /// </summary>
            private uint _RelType = default(uint);
            [DefaultValue(default(uint))]
            [ProtoMember(6, IsRequired = false, Name = @"RelType", DataFormat = DataFormat.TwosComplement)]
            public uint RelType
            {
                get { return _RelType; }
                set { _RelType = value; }
            }

            private uint _CallType = default(uint);
            [DefaultValue(default(uint))]
            [ProtoMember(7, IsRequired = false, Name = @"CallType", DataFormat = DataFormat.TwosComplement)]
            public uint CallType
            {
                get { return _CallType; }
                set { _CallType = value; }
            }

            private uint _State = default(uint);
            [DefaultValue(default(uint))]
            [ProtoMember(8, IsRequired = false, Name = @"State", DataFormat = DataFormat.TwosComplement)]
            public uint State
            {
                get { return _State; }
                set { _State = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        /// <summary>
        /// Extension slot of the outer message, declared after the nested types. Its position among
        /// the members does not affect serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetRecallReward")]
    public partial class RetRecallReward : IExtensible
    {

        /// <summary>
        /// Sole field and required, so even a Money of 0 produces a two-byte payload: key 0x08 and
        /// value 0x00.
        /// </summary>
        private uint _Money;
        [ProtoMember(1, IsRequired = true, Name = @"Money", DataFormat = DataFormat.TwosComplement)]
        public uint Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"ReqChatLogin")]
    public partial class ReqChatLogin : IExtensible
    {

        /// <summary>
        /// Required uint at tag 1. All four fields of this request are required and are written on
        /// every serialize.
        /// </summary>
        private uint _Id;
        [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private string _Address;
        [ProtoMember(2, IsRequired = true, Name = @"Address", DataFormat = DataFormat.Default)]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        /// <summary>
        /// Key and Address are both plain length-delimited strings with no initializer, so they are
        /// null on a new instance until assigned.
        /// </summary>
        private string _Key;
        [ProtoMember(3, IsRequired = true, Name = @"Key", DataFormat = DataFormat.Default)]
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        /// <summary>
        /// Tag 4, a plain varint like Id.
        /// </summary>
        private uint _SerType;
        [ProtoMember(4, IsRequired = true, Name = @"SerType", DataFormat = DataFormat.TwosComplement)]
        public uint SerType
        {
            get { return _SerType; }
            set { _SerType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetChatLogin")]
    public partial class RetChatLogin : IExtensible
    {

        /// <summary>
        /// Single required bool. A false reply is still written as key 0x08 with value 0x00, so the
        /// payload is never empty.
        /// </summary>
        private bool _Succ;
        [ProtoMember(1, IsRequired = true, Name = @"Succ", DataFormat = DataFormat.Default)]
        public bool Succ
        {
            get { return _Succ; }
            set { _Succ = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"ReqChatCreate")]
    public partial class ReqChatCreate : IExtensible
    {

        /// <summary>
        /// Type and LastTime are the required fields of this request. Name and OnlyStr, at tags 2
        /// and 4, are optional and default to empty strings.
        /// </summary>
        private int _Type;
        [ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private string _Name = string.Empty;
        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Required uint at tag 3 even though it follows the optional Name. Tag numbers set the
        /// write order; the required flags do not.
        /// </summary>
        private uint _LastTime;
        [ProtoMember(3, IsRequired = true, Name = @"LastTime", DataFormat = DataFormat.TwosComplement)]
        public uint LastTime
        {
            get { return _LastTime; }
            set { _LastTime = value; }
        }

        private string _OnlyStr = string.Empty;
        [DefaultValue("")]
        [ProtoMember(4, IsRequired = false, Name = @"OnlyStr", DataFormat = DataFormat.Default)]
        public string OnlyStr
        {
            get { return _OnlyStr; }
            set { _OnlyStr = value; }
        }

        /// <summary>
        /// Repeated ulong at tag 5, not packed, so each id costs a key byte plus its varint. For
        /// example, three ids of 1 take six bytes in total.
        /// </summary>
        private readonly List<ulong> _UserList = new List<ulong>();
        [ProtoMember(5, Name = @"UserList", DataFormat = DataFormat.TwosComplement)]
        public List<ulong> UserList
        {
            get { return _UserList; }
        }

        /// <summary>
        /// Tag 6 strings are independent of UserList, and nothing in the contract ties their
        /// lengths or order together.
        /// </summary>
        private readonly List<string> _NickNameList = new List<string>();
        [ProtoMember(6, Name = @"NickNameList", DataFormat = DataFormat.Default)]
        public List<string> NickNameList
        {
            get { return _NickNameList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetChatCreate")]
    public partial class RetChatCreate : IExtensible
    {

        /// <summary>
        /// Every scalar field of this reply is optional, so a default instance serializes to zero
        /// bytes. Only non-empty values and UserList entries are written.
        /// </summary>
        private string _RoomId = string.Empty;
        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        /// <summary>
        /// Type is optional here but required in ReqChatCreate. A Type of 0 is therefore sent by
        /// the request and dropped by the reply.
        /// </summary>
        private int _Type = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private string _Name = string.Empty;
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private uint _EndTime = default(uint);
        [DefaultValue(default(uint))]
        [ProtoMember(4, IsRequired = false, Name = @"EndTime", DataFormat = DataFormat.TwosComplement)]
        public uint EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }

        private string _OnlyStr = string.Empty;
        [DefaultValue("")]
        [ProtoMember(5, IsRequired = false, Name = @"OnlyStr", DataFormat = DataFormat.Default)]
        public string OnlyStr
        {
            get { return _OnlyStr; }
            set { _OnlyStr = value; }
        }

        /// <summary>
        /// Nested UserDetail entries, each written as its own length-delimited tag-6 field.
        /// </summary>
        private readonly List<UserDetail> _UserList = new List<UserDetail>();
        [ProtoMember(6, Name = @"UserList", DataFormat = DataFormat.Default)]
        public List<UserDetail> UserList
        {
            get { return _UserList; }
        }

        [Serializable, ProtoContract(Name = @"UserDetail")]
        public partial class UserDetail : IExtensible
        {

            private ulong _Id;
            [ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }

            private string _Account;
            [ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }

            /// <summary>
            /// Unlike in the recall types, Sex and Icon are required here and always written. Icon
            /// sits at tag 5, after PassIcon at tag 4, rather than at tag 3.
            /// </summary>
            private uint _Sex;
            [ProtoMember(3, IsRequired = true, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }

            private string _PassIcon = string.Empty;
            [DefaultValue("")]
            [ProtoMember(4, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }

            private uint _Icon;
            [ProtoMember(5, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }

            /// <summary>
            /// Optional string at tag 6. It starts empty and is omitted when empty.
            /// </summary>
            private string _NickName = string.Empty;
            [DefaultValue("")]
            [ProtoMember(6, IsRequired = false, Name = @"NickName", DataFormat = DataFormat.Default)]
            public string NickName
            {
                get { return _NickName; }
                set { _NickName = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
              => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"ReqChatDelete")]
    public partial class ReqChatDelete : IExtensible
    {

        /// <summary>
        /// Has the same shape as RetChatDelete, ReqChatJoin and ReqChatLeave, and as the first
        /// field of RetChatJoin: one required string at tag 1. The bytes do not name the type, so
        /// the caller must pick the matching class when deserializing.
        /// </summary>
        private string _RoomId;
        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetChatDelete")]
    public partial class RetChatDelete : IExtensible
    {

        private string _RoomId;
        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"ReqChatJoin")]
    public partial class ReqChatJoin : IExtensible
    {

        private string _RoomId;
        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetChatJoin")]
    public partial class RetChatJoin : IExtensible
    {

        /// <summary>
        /// RoomId keeps tag 1, as in ReqChatJoin, so the reply's first field decodes the same way
        /// as the request.
        /// </summary>
        private string _RoomId;
        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        /// <summary>
        /// Required sub-message at tag 2, written as a length-delimited nested message whose
        /// contents follow ChatRecord's own contract.
        /// </summary>
        private ChatRecord _UserInfo;
        [ProtoMember(2, IsRequired = true, Name = @"UserInfo", DataFormat = DataFormat.Default)]
        public ChatRecord UserInfo
        {
            get { return _UserInfo; }
            set { _UserInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"ReqChatLeave")]
    public partial class ReqChatLeave : IExtensible
    {

        private string _RoomId;
        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetChatLeave")]
    public partial class RetChatLeave : IExtensible
    {

        /// <summary>
        /// RetChatLeave and RetChatTalk share tags 1 and 2 with the same types. A RetChatTalk
        /// payload read as RetChatLeave therefore yields UserId and RoomId and leaves tags 3 and 4
        /// in the extension slot.
        /// </summary>
        private ulong _UserId;
        [ProtoMember(1, IsRequired = true, Name = @"UserId", DataFormat = DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private string _RoomId;
        [ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"ReqChatTalk")]
    public partial class ReqChatTalk : IExtensible
    {

        private string _RoomId;
        [ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        /// <summary>
        /// ToUserId is a ulong varint at tag 2, and Text at tag 3 is a required string.
        /// </summary>
        private ulong _ToUserId;
        [ProtoMember(2, IsRequired = true, Name = @"ToUserId", DataFormat = DataFormat.TwosComplement)]
        public ulong ToUserId
        {
            get { return _ToUserId; }
            set { _ToUserId = value; }
        }

        private string _Text;
        [ProtoMember(3, IsRequired = true, Name = @"Text", DataFormat = DataFormat.Default)]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [Serializable, ProtoContract(Name = @"RetChatTalk")]
    public partial class RetChatTalk : IExtensible
    {

        private ulong _UserId;
        [ProtoMember(1, IsRequired = true, Name = @"UserId", DataFormat = DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        private string _RoomId;
        [ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = DataFormat.Default)]
        public string RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }

        private string _Text;
        [ProtoMember(3, IsRequired = true, Name = @"Text", DataFormat = DataFormat.Default)]
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }

        /// <summary>
        /// Required uint at tag 4, a plain varint. Compared with the request, the reply adds UserId
        /// at tag 1 and this field, keeps Text at tag 3, and moves RoomId from tag 1 to tag 2.
        /// </summary>
        private uint _Time;
        [ProtoMember(4, IsRequired = true, Name = @"Time", DataFormat = DataFormat.TwosComplement)]
        public uint Time
        {
            get { return _Time; }
            set { _Time = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
