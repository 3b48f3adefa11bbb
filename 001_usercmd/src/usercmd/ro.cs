/*
 * Defines protobuf-net message contracts, one class per message, which a caller fills through
 * properties and hands to a protobuf-net serializer, or receives filled from one. Each class keeps
 * its values in private fields that start at zero, false or null, and exposes them through plain
 * get/set properties. The ProtoMember attribute on each property fixes its field number and wire
 * encoding. Each class also implements IExtensible through a private extensionObject, where
 * protobuf-net keeps wire fields that match no member, so a read-then-write round trip does not
 * drop them.
 */
using System;

namespace usercmd
{
    /// <summary>
    /// All eight members are required, so every serialized instance writes all eight fields, even
    /// those left at zero or false. The wire carries field numbers, not the Name strings.
    /// Renumbering a member breaks decoding by peers that use the old number, while renaming a
    /// property leaves the binary form unchanged.
    /// </summary>
    [Serializable, ProtoBuf.ProtoContract(Name = @"ReqAddRoom")]
    public class ReqAddRoom : ProtoBuf.IExtensible
    {
        /// <summary>
        /// These starting values are also what a decoded instance keeps for any field that the
        /// incoming bytes do not contain.
        /// </summary>
        private uint _RoomType = 0;
        private uint _RoomId = 0;
        private uint _EndTime = 0;
        private bool _IsCoop = false;
        private uint _HScores = 0;
        private bool _UnCoop = false;
        private uint _Templateid = 0;
        private uint _IsNew = 0;
        /// <summary>
        /// Stays null until protobuf-net must store an unknown field or a caller asks for the
        /// extension object with createIfMissing set to true.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;

        public ReqAddRoom() { }

