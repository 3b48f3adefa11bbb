/*
 * Defines protobuf-net message contracts for the `usercmd` namespace: plain data holders with
 * public properties and no logic beyond get and set. Most top-level classes wrap one get-only list
 * whose entries are a nested class, and some add required scalar fields. `RetTeamAddr` and
 * `ReqCheckTeam` carry scalars only. Every class implements `IExtensible`, so fields with tags it
 * does not declare are kept while reading and written back out. On the wire only tag numbers and
 * wire types matter, so tag numbers are the contract with the peer and must not be renumbered or
 * reused.
 */
namespace usercmd {
	/// <summary>
	/// The contract `Name` sets the message name used in schema output; the binary encoding never
	/// contains it. The message has one repeated field, tag 1, holding `EatUser` rows.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetEatNumRankList")]
	public class RetEatNumRankList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Holds fields read from the wire whose tags no property declares, so a read-then-write
		/// round trip keeps them. It stays null until `GetExtensionObject` is asked to create it.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		public RetEatNumRankList() {}
		/// <summary>
		/// The list is created once per instance and is never replaced. protobuf-net fills a
		/// get-only list by calling Add through the getter, so deserializing into an instance that
		/// already has rows appends to them. Call Clear before reusing an instance.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetEatNumRankList.EatUser> _Players = new global::System.Collections.Generic.List<usercmd.RetEatNumRankList.EatUser>();
		/// <summary>
		/// This is a repeated message field with no packing. Each row is written as its own
		/// length-delimited record led by the key byte (1 &lt;&lt; 3) | 2 = 10. An empty list
		/// writes nothing and reads back as an empty list, never null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetEatNumRankList.EatUser> Players
		{
			get { return _Players; }
		}

		/// <summary>
		/// Explicit `IExtensible` implementation used by the serializer. The library helper creates
		/// the extension store only when `createIfMissing` is true and the field is still null;
		/// otherwise it returns the current value, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// One ranking row. It has six required fields at tags 1 to 6 and one optional icon
			/// string at tag 7.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EatUser")]
			public class EatUser : global::ProtoBuf.IExtensible
			{
				private ulong _Id;
				private string _Account;
				private uint _Icon;
				private uint _Sex;
				private uint _IncEatNum;
				private uint _AllEatNum;
				private global::ProtoBuf.IExtension extensionObject;
				public EatUser() {}
				
