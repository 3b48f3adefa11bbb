/*
 * Defines a flower ranking message: field 1 repeats FlowerUser entries. Each entry holds a
 * required player id, account, icon, sex, IncFlowers count and AllFlowers count, plus an optional
 * pass icon. Entries are appended to the read-only Players list in the order they appear on the
 * wire. Nothing here sorts them, so the ranking order is whatever the sender used.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFlowersRankList")]
	public partial class RetFlowersRankList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Never null, and an empty ranking leaves it empty. Deserializing a second message into
		/// the same instance adds its players after the existing ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RetFlowersRankList.FlowerUser> _Players = new global::System.Collections.Generic.List<RetFlowersRankList.FlowerUser>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetFlowersRankList.FlowerUser> Players
		{
			get { return _Players; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FlowerUser")]
			public partial class FlowerUser : global::ProtoBuf.IExtensible
			{
				private ulong _Id;
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public ulong Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
				private string _Account;
				[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public string Account
				{
					get { return _Account; }
					set { _Account = value; }
				}
				private uint _Icon;
				[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Icon
				{
					get { return _Icon; }
					set { _Icon = value; }
				}
				private uint _Sex;
				[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint Sex
				{
					get { return _Sex; }
					set { _Sex = value; }
				}
				/// <summary>
				/// IncFlowers and AllFlowers are required uints, written even when 0 and encoded as
				/// varints, so a count under 128 costs one byte.
				/// </summary>
				private uint _IncFlowers;
				[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"IncFlowers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint IncFlowers
				{
					get { return _IncFlowers; }
					set { _IncFlowers = value; }
				}
				private uint _AllFlowers;
				[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"AllFlowers", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint AllFlowers
				{
					get { return _AllFlowers; }
					set { _AllFlowers = value; }
				}
				/// <summary>
				/// The only optional member of FlowerUser: an empty PassIcon is not written, and a
				/// missing one reads as "".
				/// </summary>
				private string _PassIcon = "";
				[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
				[global::System.ComponentModel.DefaultValue("")]
				public string PassIcon
				{
					get { return _PassIcon; }
					set { _PassIcon = value; }
				}
				/// <summary>
				/// Per-entry storage for fields outside tags 1 to 7, created on demand.
				/// </summary>
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			
	}
	
}
