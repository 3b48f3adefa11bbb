/*
 * Protocol-buffer message contracts, built on protobuf-net attributes, for barrage entries,
 * watchers, gift info, ban and like records, and speak requests and replies. Each class maps its
 * properties to numbered wire fields through ProtoMember; the peer matches on the tag number, not
 * the property name or declaration order, so renumbering a tag breaks compatibility. Required
 * members are written on every serialization, even at zero. Optional members that carry
 * DefaultValue are skipped when they equal that default. Messages nest: Barrage embeds a Watcher
 * and a GiftInfo, and Lovers holds two lists of LoveUser.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace usercmd
{
	[Serializable, ProtoContract(Name = @"WatcherNum")]
	public partial class WatcherNum : IExtensible
	{
		/// <summary>
		/// Required int in TwosComplement format: it is written even when it is 0, and any negative
		/// value costs a ten-byte varint rather than the short form ZigZag would give.
		/// </summary>
		private int _Num;
		[ProtoMember(1, IsRequired = true, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}

		/// <summary>
		/// Holds fields read under tag numbers this class does not declare, so they survive a
		/// read-then-write round trip. Extensible.GetExtensionObject creates the store only when
		/// createIfMissing is true, so it stays null for plain messages.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"Anchor")]
	public partial class Anchor : IExtensible
	{
		

		/// <summary>
		/// Anchor declares no data members in this part of the partial class. Unless extension data
		/// is present, an instance serializes to an empty payload.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"GiftInfo")]
	public partial class GiftInfo : IExtensible
	{
		/// <summary>
		/// Type (tag 1) and Num (tag 2) are both required, so every GiftInfo on the wire carries
		/// both values, zeros included.
		/// </summary>
		private int _Type;
		[ProtoMember(1, IsRequired = true, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}


		private int _Num;
		[ProtoMember(2, IsRequired = true, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	[Serializable, ProtoContract(Name = @"AddBanUser")]
	public partial class AddBanUser : IExtensible
	{
		/// <summary>
		/// A ulong in TwosComplement format is a plain unsigned varint. Small ids take one byte,
		/// and values up to 2^64-1 take at most ten.
		/// </summary>
		private ulong _UID;
		[ProtoMember(1, IsRequired = true, Name = @"UID", DataFormat = DataFormat.TwosComplement)]
		public ulong UID
		{
			get { return _UID; }
			set { _UID = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"LoveUser")]
	public partial class LoveUser : IExtensible
	{
		private ulong _UID;
		[ProtoMember(1, IsRequired = true, Name = @"UID", DataFormat = DataFormat.TwosComplement)]
		public ulong UID
		{
			get { return _UID; }
			set { _UID = value; }
		}


		/// <summary>
		/// Required string with no initializer, so it starts null until a caller or the
		/// deserializer sets it.
		/// </summary>
		private string _Account;
		[ProtoMember(2, IsRequired = true, Name = @"Account", DataFormat = DataFormat.Default)]
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}


		/// <summary>
		/// uint varint: 0 to 127 fits in one byte, and 300 takes two.
		/// </summary>
		private uint _LoveCnt;
		[ProtoMember(3, IsRequired = true, Name = @"LoveCnt", DataFormat = DataFormat.TwosComplement)]
		public uint LoveCnt
		{
			get { return _LoveCnt; }
			set { _LoveCnt = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"Lovers")]
	public partial class Lovers : IExtensible
	{
		/// <summary>
		/// Getter-only readonly list. protobuf-net fills it by adding items to this existing
		/// instance, so merging into an already populated Lovers appends rather than replaces. An
		/// empty list writes nothing for tag 1.
		/// </summary>
		private readonly List<LoveUser> _LoveUsers = new List<LoveUser>();
		[ProtoMember(1, Name = @"LoveUsers", DataFormat = DataFormat.Default)]
		public List<LoveUser> LoveUsers
		{
			get { return _LoveUsers; }
		}


		/// <summary>
		/// Same element type as LoveUsers but a separate tag 2. The two lists are filled
		/// independently, and nothing here ties their contents together.
		/// </summary>
		private readonly List<LoveUser> _LoveInterval = new List<LoveUser>();
		[ProtoMember(2, Name = @"LoveInterval", DataFormat = DataFormat.Default)]
		public List<LoveUser> LoveInterval
		{
			get { return _LoveInterval; }
		}

		/// <summary>
		/// Required and stored on its own. Nothing in this class derives it from the counts in
		/// either list, so the sender must set it.
		/// </summary>
		private uint _TotalCnt;
		[ProtoMember(3, IsRequired = true, Name = @"TotalCnt", DataFormat = DataFormat.TwosComplement)]
		public uint TotalCnt
		{
			get { return _TotalCnt; }
			set { _TotalCnt = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"Watcher")]
	public partial class Watcher : IExtensible
	{
		/// <summary>
		/// Initialized to string.Empty to match DefaultValue(""). An empty nick name is left off
		/// the wire, and a reader that finds no tag 1 keeps the empty string rather than null.
		/// </summary>
		private string _NickName = string.Empty;
		[DefaultValue("")]
		[ProtoMember(1, IsRequired = false, Name = @"NickName", DataFormat = DataFormat.Default)]
		public string NickName
		{
			get { return _NickName; }
			set { _NickName = value; }
		}


		/// <summary>
		/// Optional with default 0: a zero UID is not sent, and a reader cannot tell an absent UID
		/// from a zero one.
		/// </summary>
		private ulong _UID;
		[DefaultValue(default(ulong))]
		[ProtoMember(2, IsRequired = false, Name = @"UID", DataFormat = DataFormat.TwosComplement)]
		public ulong UID
		{
			get { return _UID; }
			set { _UID = value; }
		}


		/// <summary>
		/// Same optional-zero rule as UID: Sex 0 is omitted and read back as 0.
		/// </summary>
		private uint _Sex;
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name = @"Sex", DataFormat = DataFormat.TwosComplement)]
		public uint Sex
		{
			get { return _Sex; }
			set { _Sex = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"Barrage")]
	public partial class Barrage : IExtensible
	{
		/// <summary>
		/// The only required member of Barrage. It has no initializer, so it is null until
		/// assigned.
		/// </summary>
		private string _Content;
		[ProtoMember(1, IsRequired = true, Name = @"Content", DataFormat = DataFormat.Default)]
		public string Content
		{
			get { return _Content; }
			set { _Content = value; }
		}


		/// <summary>
		/// Optional nested message with default null. When null it is omitted; otherwise it is
		/// written as a length-delimited submessage under tag 2. A reader leaves it null if tag 2
		/// is absent.
		/// </summary>
		private Watcher _Watcher;
		[DefaultValue(null)]
		[ProtoMember(2, IsRequired = false, Name = @"Watcher", DataFormat = DataFormat.Default)]
		public Watcher Watcher
		{
			get { return _Watcher; }
			set { _Watcher = value; }
		}

		/// <summary>
		/// The explicit default(int) initializer matches DefaultValue. A Type of 0 is not written
		/// and is read back as 0.
		/// </summary>
		private int _Type = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"Type", DataFormat = DataFormat.TwosComplement)]
		public int Type
		{
			get { return _Type; }
			set { _Type = value; }
		}

		/// <summary>
		/// Optional submessage like Watcher: null is omitted, and a GiftInfo set here brings its
		/// own required Type and Num.
		/// </summary>
		private GiftInfo _Gift;
		[DefaultValue(null)]
		[ProtoMember(4, IsRequired = false, Name = @"Gift", DataFormat = DataFormat.Default)]
		public GiftInfo Gift
		{
			get { return _Gift; }
			set { _Gift = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"RetAddWatcher")]
	public partial class RetAddWatcher : IExtensible
	{
		/// <summary>
		/// Name carries tag 2 while Id below carries tag 1. Only the tag numbers shape the
		/// encoding, so the order of declaration has no effect.
		/// </summary>
		private string _Name = string.Empty;
		[DefaultValue("")]
		[ProtoMember(2, IsRequired = false, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}



		/// <summary>
		/// Optional with default 0, so an Id of 0 is not sent.
		/// </summary>
		private ulong _Id;
		[DefaultValue(default(ulong))]
		[ProtoMember(1, IsRequired = false, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}


		/// <summary>
		/// Required, so Num is always present in a RetAddWatcher payload even when it is 0.
		/// </summary>
		private int _Num;
		[ProtoMember(3, IsRequired = true, Name = @"Num", DataFormat = DataFormat.TwosComplement)]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}


	[Serializable, ProtoContract(Name = @"ReqToSpeak")]
	public partial class ReqToSpeak : IExtensible
	{


		/// <summary>
		/// ReqToSpeak declares no data members here. Its serialized body is empty unless extension
		/// data is attached.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"RetToSpeak")]
	public partial class RetToSpeak : IExtensible
	{
		/// <summary>
		/// RetCode is required and always sent. Money and Time below are optional and omitted when
		/// 0.
		/// </summary>
		private uint _RetCode;
		[ProtoMember(1, IsRequired = true, Name = @"RetCode", DataFormat = DataFormat.TwosComplement)]
		public uint RetCode
		{
			get { return _RetCode; }
			set { _RetCode = value; }
		}


		/// <summary>
		/// A reader that gets no tag 2 sees Money as 0, the same as an explicit zero.
		/// </summary>
		private uint _Money;
		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name = @"Money", DataFormat = DataFormat.TwosComplement)]
		public uint Money
		{
			get { return _Money; }
			set { _Money = value; }
		}


		private uint _Time;
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name = @"Time", DataFormat = DataFormat.TwosComplement)]
		public uint Time
		{
			get { return _Time; }
			set { _Time = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"RetSpeakUser")]
	public partial class RetSpeakUser : IExtensible
	{
		/// <summary>
		/// Id, Name, NeedTm and TotalTm are all required, while IsBaned is the only optional member
		/// of RetSpeakUser.
		/// </summary>
		private ulong _Id;
		[ProtoMember(1, IsRequired = true, Name = @"Id", DataFormat = DataFormat.TwosComplement)]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}


		/// <summary>
		/// Required string with no initializer; it stays null until set.
		/// </summary>
		private string _Name;
		[ProtoMember(2, IsRequired = true, Name = @"Name", DataFormat = DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}


		private uint _NeedTm;
		[ProtoMember(3, IsRequired = true, Name = @"NeedTm", DataFormat = DataFormat.TwosComplement)]
		public uint NeedTm
		{
			get { return _NeedTm; }
			set { _NeedTm = value; }
		}


		private uint _TotalTm;
		[ProtoMember(4, IsRequired = true, Name = @"TotalTm", DataFormat = DataFormat.TwosComplement)]
		public uint TotalTm
		{
			get { return _TotalTm; }
			set { _TotalTm = value; }
		}


		/// <summary>
		/// Optional flag-like uint with default 0. A value of 0 is not written, and any nonzero
		/// value is written as a varint under tag 5.
		/// </summary>
		private uint _IsBaned = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(5, IsRequired = false, Name = @"IsBaned", DataFormat = DataFormat.TwosComplement)]
		public uint IsBaned
		{
			get { return _IsBaned; }
			set { _IsBaned = value; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