				/// <summary>
				/// `IsRequired = true` makes the value go on the wire even when it equals the
				/// default 0, so a reader always sees tag 1. `TwosComplement` on an unsigned type
				/// is a plain varint: for example, 300 encodes as the two bytes 0xAC 0x02.
				/// </summary>
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public ulong Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
				/// <summary>
				/// The backing field starts as null and holds null until it is set or read from a
				/// message that carries tag 2.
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
				/// `IncEatNum` and `AllEatNum` are independent values. No check ties one to the
				/// other, and each setter takes any uint.
				/// </summary>
				[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IncEatNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint IncEatNum
				{
					get { return _IncEatNum; }
					set { _IncEatNum = value; }
				}
				[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"AllEatNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint AllEatNum
				{
					get { return _AllEatNum; }
					set { _AllEatNum = value; }
				}
				/// <summary>
				/// The "" initializer matches the `DefaultValue("")` below. An empty icon string is
				/// left off the wire, and a message without tag 7 reads back as "" rather than
				/// null.
				/// </summary>
				private string _PassIcon = "";
				/// <summary>
				/// This is an optional string at tag 7. Only non-empty values add bytes to the row.
				/// </summary>
				[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
				[global::System.ComponentModel.DefaultValue("")]
				public string PassIcon
				{
					get { return _PassIcon; }
					set { _PassIcon = value; }
				}

				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
		}
		
	/// <summary>
	/// This class has the same layout as `RetEatNumRankList`, tag for tag and type for type.
	/// Because the wire carries only tags and types, the bytes of one can be parsed as the other.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFansNumRankList")]
	public class RetFansNumRankList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public RetFansNumRankList() {}
		/// <summary>
		/// This list follows the same rule as the other rank lists: it is never null, and
		/// deserializing into it appends rows.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetFansNumRankList.FansUser> _Players = new global::System.Collections.Generic.List<usercmd.RetFansNumRankList.FansUser>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetFansNumRankList.FansUser> Players
		{
			get { return _Players; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// One fan ranking row. Tags 1 to 6 are required and tag 7 is an optional string,
			/// mirroring `EatUser`.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FansUser")]
			public class FansUser : global::ProtoBuf.IExtensible
			{
				private ulong _Id;
				private string _Account;
				private uint _Icon;
				private uint _Sex;
				private uint _IncFanNum;
				private uint _AllFanNum;
				private global::ProtoBuf.IExtension extensionObject;
				public FansUser() {}
				
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public ulong Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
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
				/// `IncFanNum` at tag 5 and `AllFanNum` at tag 6 are the only fields whose names
				/// differ from `EatUser`. Their tags and encoding are identical to it.
				/// </summary>
				[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IncFanNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint IncFanNum
				{
					get { return _IncFanNum; }
					set { _IncFanNum = value; }
				}
				[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"AllFanNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint AllFanNum
				{
					get { return _AllFanNum; }
					set { _AllFanNum = value; }
				}
				/// <summary>
				/// An empty string is the default here too, so it is omitted when writing, and a
				/// missing tag 7 reads back as "".
				/// </summary>
				private string _PassIcon = "";
				[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
				[global::System.ComponentModel.DefaultValue("")]
				public string PassIcon
				{
					get { return _PassIcon; }
					set { _PassIcon = value; }
				}

				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
		}
		
	/// <summary>
	/// This class has the same wire layout as the eat and fans rank lists. It holds a repeated tag
	/// 1 of `StarsUser` rows.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetStarsNumRankList")]
	public class RetStarsNumRankList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public RetStarsNumRankList() {}
		/// <summary>
		/// The rows keep the order in which they were added, both when written and when read back.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetStarsNumRankList.StarsUser> _Players = new global::System.Collections.Generic.List<usercmd.RetStarsNumRankList.StarsUser>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetStarsNumRankList.StarsUser> Players
		{
			get { return _Players; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// One star ranking row. It uses the same seven tags as the other rank rows, with star
			/// counters at tags 5 and 6.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StarsUser")]
			public class StarsUser : global::ProtoBuf.IExtensible
			{
				private ulong _Id;
				private string _Account;
				private uint _Icon;
				private uint _Sex;
				private uint _IncStarNum;
				private uint _AllStarNum;
				private global::ProtoBuf.IExtension extensionObject;
				public StarsUser() {}
				
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public ulong Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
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
				/// A required uint is always written. A row with `IncStarNum` 0 still spends two
				/// bytes on it: the key byte 40 and the value byte 0.
				/// </summary>
				[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IncStarNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint IncStarNum
				{
					get { return _IncStarNum; }
					set { _IncStarNum = value; }
				}
				[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"AllStarNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint AllStarNum
				{
					get { return _AllStarNum; }
					set { _AllStarNum = value; }
				}
				/// <summary>
				/// This optional icon string follows the same "" default rule as the other rank
				/// rows.
				/// </summary>
				private string _PassIcon = "";
				[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
				[global::System.ComponentModel.DefaultValue("")]
				public string PassIcon
				{
					get { return _PassIcon; }
					set { _PassIcon = value; }
				}

				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
		}
		
	/// <summary>
	/// This message carries only bare 64-bit ids, not rows. It has no nested class.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFriendIdList")]
	public class RetFriendIdList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public RetFriendIdList() {}
		/// <summary>
		/// Each id is written unpacked under its own key byte 8 followed by its varint. For
		/// example, id 1 costs two bytes, and a full 64-bit id costs up to eleven.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ulong> _Players = new global::System.Collections.Generic.List<ulong>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<ulong> Players
		{
			get { return _Players; }
		}

		/// <summary>
		/// This stores unknown tags exactly as the list messages do.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
		
	/// <summary>
	/// This message holds two required strings at tags 1 and 2 and no list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetTeamAddr")]
	public class RetTeamAddr : global::ProtoBuf.IExtensible
	{
		public RetTeamAddr() {}
		
		/// <summary>
		/// `_Address` starts as null and keeps that value until it is set or read.
		/// </summary>
		private string _Address;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}
		private string _Key;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Key", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Key
		{
			get { return _Key; }
			set { _Key = value; }
		}
		/// <summary>
		/// Declaring the extension field after the properties has no effect on the encoding. Only
		/// tag numbers fix the wire layout.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
		
	/// <summary>
	/// This message holds a single required uint.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqCheckTeam")]
	public class ReqCheckTeam : global::ProtoBuf.IExtensible
	{
		public ReqCheckTeam() {}
		
		/// <summary>
		/// Because the field is required, a value of 0 is still written, as key byte 8 followed by
		/// 0.
		/// </summary>
		private uint _OpenTime;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"OpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint OpenTime
		{
			get { return _OpenTime; }
			set { _OpenTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
		
	/// <summary>
	/// This message is a ranked list of `LevelUser` rows under repeated tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetGLevelRankList")]
	public class RetGLevelRankList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public RetGLevelRankList() {}
		private readonly global::System.Collections.Generic.List<usercmd.RetGLevelRankList.LevelUser> _Players = new global::System.Collections.Generic.List<usercmd.RetGLevelRankList.LevelUser>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetGLevelRankList.LevelUser> Players
		{
			get { return _Players; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Tag 5 is unused in this row: fields take tags 1 to 4 and then 6 to 9. Any tag 5
			/// value arriving from a peer ends up in the extension store instead of a property.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LevelUser")]
			public class LevelUser : global::ProtoBuf.IExtensible
			{
				private ulong _Id;
				private string _Account;
				private uint _Icon;
				private uint _Sex;
				private uint _Level;
				private uint _Stars;
				/// <summary>
				/// `_Location` is declared with the other fields, but its property is the last
				/// member and is optional at tag 9.
				/// </summary>
				private uint _Location;
				private global::ProtoBuf.IExtension extensionObject;
				public LevelUser() {}
				
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public ulong Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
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
				/// `Level` is required at tag 6, directly after `Sex` at tag 4, because tag 5 is
				/// skipped.
				/// </summary>
				[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Level
				{
					get { return _Level; }
					set { _Level = value; }
				}
				/// <summary>
				/// `Stars` at tag 7 is required, so it is written even when it is 0.
				/// </summary>
				[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"Stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Stars
				{
					get { return _Stars; }
					set { _Stars = value; }
				}
				/// <summary>
				/// This optional string at tag 8 uses "" as its default. An empty value is not
				/// sent, and a missing one reads back as "".
				/// </summary>
				private string _PassIcon = "";
				[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
				[global::System.ComponentModel.DefaultValue("")]
				public string PassIcon
				{
					get { return _PassIcon; }
					set { _PassIcon = value; }
				}
				/// <summary>
				/// `Location` is optional with default 0. A 0 is left off the wire and a missing
				/// tag 9 reads back as 0, so a receiver cannot tell "absent" from "zero".
				/// </summary>
				[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"Location", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
				[global::System.ComponentModel.DefaultValue(default(uint))]
				public uint Location
				{
					get { return _Location; }
					set { _Location = value; }
				}

				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
		}
		
	/// <summary>
	/// This list is named `Honors` rather than `Players`. It is repeated tag 1 of `HonorUser`
	/// entries.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetHonorList")]
	public class RetHonorList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public RetHonorList() {}
		/// <summary>
		/// This list follows the same rule as the rank lists: it is never null, and deserializing
		/// into it appends entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetHonorList.HonorUser> _Honors = new global::System.Collections.Generic.List<usercmd.RetHonorList.HonorUser>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Honors", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetHonorList.HonorUser> Honors
		{
			get { return _Honors; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// Each entry carries five required uints at tags 1 to 5 and no account or id fields.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HonorUser")]
			public class HonorUser : global::ProtoBuf.IExtensible
			{
				public HonorUser() {}
				
				private uint _Season;
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Season", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Season
				{
					get { return _Season; }
					set { _Season = value; }
				}
				private uint _Medal;
				[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Medal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Medal
				{
					get { return _Medal; }
					set { _Medal = value; }
				}
				private uint _Level;
				[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Level
				{
					get { return _Level; }
					set { _Level = value; }
				}
				private uint _Scores;
				[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Scores
				{
					get { return _Scores; }
					set { _Scores = value; }
				}
				/// <summary>
				/// Nothing here sorts entries by `Rank`. Their order on the wire is the order of
				/// Add calls, and reading keeps that order.
				/// </summary>
				private uint _Rank;
				[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Rank
				{
					get { return _Rank; }
					set { _Rank = value; }
				}
				/// <summary>
				/// Here the extension field sits at the end of the nested class. Its position does
				/// not change the encoding.
				/// </summary>
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			
				}
		}
		
	/// <summary>
	/// This message has four required uint fields at tags 1 to 4 plus the repeated `Objects` list
	/// at tag 5.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetWidgetShop")]
	public class RetWidgetShop : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public RetWidgetShop() {}
		/// <summary>
		/// `Objects` is declared before the scalars but carries tag 5. protobuf-net writes fields
		/// in tag order, and readers accept them in any order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetWidgetShop.WidNode> _Objects = new global::System.Collections.Generic.List<usercmd.RetWidgetShop.WidNode>();
		/// <summary>
		/// Each `WidNode` record starts with the key byte (5 &lt;&lt; 3) | 2 = 42.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, Name=@"Objects", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetWidgetShop.WidNode> Objects
		{
			get { return _Objects; }
		}
		
		/// <summary>
		/// This required field is written even at 0. The same holds for the three fields that
		/// follow at tags 2 to 4.
		/// </summary>
		private uint _Money;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Money
		{
			get { return _Money; }
			set { _Money = value; }
		}
		private uint _EMoney;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"EMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint EMoney
		{
			get { return _EMoney; }
			set { _EMoney = value; }
		}
		private uint _HEMoney;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"HEMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint HEMoney
		{
			get { return _HEMoney; }
			set { _HEMoney = value; }
		}
		private uint _DEMoney;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"DEMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint DEMoney
		{
			get { return _DEMoney; }
			set { _DEMoney = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// One list entry of `RetWidgetShop`. It has four required uints at tags 1 to 4 and one
			/// optional uint at tag 5.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WidNode")]
			public class WidNode : global::ProtoBuf.IExtensible
			{
				private global::ProtoBuf.IExtension extensionObject;
				public WidNode() {}
				
				private uint _Id;
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
				private uint _Num;
				[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Num
				{
					get { return _Num; }
					set { _Num = value; }
				}
				/// <summary>
				/// `Cd` is a required uint whose unit is not fixed by this code. The setter accepts
				/// any value.
				/// </summary>
				private uint _Cd;
				[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Cd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Cd
				{
					get { return _Cd; }
					set { _Cd = value; }
				}
				private uint _State;
				[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint State
				{
					get { return _State; }
					set { _State = value; }
				}
				/// <summary>
				/// `_RNum` starts at 0, which is also its declared default.
				/// </summary>
				private uint _RNum;
				/// <summary>
				/// Because the field is optional with default 0, a 0 is omitted when writing and a
				/// missing tag 5 reads back as 0.
				/// </summary>
				[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"RNum", DataFormat=global::ProtoBuf.DataFormat.TwosComplement)]
				[global::System.ComponentModel.DefaultValue(default(uint))]
				public uint RNum
				{
					get { return _RNum; }
					set { _RNum = value; }
				}
  			/// <summary>
  			/// This implements the same unknown-tag store as the other nested entries.
  			/// </summary>
  			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
		}
		
	/// <summary>
	/// This message carries a list of `GiftNode` entries under repeated tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetGiftList")]
	public class RetGiftList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public RetGiftList() {}
		/// <summary>
		/// The list is never null, and deserializing into an instance that already has entries
		/// appends to them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.RetGiftList.GiftNode> _Gifts = new global::System.Collections.Generic.List<usercmd.RetGiftList.GiftNode>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Gifts", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.RetGiftList.GiftNode> Gifts
		{
			get { return _Gifts; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// One gift entry. Tags 1 to 7 are required and tag 8 is an optional string.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GiftNode")]
			public class GiftNode : global::ProtoBuf.IExtensible
			{
				private global::ProtoBuf.IExtension extensionObject;
				public GiftNode() {}
				
				private uint _Time;
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Time
				{
					get { return _Time; }
					set { _Time = value; }
				}
				/// <summary>
				/// `Id` is a 64-bit varint at tag 2. `Time` comes before it at tag 1, so a new
				/// field cannot take either number.
				/// </summary>
				private ulong _Id;
				[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public ulong Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
				private string _Account;
				[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public string Account
				{
					get { return _Account; }
					set { _Account = value; }
				}
				private uint _Icon;
				[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Icon
				{
					get { return _Icon; }
					set { _Icon = value; }
				}
				private uint _Sex;
				[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Sex
				{
					get { return _Sex; }
					set { _Sex = value; }
				}
				/// <summary>
				/// `Location` is required here, unlike its optional counterpart in `LevelUser`, so
				/// a 0 is still written as key byte 48 followed by 0.
				/// </summary>
				private uint _Location;
				[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"Location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Location
				{
					get { return _Location; }
					set { _Location = value; }
				}
				/// <summary>
				/// `WidgetId` is a required uint at tag 7. This code does not check it against any
				/// `WidNode` `Id`.
				/// </summary>
				private uint _WidgetId;
				[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"WidgetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint WidgetId
				{
					get { return _WidgetId; }
					set { _WidgetId = value; }
				}
				/// <summary>
				/// This optional string at tag 8 follows the same "" default rule as the rank rows.
				/// </summary>
				private string _PassIcon = "";
				[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
				[global::System.ComponentModel.DefaultValue("")]
				public string PassIcon
				{
					get { return _PassIcon; }
					set { _PassIcon = value; }
				}
  			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
		}
		
	/// <summary>
	/// This message carries a list of `MailNode` entries under repeated tag 1.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqMailList")]
	public class ReqMailList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ReqMailList() {}
		/// <summary>
		/// The list is never null and keeps the order in which entries were added. Deserializing
		/// into it appends entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<usercmd.ReqMailList.MailNode> _Mails = new global::System.Collections.Generic.List<usercmd.ReqMailList.MailNode>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Mails", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<usercmd.ReqMailList.MailNode> Mails
		{
			get { return _Mails; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			/// <summary>
			/// One mail entry. All five fields at tags 1 to 5 are required, and there is no
			/// optional field.
			/// </summary>
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MailNode")]
			public class MailNode : global::ProtoBuf.IExtensible
			{
				private global::ProtoBuf.IExtension extensionObject;
				public MailNode() {}
				
				private uint _MId;
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint MId
				{
					get { return _MId; }
					set { _MId = value; }
				}
				private uint _MTime;
				[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint MTime
				{
					get { return _MTime; }
					set { _MTime = value; }
				}
				/// <summary>
				/// `FromId` is a 64-bit varint. `MId` and `MTime` before it are 32-bit.
				/// </summary>
				private ulong _FromId;
				[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FromId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public ulong FromId
				{
					get { return _FromId; }
					set { _FromId = value; }
				}
				private string _FromAcc;
				[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FromAcc", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public string FromAcc
				{
					get { return _FromAcc; }
					set { _FromAcc = value; }
				}
				/// <summary>
				/// `WIds` holds a single uint, not a list. One entry can carry only one value here.
				/// </summary>
				private uint _WIds;
				[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"WIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint WIds
				{
					get { return _WIds; }
					set { _WIds = value; }
				}
  			/// <summary>
  			/// This store keeps tags above 5 sent by a peer, so they are written back unchanged.
  			/// </summary>
  			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
				}
		}
}
