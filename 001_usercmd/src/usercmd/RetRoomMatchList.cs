/*
 * Defines a protobuf-net reply listing per-player room match results, each a nested RoomMatchData
 * with an id, account, sex, nickname, rank, kill and death counts, icon, and optional PassIcon and
 * SoulNum. The Datas list is filled in place on decode. Most members are required and always
 * written, while PassIcon and SoulNum are skipped when they equal their defaults. Each class keeps
 * an extension store for fields it does not recognise.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace usercmd {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RetRoomMatchList")]
	public class RetRoomMatchList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Readonly and getter-only, so protobuf-net appends each decoded RoomMatchData to this
		/// instance. Nothing is written when the list is empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RetRoomMatchList.RoomMatchData> _Datas = new global::System.Collections.Generic.List<RetRoomMatchList.RoomMatchData>();
		[global::ProtoBuf.ProtoMember(1, Name = @"Datas", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetRoomMatchList.RoomMatchData> Datas
		{
			get { return _Datas; }
		}
	
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RoomMatchData")]
		public class RoomMatchData : global::ProtoBuf.IExtensible
		{
			/// <summary>
			/// _Account and _NickName have no initializer and start as null, while _PassIcon starts
			/// as an empty string. Both null-starting strings are marked required.
			/// </summary>
			private ulong _Id;
			private string _Account;
			private uint _Sex;
			private string _NickName;
			private uint _Rank;
			private uint _KillNum;
			private uint _DeadNum;
			private uint _Icon;
			private uint _SoulNum;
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
			
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Sex
			{
				get { return _Sex; }
				set { _Sex = value; }
			}
			
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"NickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string NickName
			{
				get { return _NickName; }
				set { _NickName = value; }
			}
			
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Rank
			{
				get { return _Rank; }
				set { _Rank = value; }
			}
			
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"KillNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint KillNum
			{
				get { return _KillNum; }
				set { _KillNum = value; }
			}
			
			[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"DeadNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint DeadNum
			{
				get { return _DeadNum; }
				set { _DeadNum = value; }
			}
			
			/// <summary>
			/// The empty initializer matches DefaultValue(""), so an unset PassIcon is not written
			/// and reads back as empty.
			/// </summary>
			private string _PassIcon = string.Empty;
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string PassIcon
			{
				get { return _PassIcon; }
				set { _PassIcon = value; }
			}
			
			/// <summary>
			/// Icon is required yet tagged 9, after the optional PassIcon. protobuf-net orders and
			/// matches members by tag number, not by where they are declared.
			/// </summary>
			[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public uint Icon
			{
				get { return _Icon; }
				set { _Icon = value; }
			}

            /// <summary>
            /// Optional with a default of 0. A SoulNum of 0 is omitted and reads back as 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"SoulNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(uint))]
            public uint SoulNum
            {
                get { return _SoulNum; }
                set { _SoulNum = value; }
            }

			/// <summary>
			/// Reached only via IExtensible. The store is created on first use when createIfMissing
			/// is true.
			/// </summary>
			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
