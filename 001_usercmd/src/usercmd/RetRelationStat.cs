/*
 * Defines a single protobuf-net message of relation counters: follows, fans, black-list, stars and
 * their added counts, plus optional message, ban, friend and reward counts. It can also carry two
 * nested messages, SnsMsg and CorpMsg. Tags 1 to 8 are required, and tags 9 to 15 are optional
 * with defaults, so the two groups behave differently on write. Unrecognised wire fields are kept
 * in the extension store.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace usercmd {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRelationStat")]
	public class RetRelationStat : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1 to 8 are always written, even as 0. Tags 9 to 15 are skipped whenever they equal
		/// their defaults, so an optional count of 0 sends nothing and reads back as 0.
		/// </summary>
		private uint _FollowNum;
		private uint _FollowAddNum;
		private uint _FansNum;
		private uint _FansAddNum;
		private uint _BlackNum;
		private uint _BlackAddNum;
		private uint _StarNum;
		private uint _StarAddNum;
		private uint _MsgAddNum;
		private uint _BansNum;
		private uint _BansAddNum;
		private uint _FriendNum;
		/// <summary>
		/// Both nested messages start as null. With DefaultValue(null), protobuf-net writes them
		/// only when they are set, and a decoded message lacking tag 13 or 14 leaves them null, so
		/// readers must check for null before use.
		/// </summary>
		private SnsDynamicMsg _SnsMsg;
		private CorpDynamicMsg _CorpMsg;
		private uint _Reward;
		private global::ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// The uint counts use varint encoding under TwosComplement, so values below 128 take one
		/// byte. For example, 300 takes two bytes: 0xAC 0x02.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"FollowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint FollowNum
		{
			get { return _FollowNum; }
			set { _FollowNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"FollowAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint FollowAddNum
		{
			get { return _FollowAddNum; }
			set { _FollowAddNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"FansNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint FansNum
		{
			get { return _FansNum; }
			set { _FansNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"FansAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint FansAddNum
		{
			get { return _FansAddNum; }
			set { _FansAddNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"BlackNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint BlackNum
		{
			get { return _BlackNum; }
			set { _BlackNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"BlackAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint BlackAddNum
		{
			get { return _BlackAddNum; }
			set { _BlackAddNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"StarNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint StarNum
		{
			get { return _StarNum; }
			set { _StarNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"StarAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint StarAddNum
		{
			get { return _StarAddNum; }
			set { _StarAddNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"MsgAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint MsgAddNum
		{
			get { return _MsgAddNum; }
			set { _MsgAddNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"BansNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BansNum
		{
			get { return _BansNum; }
			set { _BansNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"BansAddNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint BansAddNum
		{
			get { return _BansAddNum; }
			set { _BansAddNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"FriendNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint FriendNum
		{
			get { return _FriendNum; }
			set { _FriendNum = value; }
		}
		
		/// <summary>
		/// Encoded as a length-delimited nested SnsDynamicMsg under tag 13. Its own zero counters
		/// are omitted inside it.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"SnsMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SnsDynamicMsg SnsMsg
		{
			get { return _SnsMsg; }
			set { _SnsMsg = value; }
		}
		
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"CorpMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CorpDynamicMsg CorpMsg
		{
			get { return _CorpMsg; }
			set { _CorpMsg = value; }
		}
		
		/// <summary>
		/// Optional, tagged 15. A reward of 0 is not sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"Reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Reward
		{
			get { return _Reward; }
			set { _Reward = value; }
		}	

		/// <summary>
		/// Explicit IExtensible member that lazily creates the extension store when createIfMissing
		/// is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}	
}
