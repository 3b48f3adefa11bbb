/*
 * Defines the protobuf-net contracts the client uses to turn server replies into objects: ticket
 * status and ticket lists, items from an opened box, a paged list of liked players, message board
 * lists, weekly like totals, friends and recent contacts. Each class maps properties to wire tags
 * through ProtoMember, so the tag numbers must match the peer's schema; property order and names
 * do not have to. Repeated fields are getter-only lists created once per instance, and the
 * deserializer fills them by appending. Every class implements IExtensible and keeps any field it
 * does not recognise in a lazily created extension object, so a message that carries unknown tags
 * can still be read. RecentMessage is the element type shared by three of the message list
 * replies.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;
namespace usercmd
{
	
	
	/// <summary>
	/// Flat reply with four required fields, so protobuf-net writes every one even when it is zero
	/// or false. For example, a zero TicketNum still costs two bytes: the key 0x08 (tag 1 shifted
	/// left three, wire type 0) and then the value 0x00.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetQuickTicket")]
	public class RetQuickTicket : global::ProtoBuf.IExtensible
	{
		
		/// <summary>
		/// TwosComplement on a uint means a plain varint, so values under 128 take one byte and 300
		/// takes two.
		/// </summary>
		private uint _TicketNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="TicketNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint TicketNum
		{
			get { return _TicketNum; }
			set { _TicketNum = value; }
		}
		private bool _Playing;
		/// <summary>
		/// A bool travels as a varint of 0 or 1 under key 0x10, which is tag 2 with wire type 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Playing", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool Playing
		{
			get { return _Playing; }
			set { _Playing = value; }
		}
		private uint _RetCode;
		/// <summary>
		/// Required like the other fields, so it is always written; its key is 0x18, which is tag 3
		/// with wire type 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="RetCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint RetCode
		{
			get { return _RetCode; }
			set { _RetCode = value; }
		}
		private uint _OpenTime;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="OpenTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint OpenTime
		{
			get { return _OpenTime; }
			set { _OpenTime = value; }
		}
		/// <summary>
		/// Holds fields read from the wire whose tags no property here claims; it stays null until
		/// protobuf-net asks for it with createIfMissing set to true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it is reached only through an IExtensible
		/// reference. Extensible.GetExtensionObject creates the store through the ref on first need
		/// and otherwise returns what is already there, which may be null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		/// <summary>
		/// The public parameterless constructor lets protobuf-net build an instance before filling
		/// it from the stream.
		/// </summary>
		public RetQuickTicket()
		{
		}
	}
	
	/// <summary>
	/// Reply carrying two required totals and a repeated list of id and count pairs. Each list
	/// element is a nested message written length-delimited under key 0x1A (tag 3, wire type 2).
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetTicketList")]
	public class RetTicketList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Nested element type. Both fields are required, so a pair whose Num is 0 is still written
		/// in full.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TicketNode")]
		public class TicketNode : global::ProtoBuf.IExtensible
		{
			
			private uint _Id;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Id
			{
				get { return _Id; }
				set { _Id = value; }
			}
			private uint _Num;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Num
			{
				get { return _Num; }
				set { _Num = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			public TicketNode()
			{
			}
		}
		
		private uint _TicketNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="TicketNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint TicketNum
		{
			get { return _TicketNum; }
			set { _TicketNum = value; }
		}
		/// <summary>
		/// protobuf-net writes members in tag order, so TicketNum and EMoney (tags 1 and 2) come
		/// before the tag 3 list entries.
		/// </summary>
		private uint _EMoney;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="EMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint EMoney
		{
			get { return _EMoney; }
			set { _EMoney = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Readonly and created at construction, so Tickets is never null, and an empty list writes
		/// nothing. On reading, each tag 3 entry is appended, so merging a second reply into the
		/// same instance adds to the old entries instead of replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<TicketNode> _Tickets = new global::System.Collections.Generic.List<TicketNode>();
		[global::ProtoBuf.ProtoMember(3, Name="Tickets", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<TicketNode> Tickets
		{
			get { return _Tickets; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetTicketList()
		{
		}
	}
	
	/// <summary>
	/// Reply whose only field is the list of id and count pairs at tag 1. An empty box decodes to
	/// an empty Objs list, not to null.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetOpenBox")]
	public class RetOpenBox : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Same two fields and tags as TicketNode, but a separate type, so code cannot pass one
		/// where the other is expected.
		/// </summary>
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ObjNode")]
		public class ObjNode : global::ProtoBuf.IExtensible
		{
			
			private uint _Id;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Id
			{
				get { return _Id; }
				set { _Id = value; }
			}
			private uint _Num;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Num
			{
				get { return _Num; }
				set { _Num = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			public ObjNode()
			{
			}
		}
		
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Each ObjNode is written as its own length-delimited entry with key 0x0A, and the entries
		/// are read back in the order they arrived.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ObjNode> _Objs = new global::System.Collections.Generic.List<ObjNode>();
		[global::ProtoBuf.ProtoMember(1, Name="Objs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ObjNode> Objs
		{
			get { return _Objs; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetOpenBox()
		{
		}
	}
	
	/// <summary>
	/// Paged list reply. Data is tag 1 although it is declared after RowCount (tag 2) and PageNum
	/// (tag 3); because protobuf-net orders output by tag, the list entries are written before the
	/// paging numbers.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetLoveList")]
	public class RetLoveList : global::ProtoBuf.IExtensible
	{
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="LoveUser")]
		public class LoveUser : global::ProtoBuf.IExtensible
		{
			
			/// <summary>
			/// A ulong in TwosComplement form is a varint of up to ten bytes; it is neither
			/// sign-extended nor zigzag-encoded.
			/// </summary>
			private ulong _Id;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Id
			{
				get { return _Id; }
				set { _Id = value; }
			}
			/// <summary>
			/// Required string, written as UTF-8 bytes length-delimited under key 0x12 (tag 2, wire
			/// type 2).
			/// </summary>
			private string _Account;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string Account
			{
				get { return _Account; }
				set { _Account = value; }
			}
			private uint _Icon;
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Icon
			{
				get { return _Icon; }
				set { _Icon = value; }
			}
			private string _PassIcon;
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string PassIcon
			{
				get { return _PassIcon; }
				set { _PassIcon = value; }
			}
			private uint _Sex;
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Sex
			{
				get { return _Sex; }
				set { _Sex = value; }
			}
			private uint _State;
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint State
			{
				get { return _State; }
				set { _State = value; }
			}
			private uint _LoveNum;
			[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="LoveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint LoveNum
			{
				get { return _LoveNum; }
				set { _LoveNum = value; }
			}
			/// <summary>
			/// The only optional field in LoveUser. With IsRequired false and DefaultValue 0, a
			/// zero WLoveNum is left off the wire, and an entry lacking tag 8 keeps this
			/// initializer, so a zero value and an absent one read the same.
			/// </summary>
			private uint _WLoveNum = default(uint);
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="WLoveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(uint))]
			public uint WLoveNum
			{
				get { return _WLoveNum; }
				set { _WLoveNum = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			public LoveUser()
			{
			}
		}
		
		/// <summary>
		/// RowCount and PageNum are required, so both are written even when zero, under keys 0x10
		/// and 0x18.
		/// </summary>
		private uint _RowCount;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="RowCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint RowCount
		{
			get { return _RowCount; }
			set { _RowCount = value; }
		}
		private uint _PageNum;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="PageNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint PageNum
		{
			get { return _PageNum; }
			set { _PageNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Fills by appending, like the other lists. RowCount and PageNum are independent fields,
		/// and nothing here checks that Data.Count agrees with them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<LoveUser> _Data = new global::System.Collections.Generic.List<LoveUser>();
		[global::ProtoBuf.ProtoMember(1, Name="Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<LoveUser> Data
		{
			get { return _Data; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetLoveList()
		{
		}
	}
	
	/// <summary>
	/// One board entry with thirteen required fields. Strings use wire type 2 and numbers use
	/// varints, so Text at tag 10 has key 0x52 (10 shifted left three is 80, plus 2). It is the
	/// element type of the recent, new and top message replies.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RecentMessage")]
	public class RecentMessage : global::ProtoBuf.IExtensible
	{
		private string _MId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="MId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string MId
		{
			get { return _MId; }
			set { _MId = value; }
		}
		/// <summary>
		/// The message id MId is a string, while this user id is a ulong varint.
		/// </summary>
		private ulong _UId;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="UId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong UId
		{
			get { return _UId; }
			set { _UId = value; }
		}
		private string _Account;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}
		private uint _Icon;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		private string _PassIcon;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string PassIcon
		{
			get { return _PassIcon; }
			set { _PassIcon = value; }
		}
		private uint _Sex;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Sex
		{
			get { return _Sex; }
			set { _Sex = value; }
		}
		private uint _Time;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name="Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Time
		{
			get { return _Time; }
			set { _Time = value; }
		}
		private uint _Stars;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name="Stars", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Stars
		{
			get { return _Stars; }
			set { _Stars = value; }
		}
		/// <summary>
		/// A bool encoded as a varint of 0 or 1 at tag 9, under key 0x48.
		/// </summary>
		private bool _CanStar;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name="CanStar", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool CanStar
		{
			get { return _CanStar; }
			set { _CanStar = value; }
		}
		private string _Text;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name="Text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Text
		{
			get { return _Text; }
			set { _Text = value; }
		}
		/// <summary>
		/// RAcc, RText and RMId are three more required strings at tags 11 to 13, written alongside
		/// the entry's own Account, Text and MId.
		/// </summary>
		private string _RAcc;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name="RAcc", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RAcc
		{
			get { return _RAcc; }
			set { _RAcc = value; }
		}
		private string _RText;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name="RText", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RText
		{
			get { return _RText; }
			set { _RText = value; }
		}
		private string _RMId;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name="RMId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string RMId
		{
			get { return _RMId; }
			set { _RMId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RecentMessage()
		{
		}
	}
	
	/// <summary>
	/// A count plus a list of RecentMessage entries at tag 2. MsgNum is a separate field and is not
	/// derived from Datas.Count here.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetRecentMessages")]
	public class RetRecentMessages : global::ProtoBuf.IExtensible
	{
		private uint _MsgNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="MsgNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint MsgNum
		{
			get { return _MsgNum; }
			set { _MsgNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<RecentMessage> _Datas = new global::System.Collections.Generic.List<RecentMessage>();
		[global::ProtoBuf.ProtoMember(2, Name="Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RecentMessage> Datas
		{
			get { return _Datas; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetRecentMessages()
		{
		}
	}
	
	/// <summary>
	/// Same tags and types as RetRecentMessages, so the bytes of one decode into the other. Only
	/// the contract name differs, and protobuf-net does not put that name on the wire.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetNewMessages")]
	public class RetNewMessages : global::ProtoBuf.IExtensible
	{
		
		private uint _MsgNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="MsgNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint MsgNum
		{
			get { return _MsgNum; }
			set { _MsgNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// A fresh list on every instance, so two replies never share entries unless the caller
		/// puts the same RecentMessage objects into both.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RecentMessage> _Datas = new global::System.Collections.Generic.List<RecentMessage>();
		[global::ProtoBuf.ProtoMember(2, Name="Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RecentMessage> Datas
		{
			get { return _Datas; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetNewMessages()
		{
		}
	}
	
	/// <summary>
	/// The third contract with the MsgNum and Datas layout; it reuses RecentMessage as the entry
	/// type.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetGetTopMessages")]
	public class RetGetTopMessages : global::ProtoBuf.IExtensible
	{
		private uint _MsgNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="MsgNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint MsgNum
		{
			get { return _MsgNum; }
			set { _MsgNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<RecentMessage> _Datas = new global::System.Collections.Generic.List<RecentMessage>();
		[global::ProtoBuf.ProtoMember(2, Name="Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RecentMessage> Datas
		{
			get { return _Datas; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetGetTopMessages()
		{
		}
	}
	
	/// <summary>
	/// Reply with no scalar fields, only a repeated string list at tag 1. Each id is written as its
	/// own length-delimited entry with key 0x0A, so an empty reply is zero bytes and decodes to an
	/// empty MIds list.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetDelMessages")]
	public class RetDelMessages : global::ProtoBuf.IExtensible
	{
		
		private global::ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<string> _MIds = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(1, Name="MIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> MIds
		{
			get { return _MIds; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetDelMessages()
		{
		}
	}
	
	/// <summary>
	/// Two required varint totals. Unlike the optional field in LoveUser, WLoveNum is required
	/// here, so it is written even when zero.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="WeekLoveInfo")]
	public class WeekLoveInfo : global::ProtoBuf.IExtensible
	{
		
		private uint _LoveNum;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="LoveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint LoveNum
		{
			get { return _LoveNum; }
			set { _LoveNum = value; }
		}
		private uint _WLoveNum;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="WLoveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint WLoveNum
		{
			get { return _WLoveNum; }
			set { _WLoveNum = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public WeekLoveInfo()
		{
		}
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetFriendList")]
	public class RetFriendList : global::ProtoBuf.IExtensible
	{
		
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Repeated field 1 of RelationUser elements, filled by appending in the order they appear
		/// on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RelationUser> _Players = new global::System.Collections.Generic.List<RelationUser>();
		[global::ProtoBuf.ProtoMember(1, Name="Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<RelationUser> Players
		{
			get { return _Players; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetFriendList()
		{
		}
	}
	
	/// <summary>
	/// Reply with a single repeated field of contact entries at tag 1; the entries keep their wire
	/// order.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RetRecentContacts")]
	public class RetRecentContacts : global::ProtoBuf.IExtensible
	{
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ContactData")]
		public class ContactData : global::ProtoBuf.IExtensible
		{
			
			private ulong _Id;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Id
			{
				get { return _Id; }
				set { _Id = value; }
			}
			private string _Account;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string Account
			{
				get { return _Account; }
				set { _Account = value; }
			}
			private uint _Icon;
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Icon
			{
				get { return _Icon; }
				set { _Icon = value; }
			}
			private uint _Sex;
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Sex
			{
				get { return _Sex; }
				set { _Sex = value; }
			}
			/// <summary>
			/// State is tag 5 here but tag 6 in LoveUser, and Sex is tag 4 here but tag 5 there.
			/// The two entry types therefore cannot read each other's bytes, even where the
			/// property names match.
			/// </summary>
			private uint _State;
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint State
			{
				get { return _State; }
				set { _State = value; }
			}
			private uint _Time;
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Time
			{
				get { return _Time; }
				set { _Time = value; }
			}
			/// <summary>
			/// Optional field. A value equal to the DefaultValue is omitted when writing, and an
			/// entry lacking tag 7 keeps this initializer, so the property is not null after such
			/// an entry is read.
			/// </summary>
			private string _PassIcon = "";
			[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
			public string PassIcon
			{
				get { return _PassIcon; }
				set { _PassIcon = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			public ContactData()
			{
			}
		}
		
		/// <summary>
		/// Extension store for the outer reply, separate from the one each ContactData keeps for
		/// its own unknown tags.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		private readonly global::System.Collections.Generic.List<ContactData> _Contacts = new global::System.Collections.Generic.List<ContactData>();
		[global::ProtoBuf.ProtoMember(1, Name="Contacts", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ContactData> Contacts
		{
			get { return _Contacts; }
		}
		
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		public RetRecentContacts()
		{
		}
	}
	
}
