/*
 * Defines a protobuf-net reply listing fan entries, each a nested FanUser record with an id,
 * account, icon, sex and state, plus optional PassIcon, IsNew and RelType. The outer players list
 * is filled in place as entries are decoded. Each class has an extension store that keeps
 * unrecognised wire fields. Tag numbers tie each member to the wire, so they must stay unchanged
 * for peers to agree.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace usercmd {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFansList")]
	public class RetFansList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Created once and exposed without a setter. protobuf-net adds each decoded FanUser to
		/// this instance, and writes nothing for an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RetFansList.FanUser> _players = new global::System.Collections.Generic.List<RetFansList.FanUser>();
		[global::ProtoBuf.ProtoMember(1, Name=@"players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetFansList.FanUser> players
		{
			get { return _players; }
		}
	
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FanUser")]
		public class FanUser : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// Tags 1 to 5 are required and always written, even when they are 0. _Account starts
			/// as null because it has no initializer.
			/// </summary>
			private ulong _Id;
			private string _Account;
			private uint _Icon;
			private uint _Sex;
			private uint _State;
			private uint _IsNew;
			private uint _RelType;
			private global::ProtoBuf.IExtension extensionObject;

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
			
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint State
			{
				get { return _State; }
				set { _State = value; }
			}
			
			/// <summary>
			/// The initial empty string matches DefaultValue(""), so an unset PassIcon is skipped
			/// on write and reads back as empty, not null.
			/// </summary>
			private string _PassIcon = string.Empty;
			[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string PassIcon
			{
				get { return _PassIcon; }
				set { _PassIcon = value; }
			}
			
			/// <summary>
			/// IsNew and RelType are optional with a default of 0. protobuf-net skips writing 0, so
			/// a sender cannot mark either as an explicit zero.
			/// </summary>
			[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"IsNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint IsNew
			{
				get { return _IsNew; }
				set { _IsNew = value; }
			}
			
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"RelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint RelType
			{
				get { return _RelType; }
				set { _RelType = value; }
			}

			/// <summary>
			/// Reached only through IExtensible. The store is created lazily when createIfMissing
			/// is true.
			/// </summary>
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
