/*
 * Defines plain data classes that protobuf-net turns into protocol buffers bytes and back, with
 * each property bound to a fixed field tag. The classes hold no logic. Callers fill the
 * properties, hand an instance to the serializer, and read the properties again after
 * deserialization. Required members are written on every serialization. Optional members carry a
 * DefaultValue that matches their field initializer, so a value equal to that default is left off
 * the wire, and the same default comes back on read. Every class implements IExtensible and keeps
 * an extension object, so fields with tags the class does not declare are kept across a read and a
 * later write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace usercmd
{
	/// <summary>
	/// A message with one required string and three optional integers. The ProtoContract and
	/// ProtoMember names only matter for schema output: on the wire, fields are identified by their
	/// tag numbers alone.
	/// </summary>
	[Serializable, ProtoContract(Name = @"WatcherServerInfo")]
	public class WatcherServerInfo : IExtensible
	{
		/// <summary>
		/// Has no initializer, so it starts null until a caller assigns it, unlike the optional
		/// strings in RetDetailInfo, which start empty.
		/// </summary>
		private string _Address;
		/// <summary>
		/// default(int) is 0, the same value as the DefaultValue on BanLimit. Because initializer
		/// and attribute agree, a 0 that is omitted on write reads back as 0.
		/// </summary>
		private int _BanLimit = default(int);
		private int _BanLimitTTL = default(int);
		private int _WatcherLimit = default(int);
		/// <summary>
		/// Stores fields read from the wire whose tags this class does not declare.
		/// Extensible.GetExtensionObject creates it lazily, so it stays null until an unknown field
		/// arrives or a caller asks for it to be created.
		/// </summary>
		private IExtension extensionObject;

		/// <summary>
		/// The parameterless constructor gives protobuf-net a way to create an empty instance
		/// before it assigns the members it decodes.
		/// </summary>
		public WatcherServerInfo() {}

		/// <summary>
		/// Tag 1 is the field's identity on the wire. Renaming the property keeps the bytes
		/// compatible, but changing the number breaks decoding by peers that still use the old tag.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"Address", DataFormat = DataFormat.Default)]
		public string Address
		{
			get { return _Address; }
			set { _Address = value; }
		}

		/// <summary>
		/// TwosComplement writes the int as a plain varint. A value of 5 takes one byte, but a
		/// negative value such as -1 is sign-extended to ten bytes, where ZigZag encoding would
		/// need one.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(2, IsRequired = false, Name = @"BanLimit", DataFormat = DataFormat.TwosComplement)]
		public int BanLimit
		{
			get { return _BanLimit; }
			set { _BanLimit = value; }
		}

		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"BanLimitTTL", DataFormat = DataFormat.TwosComplement)]
		public int BanLimitTTL
		{
			get { return _BanLimitTTL; }
			set { _BanLimitTTL = value; }
		}

		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name = @"WatcherLimit", DataFormat = DataFormat.TwosComplement)]
		public int WatcherLimit
		{
			get { return _WatcherLimit; }
			set { _WatcherLimit = value; }
		}

		/// <summary>
		/// Explicit IExtensible member that the serializer calls. With createIfMissing true it
		/// allocates the store into extensionObject on first use; with false it returns the current
		/// store, which may be null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Both members are required, so each is written on every serialization, even when Seq is 0.
	/// </summary>
	[Serializable, ProtoContract(Name = @"AddNewWatcherServerReq")]
	public class AddNewWatcherServerReq : IExtensible
	{
		private string _RoomAddress;
		private ulong _Seq;
		private IExtension extensionObject;

		public AddNewWatcherServerReq() {}

		[ProtoMember(1, IsRequired = true, Name = @"RoomAddress", DataFormat = DataFormat.Default)]
		public string RoomAddress
		{
			get { return _RoomAddress; }
			set { _RoomAddress = value; }
		}

		/// <summary>
		/// Seq is written as an unsigned 64-bit varint. A value of 300 takes two bytes, and values
		/// near ulong.MaxValue take ten.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"Seq", DataFormat = DataFormat.TwosComplement)]
		public ulong Seq
		{
			get { return _Seq; }
			set { _Seq = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Carries two 64-bit identifiers and a text, all required. ReqTRTeamTalk uses the same tags
	/// and types, so the bytes alone do not tell these two messages apart.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ReqTRRoomTalk")]
	public class ReqTRRoomTalk : IExtensible
	{
		private ulong _OwnerId;
		private ulong _UserId;
		private string _Text;
		private IExtension extensionObject;

		public ReqTRRoomTalk() {}

		[ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = DataFormat.TwosComplement)]
		public ulong OwnerId
		{
			get { return _OwnerId; }
			set { _OwnerId = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = DataFormat.TwosComplement)]
		public ulong UserId
		{
			get { return _UserId; }
			set { _UserId = value; }
		}

		/// <summary>
		/// DataFormat.Default on a string gives the standard protobuf encoding: a length prefix
		/// followed by the UTF-8 bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"Text", DataFormat = DataFormat.Default)]
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Has the same tags and types as ReqTRRoomTalk. A change to one class does not carry over to
	/// the other, so two edits are needed to keep both layouts the same.
	/// </summary>
	[Serializable, ProtoContract(Name = @"ReqTRTeamTalk")]
	public class ReqTRTeamTalk : IExtensible
	{
		private ulong _OwnerId;
		private ulong _UserId;
		private string _Text;
		private IExtension extensionObject;

		public ReqTRTeamTalk() {}

		[ProtoMember(1, IsRequired = true, Name = @"OwnerId", DataFormat = DataFormat.TwosComplement)]
		public ulong OwnerId
		{
			get { return _OwnerId; }
			set { _OwnerId = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"UserId", DataFormat = DataFormat.TwosComplement)]
		public ulong UserId
		{
			get { return _UserId; }
			set { _UserId = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"Text", DataFormat = DataFormat.Default)]
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// RetCode is required and is written even when it is 0. Params defaults to 0 and is dropped
	/// from the output in that case, so a reader cannot tell an explicit 0 from a missing field.
	/// </summary>
	[Serializable, ProtoContract(Name = @"RetErrorMsgCmd")]
	public class RetErrorMsgCmd : IExtensible
	{
		private uint _RetCode;
		private uint _Params = default(uint);
		private IExtension extensionObject;

		public RetErrorMsgCmd() {}

		[ProtoMember(1, IsRequired = true, Name = @"RetCode", DataFormat = DataFormat.TwosComplement)]
		public uint RetCode
		{
			get { return _RetCode; }
			set { _RetCode = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name = @"Params", DataFormat = DataFormat.TwosComplement)]
		public uint Params
		{
			get { return _Params; }
			set { _Params = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// Mixes four required members with an optional nested message and an optional 64-bit integer.
	/// </summary>
	[Serializable, ProtoContract(Name = @"RetLoginMsg")]
	public class RetLoginMsg : IExtensible
	{
		private string _Account;
		private ulong _Id;
		private bool _IsNewbie;
		private string _Password;
		/// <summary>
		/// default of a class type is null, so Reward stays unset unless a caller assigns an
		/// SReward instance.
		/// </summary>
		private RetLoginMsg.SReward _Reward = default(RetLoginMsg.SReward);
		private long _TimeNow = default(long);
		private IExtension extensionObject;

		public RetLoginMsg() {}

		[ProtoMember(1, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"IsNewbie", DataFormat = DataFormat.Default)]
		public bool IsNewbie
		{
			get { return _IsNewbie; }
			set { _IsNewbie = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"Password", DataFormat = DataFormat.Default)]
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		/// <summary>
		/// DefaultValue(null) matches the null initializer. A null Reward is not written, and when
		/// field 5 is absent on read, the property stays null, so code reading it has to handle
		/// null.
		/// </summary>
		[DefaultValue(null)]
		[ProtoMember(5, IsRequired = false, Name = @"Reward", DataFormat = DataFormat.Default)]
		public RetLoginMsg.SReward Reward
		{
			get { return _Reward; }
			set { _Reward = value; }
		}

		/// <summary>
		/// A long encoded with TwosComplement costs ten bytes when negative, just as BanLimit does;
		/// small positive values such as 60 take one byte.
		/// </summary>
		[DefaultValue(default(long))]
		[ProtoMember(6, IsRequired = false, Name = @"TimeNow", DataFormat = DataFormat.TwosComplement)]
		public long TimeNow
		{
			get { return _TimeNow; }
			set { _TimeNow = value; }
		}

		/// <summary>
		/// A nested message, serialized as a length-delimited sub-message inside field 5 of
		/// RetLoginMsg. It has its own tag numbering starting at 1 and its own extension store, so
		/// unknown fields inside a reward are kept apart from those of the outer message.
		/// </summary>
		[Serializable, ProtoContract(Name = @"SReward")]
		public class SReward : IExtensible
		{
			/// <summary>
			/// The five required counters are always written, so a reward with all zeros still
			/// places each of tags 1 to 5 on the wire.
			/// </summary>
			private uint _OldSeason;
			private uint _OldLevel;
			private uint _OldScores;
			private uint _NewLevel;
			private uint _NewScores;
			/// <summary>
			/// The three optional counters start at 0 and are omitted while they are still 0.
			/// </summary>
			private uint _EMoney = default(uint);
			private uint _Medal = default(uint);
			private uint _IconBox = default(uint);
			private IExtension extensionObject;

			public SReward() {}

			[ProtoMember(1, IsRequired = true, Name = @"OldSeason", DataFormat = DataFormat.TwosComplement)]
			public uint OldSeason
			{
				get { return _OldSeason; }
				set { _OldSeason = value; }
			}

			[ProtoMember(2, IsRequired = true, Name = @"OldLevel", DataFormat = DataFormat.TwosComplement)]
			public uint OldLevel
			{
				get { return _OldLevel; }
				set { _OldLevel = value; }
			}

			[ProtoMember(3, IsRequired = true, Name = @"OldScores", DataFormat = DataFormat.TwosComplement)]
			public uint OldScores
			{
				get { return _OldScores; }
				set { _OldScores = value; }
			}

			[ProtoMember(4, IsRequired = true, Name = @"NewLevel", DataFormat = DataFormat.TwosComplement)]
			public uint NewLevel
			{
				get { return _NewLevel; }
				set { _NewLevel = value; }
			}

			[ProtoMember(5, IsRequired = true, Name = @"NewScores", DataFormat = DataFormat.TwosComplement)]
			public uint NewScores
			{
				get { return _NewScores; }
				set { _NewScores = value; }
			}

			[DefaultValue(default(uint))]
			[ProtoMember(6, IsRequired = false, Name = @"EMoney", DataFormat = DataFormat.TwosComplement)]
			public uint EMoney
			{
				get { return _EMoney; }
				set { _EMoney = value; }
			}

			[DefaultValue(default(uint))]
			[ProtoMember(7, IsRequired = false, Name = @"Medal", DataFormat = DataFormat.TwosComplement)]
			public uint Medal
			{
				get { return _Medal; }
				set { _Medal = value; }
			}

			[DefaultValue(default(uint))]
			[ProtoMember(8, IsRequired = false, Name = @"IconBox", DataFormat = DataFormat.TwosComplement)]
			public uint IconBox
			{
				get { return _IconBox; }
				set { _IconBox = value; }
			}

			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}


	/// <summary>
	/// The largest contract here: tags 1 to 14 are required, tags 15 to 45 are optional, and tag 27
	/// is repeated. Every number from 1 to 45 is already taken, so any added member needs a tag
	/// above 45 to avoid clashing with existing data.
	/// </summary>
	[Serializable, ProtoContract(Name = @"RetDetailInfo")]
	public class RetDetailInfo : IExtensible
	{
		private ulong _Id;
		private string _Account;
		private string _Password;
		private uint _Icon;
		private uint _Location;
		private uint _Money;
		private string _Sign;
		private uint _Sex;
		private uint _PlayNum;
		private uint _FirstNum;
		private uint _KillNum;
		private uint _DeadNum;
		/// <summary>
		/// The required bools are always written; false still produces a tag and a single zero
		/// byte.
		/// </summary>
		private bool _IsFollow;
		private bool _CanModify;
		private uint _FollowNum = default(uint);
		private uint _FansNum = default(uint);
		private uint _StarNum = default(uint);
		private bool _ShowPos = default(bool);
		/// <summary>
		/// Optional strings start as string.Empty rather than null, matching DefaultValue(""). An
		/// empty value is not written, and a message without the field leaves the property empty,
		/// not null.
		/// </summary>
		private string _Email = string.Empty;
		private uint _Age = default(uint);
		private uint _Level = default(uint);
		private uint _Scores = default(uint);
		private bool _IsBind = default(bool);
		private uint _MaxLevel = default(uint);
		private uint _MaxScores = default(uint);
		private uint _IconBox = default(uint);
		/// <summary>
		/// Created once per instance and marked readonly, so the reference never changes and only
		/// the list's contents are filled.
		/// </summary>
		private readonly List<uint> _IBoxList = new List<uint>();
		private string _NewIcon = string.Empty;
		private string _PassIcon = string.Empty;
		private uint _AudienceNum = default(uint);
		private string _AudienceUrl = string.Empty;
		private uint _LoveUseNum = default(uint);
		private uint _LoveNum = default(uint);
		private uint _OLState = default(uint);
		private uint _AudienceTime = default(uint);
		private string _Remark = string.Empty;
		private uint _BanListNum = default(uint);
		private bool _IsBanList = default(bool);
		private uint _Flowers = default(uint);
		private string _Position = string.Empty;
		/// <summary>
		/// A 64-bit optional identifier that defaults to 0, like the other numeric options. A
		/// CorpId of 0 is therefore indistinguishable from one that was never sent.
		/// </summary>
		private ulong _CorpId = default(ulong);
		private string _CorpName = string.Empty;
		private uint _MvpNum = default(uint);
		private uint _NewLocation = default(uint);
		private uint _SoulNum = default(uint);
		private IExtension extensionObject;

		public RetDetailInfo() {}

		[ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

		[ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}

		[ProtoMember(3, IsRequired = true, Name = @"Password", DataFormat = DataFormat.Default)]
		public string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		[ProtoMember(4, IsRequired = true, Name = @"Icon", DataFormat = DataFormat.TwosComplement)]
		public uint Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}

		[ProtoMember(5, IsRequired = true, Name = @"Location", DataFormat = DataFormat.TwosComplement)]
		public uint Location
		{
			get { return _Location; }
			set { _Location = value; }
		}

		[ProtoMember(6, IsRequired = true, Name = @"Money", DataFormat = DataFormat.TwosComplement)]
		public uint Money
		{
			get { return _Money; }
			set { _Money = value; }
		}

		[ProtoMember(7, IsRequired = true, Name = @"Sign", DataFormat = DataFormat.Default)]
		public string Sign
		{
			get { return _Sign; }
			set { _Sign = value; }
		}

		[ProtoMember(8, IsRequired = true, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
		public uint Sex
		{
			get { return _Sex; }
			set { _Sex = value; }
		}

		[ProtoMember(9, IsRequired = true, Name = @"PlayNum", DataFormat = DataFormat.TwosComplement)]
		public uint PlayNum
		{
			get { return _PlayNum; }
			set { _PlayNum = value; }
		}

		[ProtoMember(10, IsRequired = true, Name = @"FirstNum", DataFormat = DataFormat.TwosComplement)]
		public uint FirstNum
		{
			get { return _FirstNum; }
			set { _FirstNum = value; }
		}

		[ProtoMember(11, IsRequired = true, Name = @"KillNum", DataFormat = DataFormat.TwosComplement)]
		public uint KillNum
		{
			get { return _KillNum; }
			set { _KillNum = value; }
		}

		[ProtoMember(12, IsRequired = true, Name = @"DeadNum", DataFormat = DataFormat.TwosComplement)]
		public uint DeadNum
		{
			get { return _DeadNum; }
			set { _DeadNum = value; }
		}

		[ProtoMember(13, IsRequired = true, Name = @"IsFollow", DataFormat = DataFormat.Default)]
		public bool IsFollow
		{
			get { return _IsFollow; }
			set { _IsFollow = value; }
		}

		[ProtoMember(14, IsRequired = true, Name = @"CanModify", DataFormat = DataFormat.Default)]
		public bool CanModify
		{
			get { return _CanModify; }
			set { _CanModify = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(15, IsRequired = false, Name = @"FollowNum", DataFormat = DataFormat.TwosComplement)]
		public uint FollowNum
		{
			get { return _FollowNum; }
			set { _FollowNum = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(16, IsRequired = false, Name = @"FansNum", DataFormat = DataFormat.TwosComplement)]
		public uint FansNum
		{
			get { return _FansNum; }
			set { _FansNum = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(17, IsRequired = false, Name = @"StarNum", DataFormat = DataFormat.TwosComplement)]
		public uint StarNum
		{
			get { return _StarNum; }
			set { _StarNum = value; }
		}

		[DefaultValue(default(bool))]
		[ProtoMember(18, IsRequired = false, Name = @"ShowPos", DataFormat = DataFormat.Default)]
		public bool ShowPos
		{
			get { return _ShowPos; }
			set { _ShowPos = value; }
		}

		[DefaultValue("")]
		[ProtoMember(19, IsRequired = false, Name = @"Email", DataFormat = DataFormat.Default)]
		public string Email
		{
			get { return _Email; }
			set { _Email = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(20, IsRequired = false, Name = @"Age", DataFormat = DataFormat.TwosComplement)]
		public uint Age
		{
			get { return _Age; }
			set { _Age = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(21, IsRequired = false, Name = @"Level", DataFormat = DataFormat.TwosComplement)]
		public uint Level
		{
			get { return _Level; }
			set { _Level = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(22, IsRequired = false, Name = @"Scores", DataFormat = DataFormat.TwosComplement)]
		public uint Scores
		{
			get { return _Scores; }
			set { _Scores = value; }
		}

		[DefaultValue(default(bool))]
		[ProtoMember(23, IsRequired = false, Name = @"IsBind", DataFormat = DataFormat.Default)]
		public bool IsBind
		{
			get { return _IsBind; }
			set { _IsBind = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(24, IsRequired = false, Name = @"MaxLevel", DataFormat = DataFormat.TwosComplement)]
		public uint MaxLevel
		{
			get { return _MaxLevel; }
			set { _MaxLevel = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(25, IsRequired = false, Name = @"MaxScores", DataFormat = DataFormat.TwosComplement)]
		public uint MaxScores
		{
			get { return _MaxScores; }
			set { _MaxScores = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(26, IsRequired = false, Name = @"IconBox", DataFormat = DataFormat.TwosComplement)]
		public uint IconBox
		{
			get { return _IconBox; }
			set { _IconBox = value; }
		}

		/// <summary>
		/// A repeated field with no IsRequired or DefaultValue. IsPacked is not set, so each
		/// element is written as its own tag-27 varint, and an empty list writes nothing. With no
		/// setter, deserialization adds the decoded elements to the existing list, so reading into
		/// an instance that already holds items appends to them: a list holding 1 and 2, merged
		/// with a message carrying 3, holds 1, 2 and 3.
		/// </summary>
		[ProtoMember(27, Name = @"IBoxList", DataFormat = DataFormat.TwosComplement)]
		public List<uint> IBoxList
		{
			get { return _IBoxList; }
		}

		/// <summary>
		/// NewIcon, PassIcon, AudienceUrl, Remark, Position and CorpName all follow the
		/// empty-string default described at their backing fields.
		/// </summary>
		[DefaultValue("")]
		[ProtoMember(28, IsRequired = false, Name = @"NewIcon", DataFormat = DataFormat.Default)]
		public string NewIcon
		{
			get { return _NewIcon; }
			set { _NewIcon = value; }
		}

		[DefaultValue("")]
		[ProtoMember(29, IsRequired = false, Name = @"PassIcon", DataFormat = DataFormat.Default)]
		public string PassIcon
		{
			get { return _PassIcon; }
			set { _PassIcon = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(30, IsRequired = false, Name = @"AudienceNum", DataFormat = DataFormat.TwosComplement)]
		public uint AudienceNum
		{
			get { return _AudienceNum; }
			set { _AudienceNum = value; }
		}

		[DefaultValue("")]
		[ProtoMember(31, IsRequired = false, Name = @"AudienceUrl", DataFormat = DataFormat.Default)]
		public string AudienceUrl
		{
			get { return _AudienceUrl; }
			set { _AudienceUrl = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(32, IsRequired = false, Name = @"LoveUseNum", DataFormat = DataFormat.TwosComplement)]
		public uint LoveUseNum
		{
			get { return _LoveUseNum; }
			set { _LoveUseNum = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(33, IsRequired = false, Name = @"LoveNum", DataFormat = DataFormat.TwosComplement)]
		public uint LoveNum
		{
			get { return _LoveNum; }
			set { _LoveNum = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(34, IsRequired = false, Name = @"OLState", DataFormat = DataFormat.TwosComplement)]
		public uint OLState
		{
			get { return _OLState; }
			set { _OLState = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(35, IsRequired = false, Name = @"AudienceTime", DataFormat = DataFormat.TwosComplement)]
		public uint AudienceTime
		{
			get { return _AudienceTime; }
			set { _AudienceTime = value; }
		}

		[DefaultValue("")]
		[ProtoMember(36, IsRequired = false, Name = @"Remark", DataFormat = DataFormat.Default)]
		public string Remark
		{
			get { return _Remark; }
			set { _Remark = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(37, IsRequired = false, Name = @"BanListNum", DataFormat = DataFormat.TwosComplement)]
		public uint BanListNum
		{
			get { return _BanListNum; }
			set { _BanListNum = value; }
		}

		[DefaultValue(default(bool))]
		[ProtoMember(38, IsRequired = false, Name = @"IsBanList", DataFormat = DataFormat.Default)]
		public bool IsBanList
		{
			get { return _IsBanList; }
			set { _IsBanList = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(39, IsRequired = false, Name = @"Flowers", DataFormat = DataFormat.TwosComplement)]
		public uint Flowers
		{
			get { return _Flowers; }
			set { _Flowers = value; }
		}

		[DefaultValue("")]
		[ProtoMember(40, IsRequired = false, Name = @"Position", DataFormat = DataFormat.Default)]
		public string Position
		{
			get { return _Position; }
			set { _Position = value; }
		}

		/// <summary>
		/// DefaultValue(default(ulong)) is 0UL, which agrees with the backing field's initializer,
		/// so the write-skip and the read default line up.
		/// </summary>
		[DefaultValue(default(ulong))]
		[ProtoMember(41, IsRequired = false, Name = @"CorpId", DataFormat = DataFormat.TwosComplement)]
		public ulong CorpId
		{
			get { return _CorpId; }
			set { _CorpId = value; }
		}

		[DefaultValue("")]
		[ProtoMember(42, IsRequired = false, Name = @"CorpName", DataFormat = DataFormat.Default)]
		public string CorpName
		{
			get { return _CorpName; }
			set { _CorpName = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(43, IsRequired = false, Name = @"MvpNum", DataFormat = DataFormat.TwosComplement)]
		public uint MvpNum
		{
			get { return _MvpNum; }
			set { _MvpNum = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(44, IsRequired = false, Name = @"NewLocation", DataFormat = DataFormat.TwosComplement)]
		public uint NewLocation
		{
			get { return _NewLocation; }
			set { _NewLocation = value; }
		}

		[DefaultValue(default(uint))]
		[ProtoMember(45, IsRequired = false, Name = @"SoulNum", DataFormat = DataFormat.TwosComplement)]
		public uint SoulNum
		{
			get { return _SoulNum; }
			set { _SoulNum = value; }
		}

		/// <summary>
		/// Unknown tags, such as any number above 45, are stored here instead of being dropped, and
		/// are written back out when the instance is serialized again.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
