/*
 * Defines a protobuf-net reply holding a list of per-match records, each a nested MatchData with
 * an icon, nickname, time, rank, kill and death counts, money, pass icon, a string OnlyStr and a
 * soul count. Every MatchData member is optional and has a zero or empty default. The outer list
 * is filled in place as records are decoded, and each class keeps an extension store for
 * unrecognised fields.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace usercmd {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetMatchList")]
	public class RetMatchList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// The list is readonly with no setter, so decoding appends each MatchData to this
		/// instance. An empty list writes no tag 1 at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RetMatchList.MatchData> _Datas = new global::System.Collections.Generic.List<RetMatchList.MatchData>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetMatchList.MatchData> Datas
		{
			get { return _Datas; }
		}
	
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MatchData")]
		public class MatchData : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// All members here are optional, so protobuf-net writes only values that differ from
			/// their defaults. A record whose values are all 0 or empty encodes with no fields.
			/// </summary>
			private uint _Icon;
			private uint _Time;
			private uint _Rank;
			private uint _KillNum;
			private uint _DeadNum;
			private uint _Money;
			private uint _SoulNum;
			private global::ProtoBuf.IExtension extensionObject;
			
			[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Icon
			{
				get { return _Icon; }
				set { _Icon = value; }
			}
			
			/// <summary>
			/// String fields start as empty strings to match DefaultValue(""). Absent tags
			/// therefore read back as empty rather than null.
			/// </summary>
			private string _NickName = string.Empty;
			[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"NickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string NickName
			{
				get { return _NickName; }
				set { _NickName = value; }
			}
			
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Time
			{
				get { return _Time; }
				set { _Time = value; }
			}
			
			[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Rank
			{
				get { return _Rank; }
				set { _Rank = value; }
			}
			
			[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint KillNum
			{
				get { return _KillNum; }
				set { _KillNum = value; }
			}
			
			[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"DeadNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint DeadNum
			{
				get { return _DeadNum; }
				set { _DeadNum = value; }
			}
			
			/// <summary>
			/// Tag numbers jump from 6 to 8 here, and no member uses 7. A field 7 arriving on the
			/// wire is kept in the extension store instead of being mapped to a member.
			/// </summary>
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint Money
			{
				get { return _Money; }
				set { _Money = value; }
			}
			
			private string _PassIcon = string.Empty;
			[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string PassIcon
			{
				get { return _PassIcon; }
				set { _PassIcon = value; }
			}
			
			private string _OnlyStr = string.Empty;
			[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"OnlyStr", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string OnlyStr
			{
				get { return _OnlyStr; }
				set { _OnlyStr = value; }
			}
			
			/// <summary>
			/// Declared last and tagged 11. protobuf-net matches members by tag, so moving the
			/// declaration changes nothing on the wire.
			/// </summary>
			[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"SoulNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint SoulNum
			{
				get { return _SoulNum; }
				set { _SoulNum = value; }
			}

			/// <summary>
			/// Explicit IExtensible member. The store is created on first use only when
			/// createIfMissing is true.
			/// </summary>
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
