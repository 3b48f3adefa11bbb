/*
 * Defines a team lobby member list: field 1 repeats TeamMem entries, where id, account, icon, sex
 * and state are always written and pass icon, level and scores are optional. Deserialization fills
 * the read-only TeamMems list in wire order, one TeamMem per entry. Each level keeps fields it
 * does not declare in its own extension object.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetPreTeamMemList")]
	public partial class RetPreTeamMemList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Never null. An empty lobby arrives as no field-1 entries and leaves this list empty, and
		/// the list order follows the order of entries on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RetPreTeamMemList.TeamMem> _TeamMems = new global::System.Collections.Generic.List<RetPreTeamMemList.TeamMem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"TeamMems", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetPreTeamMemList.TeamMem> TeamMems
		{
			get { return _TeamMems; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TeamMem")]
			public partial class TeamMem : global::ProtoBuf.IExtensible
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
				/// <summary>
				/// Unlike the optional Icon in RelationNode, Icon here is required: it is written
				/// even when 0 and has no DefaultValue.
				/// </summary>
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
				/// State is required and written even when 0. Its values come from the sender and
				/// are not interpreted anywhere in this class.
				/// </summary>
				private uint _State;
				[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public uint State
				{
					get { return _State; }
					set { _State = value; }
				}
				private string _PassIcon = "";
				[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
				[global::System.ComponentModel.DefaultValue("")]
				public string PassIcon
				{
					get { return _PassIcon; }
					set { _PassIcon = value; }
				}
				/// <summary>
				/// Level and Scores are optional: a value of 0 is omitted on write, and an absent
				/// field reads as 0. A member sent with no level and one at level 0 therefore look
				/// the same.
				/// </summary>
				private uint _Level = default(uint);
				[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				[global::System.ComponentModel.DefaultValue(default(uint))]
				public uint Level
				{
					get { return _Level; }
					set { _Level = value; }
				}
				private uint _Scores = default(uint);
				[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				[global::System.ComponentModel.DefaultValue(default(uint))]
				public uint Scores
				{
					get { return _Scores; }
					set { _Scores = value; }
				}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			
	}
	
}
