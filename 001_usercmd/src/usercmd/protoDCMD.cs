#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace usercmd
{

    #region Messages

    /// <summary>
    /// ProtoContract Name sets the message name protobuf-net uses for this type, and Serializable
    /// lets .NET formatters handle the class as well. The wire format never contains property
    /// names, only the tag numbers below.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeathBox")]
    public class DeathBox : global::ProtoBuf.IExtensible
    {
        public DeathBox() { }

        private uint _Id;
        /// <summary>
        /// IsRequired makes protobuf-net write Id even when it is 0, so a fresh DeathBox still
        /// encodes as two bytes: key 0x08 (tag 1, varint) followed by 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private uint _KillNum = default(uint);
        /// <summary>
        /// DefaultValue(0) pairs with IsRequired = false, so a KillNum of 0 is omitted entirely and
        /// a reader that finds no tag 2 keeps the field's initial 0. The two cases cannot be told
        /// apart after decoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint KillNum
        {
            get { return _KillNum; }
            set { _KillNum = value; }
        }
        private uint _DeadNum = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"DeadNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint DeadNum
        {
            get { return _DeadNum; }
            set { _DeadNum = value; }
        }
        /// <summary>
        /// The field starts as an empty string rather than null, so readers of killName never get
        /// null from a freshly built or decoded message that lacked tag 5.
        /// </summary>
        private string _killName = "";
        /// <summary>
        /// Tag 5 is declared before LiveTime's tag 4. Fields are matched by number, not by
        /// position, so reordering these declarations changes nothing on the wire, but renumbering
        /// either tag breaks compatibility with peers. Strings are length-delimited, giving key (5
        /// &lt;&lt; 3) | 2 = 0x2A.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"killName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string killName
        {
            get { return _killName; }
            set { _killName = value; }
        }
        private uint _LiveTime = default(uint);
        /// <summary>
        /// LiveTime is an unsigned varint, so a value of 300 takes two bytes after its key (0xAC
        /// 0x02), and any value up to 127 takes one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"LiveTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint LiveTime
        {
            get { return _LiveTime; }
            set { _LiveTime = value; }
        }
        /// <summary>
        /// Holds the raw bytes of any fields the decoder met but that this class has no member for.
        /// protobuf-net writes them back out on serialization, so a relay that decodes and
        /// re-encodes does not drop newer fields.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The explicit interface implementation hides this from the public surface. With
        /// createIfMissing false the shared helper can return null when nothing was stored, and
        /// with true it allocates the slot on first use.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Every member here is optional with a zero default. An all-default MsgRelife therefore
    /// serializes to zero bytes, and decoding zero bytes gives back an instance with all fields at
    /// 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgRelife")]
    public class MsgRelife : global::ProtoBuf.IExtensible
    {
        public MsgRelife() { }

        private uint _Id = default(uint);
        /// <summary>
        /// Unlike DeathBox.Id, this Id is optional, so an Id of 0 is not sent at all. Changing
        /// IsRequired alters what the encoded bytes contain for zero values.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private int _Realposx = default(int);
        /// <summary>
        /// Realposx is a signed int encoded as TwosComplement, so negative coordinates are
        /// sign-extended to 64 bits. For example, -1 costs ten varint bytes, while 1 costs one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Realposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Realposx
        {
            get { return _Realposx; }
            set { _Realposx = value; }
        }
        private int _Realposz = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"Realposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Realposz
        {
            get { return _Realposz; }
            set { _Realposz = value; }
        }
        /// <summary>
        /// Carrer is an unsigned varint with a default of 0, so only nonzero values reach the wire.
        /// The spelling of the property and of the contract Name is what protobuf-net uses, and
        /// only the tag 4 matters to the encoding.
        /// </summary>
        private uint _Carrer = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Carrer
        {
            get { return _Carrer; }
            set { _Carrer = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// EndPlayer appears both as list items and as a single nested field of MsgEndRoom. Its
    /// required members (tags 1, 2, 3, 4, 6 and 7) are written even when zero or default, and the
    /// rest follow the skip-if-default rule.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EndPlayer")]
    public class EndPlayer : global::ProtoBuf.IExtensible
    {
        public EndPlayer() { }

        private uint _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Uid is a 64-bit unsigned varint, so values at or above 2^63 still encode, taking up to
        /// ten bytes.
        /// </summary>
        private ulong _Uid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ulong Uid
        {
            get { return _Uid; }
            set { _Uid = value; }
        }
        /// <summary>
        /// This backing field has no initializer, so a new EndPlayer holds null for UName until it
        /// is assigned. The optional strings in this file, by contrast, start as empty strings.
        /// </summary>
        private string _UName;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"UName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string UName
        {
            get { return _UName; }
            set { _UName = value; }
        }
        private string _Name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        /// <summary>
        /// SoulNum is optional and skipped when 0, while the neighbouring KillNum and DeadNum are
        /// required and always sent.
        /// </summary>
        private uint _SoulNum = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"SoulNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint SoulNum
        {
            get { return _SoulNum; }
            set { _SoulNum = value; }
        }
        /// <summary>
        /// KillNum is required here, whereas the same-named member of DeathBox is optional. The two
        /// classes follow separate encoding rules for a zero count.
        /// </summary>
        private uint _KillNum;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint KillNum
        {
            get { return _KillNum; }
            set { _KillNum = value; }
        }
        private uint _DeadNum;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"DeadNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint DeadNum
        {
            get { return _DeadNum; }
            set { _DeadNum = value; }
        }
        /// <summary>
        /// Sex, Icon, Location, Money, TName and Rank all share the optional-uint pattern: omitted
        /// at 0, one varint each otherwise.
        /// </summary>
        private uint _Sex = default(uint);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Sex
        {
            get { return _Sex; }
            set { _Sex = value; }
        }
        private uint _Icon = default(uint);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Icon
        {
            get { return _Icon; }
            set { _Icon = value; }
        }
        private uint _Location = default(uint);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"Location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Location
        {
            get { return _Location; }
            set { _Location = value; }
        }
        private uint _Money = default(uint);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Money
        {
            get { return _Money; }
            set { _Money = value; }
        }
        private uint _TName = default(uint);
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"TName", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint TName
        {
            get { return _TName; }
            set { _TName = value; }
        }
        private uint _Rank = default(uint);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Rank
        {
            get { return _Rank; }
            set { _Rank = value; }
        }
        /// <summary>
        /// PassIcon starts as an empty string, and DefaultValue("") makes protobuf-net skip the
        /// field whenever it still holds that value.
        /// </summary>
        private string _PassIcon = "";
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string PassIcon
        {
            get { return _PassIcon; }
            set { _PassIcon = value; }
        }
        /// <summary>
        /// Booleans travel as a varint of 0 or 1. Since false is the default, only true is written:
        /// key 0x78 (tag 15, varint), then 0x01.
        /// </summary>
        private bool _IsMvp = default(bool);
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"IsMvp", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool IsMvp
        {
            get { return _IsMvp; }
            set { _IsMvp = value; }
        }
        /// <summary>
        /// From tag 16 upward the field key no longer fits in one byte. Here (16 &lt;&lt; 3) | 0 =
        /// 128 encodes as the two bytes 0x80 0x01, so IsOffline and the fields after it each cost
        /// one extra key byte.
        /// </summary>
        private bool _IsOffline = default(bool);
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"IsOffline", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool IsOffline
        {
            get { return _IsOffline; }
            set { _IsOffline = value; }
        }
        private uint _PickSoulNum = default(uint);
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"PickSoulNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint PickSoulNum
        {
            get { return _PickSoulNum; }
            set { _PickSoulNum = value; }
        }
        private uint _Level = default(uint);
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Level
        {
            get { return _Level; }
            set { _Level = value; }
        }
        private uint _Scores = default(uint);
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Scores
        {
            get { return _Scores; }
            set { _Scores = value; }
        }
        private uint _HelpNum = default(uint);
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"HelpNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint HelpNum
        {
            get { return _HelpNum; }
            set { _HelpNum = value; }
        }
        /// <summary>
        /// Same unknown-field slot as in the other contracts. It is per instance, so each EndPlayer
        /// inside a list keeps its own unrecognised data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// MsgEndRoom bundles a repeated list of EndPlayer, one separately held EndPlayer and a uint.
    /// Both EndPlayer members are nested messages that reuse the same contract.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgEndRoom")]
    public class MsgEndRoom : global::ProtoBuf.IExtensible
    {
        public MsgEndRoom() { }

        /// <summary>
        /// The list is readonly and has only a getter. protobuf-net adds decoded items to this
        /// existing instance instead of replacing it, so deserializing into an object that already
        /// holds players appends to them. An empty list writes nothing, and a decoded message with
        /// no tag 1 yields an empty, non-null list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<EndPlayer> _players = new global::System.Collections.Generic.List<EndPlayer>();
        /// <summary>
        /// Each player is written as its own length-delimited record under key 0x0A (tag 1, wire
        /// type 2). Item order on the wire follows list order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<EndPlayer> players
        {
            get { return _players; }
        }

        /// <summary>
        /// A null UserSelf matches its DefaultValue(null) and is left out. When tag 2 is present,
        /// the decoder builds a new EndPlayer and assigns it here.
        /// </summary>
        private EndPlayer _UserSelf = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"UserSelf", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(null)]
        public EndPlayer UserSelf
        {
            get { return _UserSelf; }
            set { _UserSelf = value; }
        }
        /// <summary>
        /// LeaderId is an optional uint, so a LeaderId of 0 and an absent LeaderId decode the same
        /// way.
        /// </summary>
        private uint _LeaderId = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"LeaderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint LeaderId
        {
            get { return _LeaderId; }
            set { _LeaderId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// ClientHeartBeat declares no fields, so a new instance serializes to zero bytes. Only data
    /// held in its extension slot, copied from an earlier decode, would add anything to the
    /// encoding.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ClientHeartBeat")]
    public class ClientHeartBeat : global::ProtoBuf.IExtensible
    {
        public ClientHeartBeat() { }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both members are required, so every encoding carries tag 1 and tag 2 even when RoomId is 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetVoiceInfo")]
    public class RetVoiceInfo : global::ProtoBuf.IExtensible
    {
        public RetVoiceInfo() { }

        /// <summary>
        /// Address has no initializer and starts as null on a new instance. As a required string it
        /// is expected to be set before sending.
        /// </summary>
        private string _Address;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }
        private uint _RoomId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"RoomId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint RoomId
        {
            get { return _RoomId; }
            set { _RoomId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Two optional signed coordinates. With both at 0 the message encodes as zero bytes, and
    /// negatives pay the ten-byte TwosComplement cost described for MsgRelife.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqBombAdd")]
    public class ReqBombAdd : global::ProtoBuf.IExtensible
    {
        public ReqBombAdd() { }

        private int _Realposx = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"Realposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Realposx
        {
            get { return _Realposx; }
            set { _Realposx = value; }
        }
        private int _Realposz = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Realposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Realposz
        {
            get { return _Realposz; }
            set { _Realposz = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// MsgBombAdd is just a repeated field of MsgBomb records, with no scalar members alongside
    /// them.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgBombAdd")]
    public class MsgBombAdd : global::ProtoBuf.IExtensible
    {
        public MsgBombAdd() { }

        /// <summary>
        /// Like the other getter-only lists in this file, this list is created with the object and
        /// filled in place during decoding, so callers add to it rather than assigning a new list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgBomb> _bombs = new global::System.Collections.Generic.List<MsgBomb>();
        [global::ProtoBuf.ProtoMember(1, Name = @"bombs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgBomb> bombs
        {
            get { return _bombs; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only Id is required. The radius and the four direction counts are optional uints that are
    /// omitted when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgBombExp")]
    public class MsgBombExp : global::ProtoBuf.IExtensible
    {
        public MsgBombExp() { }

        private uint _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// radius, left, right, front and back use tags 2 to 6, so each has a one-byte key. A value
        /// such as 3 therefore costs two bytes in total, and 0 costs none.
        /// </summary>
        private uint _radius = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"radius", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint radius
        {
            get { return _radius; }
            set { _radius = value; }
        }
        private uint _left = default(uint);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"left", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint left
        {
            get { return _left; }
            set { _left = value; }
        }
        private uint _right = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"right", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint right
        {
            get { return _right; }
            set { _right = value; }
        }
        private uint _front = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"front", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint front
        {
            get { return _front; }
            set { _front = value; }
        }
        private uint _back = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"back", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint back
        {
            get { return _back; }
            set { _back = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// MsgAddCellObj holds a single repeated field of MsgSceneObj items under tag 1. Decoding
    /// several tag 1 records appends each one to objs in arrival order.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgAddCellObj")]
    public class MsgAddCellObj : global::ProtoBuf.IExtensible
    {
        public MsgAddCellObj() { }

        private readonly global::System.Collections.Generic.List<MsgSceneObj> _objs = new global::System.Collections.Generic.List<MsgSceneObj>();
        [global::ProtoBuf.ProtoMember(1, Name = @"objs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgSceneObj> objs
        {
            get { return _objs; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Same shape as MsgAddCellObj but with MsgWillAddSceneObj items. The tag number is the same,
    /// so only the expected element type distinguishes the two payloads.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgWillAddCellObj")]
    public class MsgWillAddCellObj : global::ProtoBuf.IExtensible
    {
        public MsgWillAddCellObj() { }

        private readonly global::System.Collections.Generic.List<MsgWillAddSceneObj> _objs = new global::System.Collections.Generic.List<MsgWillAddSceneObj>();
        [global::ProtoBuf.ProtoMember(1, Name = @"objs", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgWillAddSceneObj> objs
        {
            get { return _objs; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// MsgKillCellObj carries one required Id, so even an Id of 0 produces the two bytes 0x08 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgKillCellObj")]
    public class MsgKillCellObj : global::ProtoBuf.IExtensible
    {
        public MsgKillCellObj() { }

        private uint _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// MsgAddSceneItem is a single repeated field of MsgSceneItem records, filled in place like the
    /// other lists.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgAddSceneItem")]
    public class MsgAddSceneItem : global::ProtoBuf.IExtensible
    {
        public MsgAddSceneItem() { }

        private readonly global::System.Collections.Generic.List<MsgSceneItem> _sitems = new global::System.Collections.Generic.List<MsgSceneItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"sitems", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<MsgSceneItem> sitems
        {
            get { return _sitems; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// SItemDelInfo is the element type of MsgRemoveSceneItem.DelInfos. Its id is required and
    /// always written, and eater is optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SItemDelInfo")]
    public class SItemDelInfo : global::ProtoBuf.IExtensible
    {
        public SItemDelInfo() { }

        private uint _id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// An eater of 0 is not sent, and a missing tag 2 decodes back to 0.
        /// </summary>
        private uint _eater = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"eater", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint eater
        {
            get { return _eater; }
            set { _eater = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// DelInfos repeats SItemDelInfo records. A message whose list is empty serializes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgRemoveSceneItem")]
    public class MsgRemoveSceneItem : global::ProtoBuf.IExtensible
    {
        public MsgRemoveSceneItem() { }

        private readonly global::System.Collections.Generic.List<SItemDelInfo> _DelInfos = new global::System.Collections.Generic.List<SItemDelInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"DelInfos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<SItemDelInfo> DelInfos
        {
            get { return _DelInfos; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both Id and Way are required, so this message always encodes at least four bytes: two keys
    /// plus two one-byte varints for values up to 127.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgSceneObjPush")]
    public class MsgSceneObjPush : global::ProtoBuf.IExtensible
    {
        public MsgSceneObjPush() { }

        private uint _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        /// <summary>
        /// Way is required here but optional in MsgSkillCastReq, so the two messages treat a Way of
        /// 0 differently on the wire.
        /// </summary>
        private uint _Way;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Way", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Way
        {
            get { return _Way; }
            set { _Way = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// SkillId is the only required member. Position appears twice, as ZigZag X and Z (tags 3 and
    /// 4) and as TwosComplement Realposx and Realposz (tags 5 and 6), and the two pairs are encoded
    /// differently.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgSkillCastReq")]
    public class MsgSkillCastReq : global::ProtoBuf.IExtensible
    {
        public MsgSkillCastReq() { }

        private uint _SkillId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"SkillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint SkillId
        {
            get { return _SkillId; }
            set { _SkillId = value; }
        }
        /// <summary>
        /// An optional Way of 0 is omitted, unlike the required Way of MsgSceneObjPush.
        /// </summary>
        private uint _Way = default(uint);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"Way", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint Way
        {
            get { return _Way; }
            set { _Way = value; }
        }
        private int _X = default(int);
        /// <summary>
        /// ZigZag maps signed values to unsigned ones before the varint step (0 to 0, -1 to 1, 1 to
        /// 2, -64 to 127), so -64 takes one byte and 64 takes two. This stays compact for
        /// negatives, whereas TwosComplement spends ten bytes on them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"X", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int X
        {
            get { return _X; }
            set { _X = value; }
        }
        private int _Z = default(int);
        /// <summary>
        /// Z uses the same ZigZag encoding as X. Changing either to TwosComplement would change the
        /// bytes for every nonzero value and break decoding with peers that use the current format.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"Z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Z
        {
            get { return _Z; }
            set { _Z = value; }
        }
        private int _Realposx = default(int);
        /// <summary>
        /// Realposx here uses TwosComplement, not ZigZag, so a negative value costs ten bytes even
        /// though X in the same message stays short.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"Realposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Realposx
        {
            get { return _Realposx; }
            set { _Realposx = value; }
        }
        private int _Realposz = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"Realposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int Realposz
        {
            get { return _Realposz; }
            set { _Realposz = value; }
        }
        /// <summary>
        /// TargetId is optional with a default of 0, so requests that carry no target simply omit
        /// tag 7.
        /// </summary>
        private uint _TargetId = default(uint);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"TargetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint TargetId
        {
            get { return _TargetId; }
            set { _TargetId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Id, PlayerId and BuffId are required and always encoded. The three counters that follow are
    /// optional and written only when nonzero.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgStartBuff")]
    public class MsgStartBuff : global::ProtoBuf.IExtensible
    {
        public MsgStartBuff() { }

        private uint _Id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        private uint _PlayerId;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"PlayerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint PlayerId
        {
            get { return _PlayerId; }
            set { _PlayerId = value; }
        }
        private uint _BuffId;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"BuffId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint BuffId
        {
            get { return _BuffId; }
            set { _BuffId = value; }
        }
        /// <summary>
        /// BombNum, PowerNum and SpeedNum share the optional-uint rule, so a value of 0 and an
        /// absent field both decode as 0.
        /// </summary>
        private uint _BombNum = default(uint);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"BombNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint BombNum
        {
            get { return _BombNum; }
            set { _BombNum = value; }
        }
        private uint _PowerNum = default(uint);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"PowerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint PowerNum
        {
            get { return _PowerNum; }
            set { _PowerNum = value; }
        }
        private uint _SpeedNum = default(uint);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"SpeedNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(uint))]
        public uint SpeedNum
        {
            get { return _SpeedNum; }
            set { _SpeedNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    #endregion

}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
