/*
 * Declares protobuf-net message contracts for relations, friend groups, follow results, reports,
 * sign-ins, level and experience results, profile counters, friend experience, love counts and ban
 * lists. Each class only holds data. Its ProtoMember tags fix the wire layout, so encoding and
 * decoding happen in the protobuf-net serializer, not in any method here. List wrappers such as
 * FriendGroupInfo, RetReportMsgList or RetBanInfoList carry one repeated field of item messages,
 * several of them nested classes of the wrapper. Each class implements IExtensible, so tags it
 * does not declare are kept in an extension object and written back out on re-encoding. Instances
 * share no state, and the code imposes no call order.
 */
namespace usercmd {
    
    
    #region Messages
    /// <summary>
    /// Entry describing one related user. Tags 1 to 6 are required; the rest are optional with
    /// declared defaults. Tags 8 and 9 are not declared, so values arriving under those numbers
    /// land in the extension object instead of a property.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelationUser")]
    public class RelationUser : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Optional string fields start as string.Empty, matching their DefaultValue(""). A decoded
        /// message that omits the field therefore reads as "" rather than null.
        /// </summary>
        private string _PassIcon = string.Empty;
        private uint _Icon;
        private uint _Sex;
        /// <summary>
        /// Msg and Account have no initializer, so on a fresh instance they are null until assigned
        /// or decoded.
        /// </summary>
        private string _Msg;
        private uint _State;
        /// <summary>
        /// Latitude and longitude default to 0.0 and carry DefaultValue(0.0). A position of exactly
        /// zero is therefore indistinguishable from a message that left the field out.
        /// </summary>
        private double _Longitude = default(double);
        private double _Latitude = default(double);
        private string _Sign = string.Empty;
        private string _AudienceUrl = string.Empty;
        private uint _Level = default(uint);
        private uint _Scores = default(uint);
        private uint _IsNew = default(uint);
        private uint _Age = default(uint);
        private uint _AudienceTime = default(uint);
        private uint _RelType = default(uint);
        /// <summary>
        /// The backing fields are declared in a different order from the tags. Only the tag number
        /// in each ProtoMember attribute identifies a value on the wire, so reordering these
        /// declarations changes nothing.
        /// </summary>
        private ulong _Id;
        private string _Account;
        /// <summary>
        /// Holds protobuf-net's store of unrecognised fields. It stays null until
        /// GetExtensionObject is asked to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// IsRequired = true makes the serializer emit Id even when it is 0. TwosComplement means a
        /// plain varint, not zigzag, so a large ulong can take up to ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Account is a required string here, unlike FriendExpInfo.Account and BanInfoMsg.Account,
        /// which are optional with an empty default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Account
        {
            get { return _Account; }
            set { _Account = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }
        /// <summary>
        /// Msg is required but has no default, so callers must set it themselves; nothing here
        /// substitutes "".
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Msg
        {
            get { return _Msg; }
            set { _Msg = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint State
        {
            get { return _State; }
            set { _State = value; }
        }
        /// <summary>
        /// Being optional with DefaultValue(""), PassIcon is left off the wire whenever it equals
        /// the empty string.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }
        /// <summary>
        /// Optional doubles equal to their default 0.0 are skipped when encoding, so the receiver
        /// sees its own initial value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double Longitude
        {
            get { return _Longitude; }
            set { _Longitude = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(double))]
        public double Latitude
        {
            get { return _Latitude; }
            set { _Latitude = value; }
        }
        /// <summary>
        /// For each optional uint below, the value 0 is both the default and the value restored
        /// when the tag is absent. For example, Level = 0 is not written at all, and a reader gets
        /// 0 back from the field initializer.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Scores
        {
            get { return _Scores; }
            set { _Scores = value; }
        }
        /// <summary>
        /// IsNew is a uint rather than a bool, so values other than 0 and 1 pass through unchanged.
        /// Any meaning beyond that is left to the caller.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"IsNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint IsNew
        {
            get { return _IsNew; }
            set { _IsNew = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Age", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Age
        {
            get { return _Age; }
            set { _Age = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"Sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Sign
        {
            get { return _Sign; }
            set { _Sign = value; }
        }
        /// <summary>
        /// The attribute order on a property does not matter. DefaultValue and ProtoMember are read
        /// independently, whichever comes first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"AudienceUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string AudienceUrl
        {
            get { return _AudienceUrl; }
            set { _AudienceUrl = value; }
        }
        /// <summary>
        /// AudienceTime also exists as tag 7 in SnsUserInfo. The tag numbers differ between the two
        /// messages, so the fields cannot be copied by wire position.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"AudienceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AudienceTime
        {
            get { return _AudienceTime; }
            set { _AudienceTime = value; }
        }
        /// <summary>
        /// RelType is optional here with default 0, while RetAddFollow declares a RelType that is
        /// required. A 0 here is omitted on the wire, but it is always written there.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"RelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(uint))]
        public uint RelType
        {
            get { return _RelType; }
            set { _RelType = value; }
        }
        /// <summary>
        /// Explicit IExtensible implementation used by protobuf-net. When createIfMissing is true,
        /// Extensible.GetExtensionObject allocates a buffer into extensionObject on first use; when
        /// it is false, the current value is returned, which may be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// One friend group with three required fields: a name, a count and a 64-bit index. All three
    /// are written even when empty or zero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendGroupItem")]
    public class FriendGroupItem : global::ProtoBuf.IExtensible {
        private string _Name;
        private uint _Num;
        private ulong _Index;

        /// <summary>
        /// A required string with no initializer starts as null, so Name must be assigned before
        /// the item is meaningful on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
        /// <summary>
        /// Index is a ulong, so it cannot be negative. As a plain varint, values above 2^63 take
        /// the full ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Index
        {
            get { return _Index; }
            set { _Index = value; }
        }
        /// <summary>
        /// This extension field sits after the properties in this class, whereas RelationUser
        /// declares it first. Position has no effect on the contract.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wrapper holding the repeated FriendGroup field. An empty list encodes to an empty message,
    /// since a repeated field with no elements writes nothing.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendGroupInfo")]
    public class FriendGroupInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The list is readonly and created eagerly, so FriendGroup is never null. Decoding fills
        /// it by adding elements rather than replacing it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<FriendGroupItem> _FriendGroup = new global::System.Collections.Generic.List<FriendGroupItem>();

        /// <summary>
        /// There is no setter. protobuf-net populates the getter's list in place, so decoding into
        /// an instance that already holds items appends to them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"FriendGroup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendGroupItem> FriendGroup
        {
            get { return _FriendGroup; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Result of a batch follow operation: one RetAddFollow entry per affected user, held in
    /// RetFollow.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BatchAddFollowRet")]
    public class BatchAddFollowRet : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The element type is the nested class BatchAddFollowRet.RetAddFollow. Code outside this
        /// class must use that qualified name.
        /// </summary>
        private readonly global::System.Collections.Generic.List<RetAddFollow> _RetFollow = new global::System.Collections.Generic.List<RetAddFollow>();

        [global::ProtoBuf.ProtoMember(1, Name=@"RetFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<RetAddFollow> RetFollow
        {
            get { return _RetFollow; }
        }
    
        /// <summary>
        /// Nested purely for C# scoping. On the wire it is an ordinary embedded message named
        /// RetAddFollow, written as a length-delimited field inside tag 1 of the parent.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetAddFollow")]
        public class RetAddFollow : global::ProtoBuf.IExtensible {
            private ulong _UID;
            private uint _RelType;

            /// <summary>
            /// UID and RelType are both required, so each result entry always carries both, even
            /// when RelType is 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"UID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong UID
            {
                get { return _UID; }
                set { _UID = value; }
            }

            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"RelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint RelType
            {
                get { return _RelType; }
                set { _RelType = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// The outer class keeps its own extension store, separate from each nested entry's store.
        /// Unknown tags are kept at whichever level they appear.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Single-flag message. Ret is required, so false is still written as a varint 0 instead of
    /// being omitted.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"IsReportMsg")]
    public class IsReportMsg : global::ProtoBuf.IExtensible {
        private bool _Ret;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Ret", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Ret
        {
            get { return _Ret; }
            set { _Ret = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wrapper for a repeated list of ReportMsg entries under tag 1. The list property is read-only
    /// and never null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetReportMsgList")]
    public class RetReportMsgList : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<ReportMsg> _Data = new global::System.Collections.Generic.List<ReportMsg>();

        [global::ProtoBuf.ProtoMember(1, Name=@"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ReportMsg> Data
        {
            get { return _Data; }
        }
    
        /// <summary>
        /// One report entry. RClass, Rtype and RId are required; Reason and Time are optional and
        /// fall back to "" and 0 when absent.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReportMsg")]
        public class ReportMsg : global::ProtoBuf.IExtensible {
            private uint _RClass;
            private uint _Rtype;
            /// <summary>
            /// RId is a string with no initializer, so it is null on a new instance until set.
            /// </summary>
            private string _RId;
            private string _Reason = string.Empty;
            /// <summary>
            /// Time is a signed long sent as a plain varint. A negative value therefore always
            /// takes ten bytes, while 0 is omitted because it equals the default.
            /// </summary>
            private long _Time = default(long);
    
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"RClass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint RClass
            {
                get { return _RClass; }
                set { _RClass = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Rtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Rtype
            {
                get { return _Rtype; }
                set { _Rtype = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"RId", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string RId
            {
                get { return _RId; }
                set { _RId = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Reason", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Reason
            {
                get { return _Reason; }
                set { _Reason = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(long))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public long Time
            {
                get { return _Time; }
                set { _Time = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// This extension store belongs to RetReportMsgList, not to the nested ReportMsg entries,
        /// which keep their own.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Sign-in record with a user id, two int counters, a repeated list of int day values under tag
    /// 4, and a required long timestamp.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SigninInfo")]
    public class SigninInfo : global::ProtoBuf.IExtensible {
        private ulong _Uid;
        /// <summary>
        /// SigninNum and LeakNum are signed ints encoded as plain varints. Required means they are
        /// sent even when 0.
        /// </summary>
        private int _SigninNum;
        private int _LeakNum;
        /// <summary>
        /// CurDays is created eagerly and exposed without a setter. Decoding appends each incoming
        /// day value to this same list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _CurDays = new global::System.Collections.Generic.List<int>();
        private long _NewTime;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"SigninNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int SigninNum
        {
            get { return _SigninNum; }
            set { _SigninNum = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LeakNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int LeakNum
        {
            get { return _LeakNum; }
            set { _LeakNum = value; }
        }
        /// <summary>
        /// No IsPacked option is given, so each element of CurDays is written with its own tag-4
        /// key. For example, three days produce three separate key-value pairs.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, Name=@"CurDays", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> CurDays
        {
            get { return _CurDays; }
        }
        /// <summary>
        /// NewTime is required, unlike the optional Time fields elsewhere, so 0 is still put on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"NewTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long NewTime
        {
            get { return _NewTime; }
            set { _NewTime = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Result of a sign-in carrying level and experience before and after, plus a separate Exp
    /// value. All five uint fields are required and are written even when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetAddSignin")]
    public class RetAddSignin : global::ProtoBuf.IExtensible {
        /// <summary>
        /// No relation between Exp and the Old/New pairs is computed or enforced here; whatever the
        /// sender puts in each field is what arrives.
        /// </summary>
        private uint _OldLevel;
        private uint _OldExp;
        private uint _NewLevel;
        private uint _NewExp;
        private uint _Exp;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OldLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint OldLevel
        {
            get { return _OldLevel; }
            set { _OldLevel = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"OldExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint OldExp
        {
            get { return _OldExp; }
            set { _OldExp = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"NewLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NewLevel
        {
            get { return _NewLevel; }
            set { _NewLevel = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"NewExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint NewExp
        {
            get { return _NewExp; }
            set { _NewExp = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Per-user profile data. Uid, Level and Exp are required; audience, love, report and sound
    /// fields are optional, each skipped on the wire when it equals its default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnsUserInfo")]
    public class SnsUserInfo : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Each optional field's initializer equals its DefaultValue, so a decoded message missing
        /// those tags ends up with "" or 0 or false.
        /// </summary>
        private string _AudienceUrl = string.Empty;
        private uint _AudienceNum = default(uint);
        private uint _LoveNum = default(uint);
        private uint _AudienceTime = default(uint);
        private uint _LoveUseNum = default(uint);
        /// <summary>
        /// IsReportMsg here is a bool field with the same name as the IsReportMsg message class. It
        /// is stored inline as tag 9, not as an embedded IsReportMsg message.
        /// </summary>
        private bool _IsReportMsg = default(bool);
        private uint _SoundId = default(uint);
        private ulong _Uid;
        private uint _Level;
        private uint _Exp;

        /// <summary>
        /// Unlike RelationUser, whose required tags begin with Id and Account, this message begins
        /// with Uid, Level and Exp.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Exp
        {
            get { return _Exp; }
            set { _Exp = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"AudienceNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AudienceNum
        {
            get { return _AudienceNum; }
            set { _AudienceNum = value; }
        }
        [global::System.ComponentModel.DefaultValue("")]
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"AudienceUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string AudienceUrl
        {
            get { return _AudienceUrl; }
            set { _AudienceUrl = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"LoveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LoveNum
        {
            get { return _LoveNum; }
            set { _LoveNum = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"AudienceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint AudienceTime
        {
            get { return _AudienceTime; }
            set { _AudienceTime = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"LoveUseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint LoveUseNum
        {
            get { return _LoveUseNum; }
            set { _LoveUseNum = value; }
        }
        /// <summary>
        /// Because false equals the default, only a true value is written; an absent tag 9 reads
        /// back as false.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(default(bool))]
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"IsReportMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool IsReportMsg
        {
            get { return _IsReportMsg; }
            set { _IsReportMsg = value; }
        }
        [global::System.ComponentModel.DefaultValue(default(uint))]
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"SoundId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SoundId
        {
            get { return _SoundId; }
            set { _SoundId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wrapper for a repeated list of friend experience entries. Data is read-only and starts
    /// empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFriendExpList")]
    public class RetFriendExpList : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<FriendExpInfo> _Data = new global::System.Collections.Generic.List<FriendExpInfo>();

        [global::ProtoBuf.ProtoMember(1, Name=@"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<FriendExpInfo> Data
        {
            get { return _Data; }
        }
    
        /// <summary>
        /// One entry: a required Uid and Exp, plus an optional Account defaulting to "".
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FriendExpInfo")]
        public class FriendExpInfo : global::ProtoBuf.IExtensible {
            private ulong _Uid;
            private string _Account = string.Empty;
            private uint _Exp;
    
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Uid
            {
                get { return _Uid; }
                set { _Uid = value; }
            }
            /// <summary>
            /// Account is optional here, so an empty string is not sent, and a reader that misses
            /// tag 2 keeps "" rather than null.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Exp
            {
                get { return _Exp; }
                set { _Exp = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// The outer list and each FriendExpInfo keep separate extension stores, so unknown tags
        /// survive at the level where they appear.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wrapper holding a repeated Loves field of LoveFlag entries. It is never null because the
    /// list is created in the field initializer.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCheckLoveList")]
    public class RetCheckLoveList : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<LoveFlag> _Loves = new global::System.Collections.Generic.List<LoveFlag>();

        [global::ProtoBuf.ProtoMember(1, Name=@"Loves", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<LoveFlag> Loves
        {
            get { return _Loves; }
        }
    
        /// <summary>
        /// Per-user love counters. Id, LoveNum and LoveUseNum are all required, so zero counts are
        /// still sent.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoveFlag")]
        public class LoveFlag : global::ProtoBuf.IExtensible {
            private ulong _Id;
            private uint _LoveNum;
            private uint _LoveUseNum;

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong Id
            {
                get { return _Id; }
                set { _Id = value; }
            }
            /// <summary>
            /// The required LoveNum and LoveUseNum here contrast with the optional, default-0
            /// fields of the same names in SnsUserInfo.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"LoveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint LoveNum
            {
                get { return _LoveNum; }
                set { _LoveNum = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"LoveUseNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint LoveUseNum
            {
                get { return _LoveUseNum; }
                set { _LoveUseNum = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Wrapper for a repeated list of BanInfoMsg entries under tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetBanInfoList")]
    public class RetBanInfoList : global::ProtoBuf.IExtensible {
        private readonly global::System.Collections.Generic.List<BanInfoMsg> _Data = new global::System.Collections.Generic.List<BanInfoMsg>();

        [global::ProtoBuf.ProtoMember(1, Name=@"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<BanInfoMsg> Data
        {
            get { return _Data; }
        }
    
        /// <summary>
        /// One ban entry. Only Id and ToId are required; the descriptive fields are optional and
        /// fall back to "" or 0.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BanInfoMsg")]
        public class BanInfoMsg : global::ProtoBuf.IExtensible {
            private string _PassIcon = string.Empty;
            private string _Account = string.Empty;
            private uint _Sex = default(uint);
            private long _Time = default(long);
            private uint _State = default(uint);
            private uint _Icon = default(uint);
            /// <summary>
            /// Id is a string here while ToId is a ulong, unlike RelationUser.Id, which is a ulong;
            /// the two Ids are encoded differently and are not interchangeable.
            /// </summary>
            private string _Id;
            private ulong _ToId;

            /// <summary>
            /// Required string with no initializer, so it is null until set.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Id
            {
                get { return _Id; }
                set { _Id = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ToId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public ulong ToId
            {
                get { return _ToId; }
                set { _ToId = value; }
            }
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string Account
            {
                get { return _Account; }
                set { _Account = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(uint))]
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Sex
            {
                get { return _Sex; }
                set { _Sex = value; }
            }
            /// <summary>
            /// Time is a signed long with default 0. A zero time is omitted, and a reader sees 0
            /// when the tag is absent.
            /// </summary>
            [global::System.ComponentModel.DefaultValue(default(long))]
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public long Time
            {
                get { return _Time; }
                set { _Time = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(uint))]
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint State
            {
                get { return _State; }
                set { _State = value; }
            }
            [global::System.ComponentModel.DefaultValue(default(uint))]
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public uint Icon
            {
                get { return _Icon; }
                set { _Icon = value; }
            }
            /// <summary>
            /// PassIcon is tag 8 here but tag 7 in RelationUser. Any mapping between the two
            /// messages must go by property, not by tag.
            /// </summary>
            [global::System.ComponentModel.DefaultValue("")]
            [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string PassIcon
            {
                get { return _PassIcon; }
                set { _PassIcon = value; }
            }
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// This is the wrapper's own extension store, distinct from the one inside each BanInfoMsg.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    #endregion
    
}