        /// <summary>
        /// Implemented explicitly, so it can only be reached through an IExtensible reference.
        /// Extensible.GetExtensionObject writes a new extension object into the ref field when
        /// createIfMissing is true and none exists yet, so later calls return that same object.
        /// </summary>
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// TwosComplement on a uint is a plain varint. RoomType 5 is written as the key byte 0x08
        /// (field 1, varint type) followed by 0x05, and 300 becomes 0x08 0xAC 0x02.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoomType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomType
        {
            get { return _RoomType; }
            set { _RoomType = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"EndTime", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint EndTime
        {
            get { return _EndTime; }
            set { _EndTime = value; }
        }
        /// <summary>
        /// A bool in Default format is a varint holding 0 or 1. IsCoop true under field 4 is
        /// written as 0x20 0x01.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"IsCoop", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool IsCoop
        {
            get { return _IsCoop; }
            set { _IsCoop = value; }
        }
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"HScores", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint HScores
        {
            get { return _HScores; }
            set { _HScores = value; }
        }
        /// <summary>
        /// UnCoop is stored and written separately from IsCoop, and nothing in this class keeps the
        /// two flags consistent with each other.
        /// </summary>
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"UnCoop", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool UnCoop
        {
            get { return _UnCoop; }
            set { _UnCoop = value; }
        }
        [ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"Templateid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint Templateid
        {
            get { return _Templateid; }
            set { _Templateid = value; }
        }
        /// <summary>
        /// IsNew is a uint, not a bool, so it carries any 32-bit value. Values up to 127 take one
        /// byte, and larger ones take two to five bytes.
        /// </summary>
        [ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"IsNew", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint IsNew
        {
            get { return _IsNew; }
            set { _IsNew = value; }
        }
    }

    /// <summary>
    /// Its fields 1 and 2 have the same numbers and types as the first two fields of ReqAddRoom. If
    /// ReqAddRoom bytes are read as this type, RoomType and RoomId are filled and fields 3 to 8 go
    /// into the extension object.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqRemoveRoom")]
    public class ReqRemoveRoom : ProtoBuf.IExtensible
    {
        private uint _RoomType = 0;
        private uint _RoomId = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqRemoveRoom() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoomType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomType
        {
            get { return _RoomType; }
            set { _RoomType = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
    }

    /// <summary>
    /// UserNum and UState are signed ints with TwosComplement, not ZigZag, so a negative value
    /// costs far more bytes than a small positive one.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqUpdateRoom")]
    public class ReqUpdateRoom : ProtoBuf.IExtensible
    {
        private uint _RoomType = 0;
        private uint _RoomId = 0;
        /// <summary>
        /// Example: UserNum 3 is written in one value byte. UserNum -1 is sign-extended to 64 bits
        /// and takes ten bytes: nine 0xFF bytes and then 0x01.
        /// </summary>
        private int _UserNum = 0;
        private int _UState = 0;
        private bool _IsCoop = false;
        private uint _HScores = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqUpdateRoom() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoomType", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomType
        {
            get { return _RoomType; }
            set { _RoomType = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"UserNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int UserNum
        {
            get { return _UserNum; }
            set { _UserNum = value; }
        }
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"UState", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int UState
        {
            get { return _UState; }
            set { _UState = value; }
        }
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"IsCoop", DataFormat = ProtoBuf.DataFormat.Default)]
        public bool IsCoop
        {
            get { return _IsCoop; }
            set { _IsCoop = value; }
        }
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"HScores", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint HScores
        {
            get { return _HScores; }
            set { _HScores = value; }
        }
    }

    /// <summary>
    /// Pairs a 32-bit RoomId with a 64-bit UserId. The ulong varint grows with the value: 1 takes
    /// one byte and 2^63 takes ten.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqEndGame")]
    public class ReqEndGame : ProtoBuf.IExtensible
    {
        private uint _RoomId = 0;
        private ulong _UserId = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqEndGame() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
    }

    /// <summary>
    /// Both values are required unsigned varints, so an instance holding two zeros still serializes
    /// to 08 00 10 00.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqUpdateServer")]
    public class ReqUpdateServer : ProtoBuf.IExtensible
    {
        private uint _RoomNum = 0;
        private uint _UserNum = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqUpdateServer() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoomNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomNum
        {
            get { return _RoomNum; }
            set { _RoomNum = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint UserNum
        {
            get { return _UserNum; }
            set { _UserNum = value; }
        }
    }

    /// <summary>
    /// Holds one signed int. Because Num is required, the value zero is still written as 0x08 0x00,
    /// and a negative Num takes ten bytes.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqUpdateWathcerNum")]
    public class ReqUpdateWathcerNum : ProtoBuf.IExtensible
    {
        private int _Num = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqUpdateWathcerNum() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public int Num
        {
            get { return _Num; }
            set { _Num = value; }
        }
    }

    /// <summary>
    /// Has no members, so it serializes to zero bytes unless its extension object holds fields. Any
    /// payload decoded into it ends up entirely in extensionObject.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqLoadConfig")]
    public class ReqLoadConfig : ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;

        public ReqLoadConfig() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds one required ServerId, written as key 0x08 followed by its varint.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqGetMLevel")]
    public class ReqGetMLevel : ProtoBuf.IExtensible
    {
        private uint _ServerId = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqGetMLevel() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ServerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint ServerId
        {
            get { return _ServerId; }
            set { _ServerId = value; }
        }
    }

    /// <summary>
    /// Combines a required ServerId with a repeated list of nested LeveLData messages under field
    /// 2.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"RetUpdateMLevel")]
    public class RetUpdateMLevel : ProtoBuf.IExtensible
    {
        private uint _ServerId = 0;
        /// <summary>
        /// This readonly list is created with the instance and never replaced. Deserialization adds
        /// elements to it, so decoding a second payload into the same instance appends after the
        /// elements already there.
        /// </summary>
        private readonly System.Collections.Generic.List<RetUpdateMLevel.LeveLData> _Datas = new System.Collections.Generic.List<RetUpdateMLevel.LeveLData>();
        private ProtoBuf.IExtension extensionObject;

        public RetUpdateMLevel() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ServerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint ServerId
        {
            get { return _ServerId; }
            set { _ServerId = value; }
        }
        /// <summary>
        /// Not required and not packed. Each element is written as its own length-delimited entry
        /// with key 0x12, and an empty list writes nothing at all. There is no setter, so callers
        /// change the contents through Add or Clear on the returned list.
        /// </summary>
        [ProtoBuf.ProtoMember(2, Name = @"Datas", DataFormat = ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RetUpdateMLevel.LeveLData> Datas
        {
            get { return _Datas; }
        }

        /// <summary>
        /// A nested message with two required uints. Level 3 with UserNum 10 encodes as 08 03 10
        /// 0A, and inside Datas that becomes 12 04 08 03 10 0A.
        /// </summary>
        [Serializable]
        [ProtoBuf.ProtoContract(Name = @"LeveLData")]
        public class LeveLData : ProtoBuf.IExtensible
        {
            private uint _Level = 0;
            private uint _UserNum = 0;
            private ProtoBuf.IExtension extensionObject;

            public LeveLData() { }

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint Level
            {
                get { return _Level; }
                set { _Level = value; }
            }
            [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint UserNum
            {
                get { return _UserNum; }
                set { _UserNum = value; }
            }
        }
    }

    /// <summary>
    /// TotalNum is a separate required value, and nothing here ties it to Datas.Count, so the two
    /// can differ.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"RetUpdateTMatchs")]
    public class RetUpdateTMatchs : ProtoBuf.IExtensible
    {
        private uint _TotalNum = 0;
        /// <summary>
        /// This list follows the same rule as the one in RetUpdateMLevel: it is created once,
        /// exposed read-only, and appended to on decode.
        /// </summary>
        private readonly System.Collections.Generic.List<RetUpdateTMatchs.TMatchData> _Datas = new System.Collections.Generic.List<RetUpdateTMatchs.TMatchData>();
        private ProtoBuf.IExtension extensionObject;

        public RetUpdateTMatchs() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"TotalNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint TotalNum
        {
            get { return _TotalNum; }
            set { _TotalNum = value; }
        }
        [ProtoBuf.ProtoMember(2, Name = @"Datas", DataFormat = ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<RetUpdateTMatchs.TMatchData> Datas
        {
            get { return _Datas; }
        }

        /// <summary>
        /// Holds two required uints. Nothing here checks that MinLevel is at most MaxLevel, so a
        /// pair such as 9 and 2 is serialized unchanged.
        /// </summary>
        [Serializable]
        [ProtoBuf.ProtoContract(Name = @"TMatchData")]
        public class TMatchData : ProtoBuf.IExtensible
        {
            private uint _MinLevel = 0;
            private uint _MaxLevel = 0;
            private ProtoBuf.IExtension extensionObject;

            public TMatchData() { }

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

            [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"MinLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint MinLevel
            {
                get { return _MinLevel; }
                set { _MinLevel = value; }
            }
            [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"MaxLevel", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
            public uint MaxLevel
            {
                get { return _MaxLevel; }
                set { _MaxLevel = value; }
            }
        }
    }

    /// <summary>
    /// Carries two required 64-bit ids. Each is always written, so an instance left at defaults
    /// still produces 08 00 10 00.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTRoomTeamList")]
    public class ReqTRoomTeamList : ProtoBuf.IExtensible
    {
        private ulong _OwnerId = 0;
        private ulong _UserId = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqTRoomTeamList() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
    }

    /// <summary>
    /// Adds a repeated list of 64-bit ids to the same two leading id fields used by the other
    /// OwnerId/UserId messages here.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTRoomInvite")]
    public class ReqTRoomInvite : ProtoBuf.IExtensible
    {
        private ulong _OwnerId = 0;
        private ulong _UserId = 0;
        /// <summary>
        /// Like the other lists in this file, it is readonly and filled in place. Duplicates and
        /// order are kept exactly as added or as read.
        /// </summary>
        private readonly System.Collections.Generic.List<ulong> _UIds = new System.Collections.Generic.List<ulong>();
        private ProtoBuf.IExtension extensionObject;

        public ReqTRoomInvite() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        /// <summary>
        /// Repeated scalars here are not packed. Each id is written as its own key 0x18 followed by
        /// its varint, so ids 1, 2 and 2 produce 18 01 18 02 18 02.
        /// </summary>
        [ProtoBuf.ProtoMember(3, Name = @"UIds", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<ulong> UIds
        {
            get { return _UIds; }
        }
    }

    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTDoRoomInvite")]
    public class ReqTDoRoomInvite : ProtoBuf.IExtensible
    {
        private ulong _OwnerId = 0;
        private ulong _UserId = 0;
        /// <summary>
        /// String fields start as null, not as an empty string, and a decoded instance that lacks
        /// them keeps null.
        /// </summary>
        private string _UserName = null;
        private uint _Options = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqTDoRoomInvite() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        /// <summary>
        /// Strings are written length-prefixed in UTF-8. UserName "ab" under field 3 becomes 1A 02
        /// 61 62.
        /// </summary>
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"UserName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        /// <summary>
        /// A required unsigned varint under field 4 (key 0x20). It is written even when zero.
        /// </summary>
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Options", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint Options
        {
            get { return _Options; }
            set { _Options = value; }
        }
    }

    /// <summary>
    /// Has the same first three field numbers and types as ReqTDoRoomInvite. Bytes of that message
    /// read as this type fill these three fields, and Options goes to the extension object.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTRChgName")]
    public class ReqTRChgName : ProtoBuf.IExtensible
    {
        private ulong _OwnerId = 0;
        private ulong _UserId = 0;
        private string _UserName = null;
        private ProtoBuf.IExtension extensionObject;

        public ReqTRChgName() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"UserName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
    }

    /// <summary>
    /// NewTId is a required uint under field 3 (key 0x18), sent alongside the two 64-bit ids.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTChangeTeam")]
    public class ReqTChangeTeam : ProtoBuf.IExtensible
    {
        private ulong _OwnerId = 0;
        private ulong _UserId = 0;
        private uint _NewTId = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqTChangeTeam() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"NewTId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint NewTId
        {
            get { return _NewTId; }
            set { _NewTId = value; }
        }
    }

    /// <summary>
    /// Combines a uint TeamId and a string TName after the two ids. TName starts null and stays
    /// null after decoding if field 4 is absent.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTSetTeamName")]
    public class ReqTSetTeamName : ProtoBuf.IExtensible
    {
        private ulong _OwnerId = 0;
        private ulong _UserId = 0;
        private uint _TeamId = 0;
        private string _TName = null;
        private ProtoBuf.IExtension extensionObject;

        public ReqTSetTeamName() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"TeamId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint TeamId
        {
            get { return _TeamId; }
            set { _TeamId = value; }
        }
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"TName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string TName
        {
            get { return _TName; }
            set { _TName = value; }
        }
    }

    /// <summary>
    /// All six fields are required: three 64-bit ids or strings in alternation, numbered 1 to 6.
    /// Strings are written length-prefixed, so an empty Passwd or QrCode still takes two bytes (key
    /// plus zero length).
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTJoinTRoom")]
    public class ReqTJoinTRoom : ProtoBuf.IExtensible
    {
        private ulong _OwnerId = 0;
        private ulong _UserId = 0;
        private string _UserName = null;
        private ulong _FriendId = 0;
        /// <summary>
        /// Like UserName, these start as null rather than empty.
        /// </summary>
        private string _Passwd = null;
        private string _QrCode = null;
        private ProtoBuf.IExtension extensionObject;

        public ReqTJoinTRoom() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"UserName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"FriendId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong FriendId
        {
            get { return _FriendId; }
            set { _FriendId = value; }
        }
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Passwd", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Passwd
        {
            get { return _Passwd; }
            set { _Passwd = value; }
        }
        [ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"QrCode", DataFormat = ProtoBuf.DataFormat.Default)]
        public string QrCode
        {
            get { return _QrCode; }
            set { _QrCode = value; }
        }
    }

    /// <summary>
    /// Has the same field numbers and types as ReqTRoomTeamList, so the two encode identically for
    /// equal values and can only be told apart by context outside the bytes.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTDoDelUser")]
    public class ReqTDoDelUser : ProtoBuf.IExtensible
    {
        private ulong _OwnerId = 0;
        private ulong _UserId = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqTDoDelUser() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong OwnerId
        {
            get { return _OwnerId; }
            set { _OwnerId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
    }

    /// <summary>
    /// Unlike the OwnerId-based messages above, field 1 here is a 32-bit RoomId, so bytes from
    /// those messages would not decode into this field correctly when an id exceeds 32 bits.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"ReqTJoinTTRoom")]
    public class ReqTJoinTTRoom : ProtoBuf.IExtensible
    {
        private uint _RoomId = 0;
        private ulong _UserId = 0;
        private string _UserName = null;
        private ulong _FUserId = 0;
        /// <summary>
        /// Priv is a required uint under field 5 (key 0x28), written even when zero.
        /// </summary>
        private uint _Priv = 0;
        private ProtoBuf.IExtension extensionObject;

        public ReqTJoinTTRoom() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"RoomId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"UserName", DataFormat = ProtoBuf.DataFormat.Default)]
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        [ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"FUserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public ulong FUserId
        {
            get { return _FUserId; }
            set { _FUserId = value; }
        }
        [ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"Priv", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint Priv
        {
            get { return _Priv; }
            set { _Priv = value; }
        }
    }

    /// <summary>
    /// Addr and RoomId are required, while UID is marked not required, so a sender may leave field
    /// 3 out.
    /// </summary>
    [Serializable]
    [ProtoBuf.ProtoContract(Name = @"GameRoomInfo")]
    public class GameRoomInfo : ProtoBuf.IExtensible
    {
        private string _Addr = null;
        private uint _RoomId = 0;
        /// <summary>
        /// Stays zero when the incoming bytes lack field 3, which is indistinguishable here from a
        /// sender that wrote zero.
        /// </summary>
        private ulong _UID = 0;
        private ProtoBuf.IExtension extensionObject;

        public GameRoomInfo() { }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Addr is written as a length-prefixed UTF-8 string under key 0x0A. It starts null, and a
        /// decoded instance without field 1 keeps null.
        /// </summary>
        [ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Addr", DataFormat = ProtoBuf.DataFormat.Default)]
        public string Addr
        {
            get { return _Addr; }
            set { _Addr = value; }
        }
        [ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        [ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"UID", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0f)]
        public ulong UID
        {
            get { return _UID; }
            set { _UID = value; }
        }
    }
}
