/*
 * Defines the wire shape of a relation list: field 1 repeats RelationNode entries, each with an
 * id, account and name that are always written, plus an optional sex, icon, pass icon and relation
 * type. protobuf-net fills the read-only Users list while parsing, so callers read the nodes only
 * after the message is deserialized. Both the outer message and each node keep fields they do not
 * declare in their own extension object rather than dropping them.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetRelationList")]
	public partial class RetRelationList : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Readonly and created up front, so Users is never null. An empty list on the wire leaves
		/// it empty. Deserializing into an existing instance appends nodes to what it already holds
		/// rather than replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RetRelationList.RelationNode> _Users = new global::System.Collections.Generic.List<RetRelationList.RelationNode>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Users", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetRelationList.RelationNode> Users
		{
			get { return _Users; }
		}
	
		/// <summary>
		/// Holds fields read from the wire that match no member. It is created only when
		/// GetExtensionObject is called with createIfMissing true, and its contents are written
		/// back out on serialization.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RelationNode")]
			public partial class RelationNode : global::ProtoBuf.IExtensible
			{
				/// <summary>
				/// IsRequired makes protobuf-net write Id every time, even when it is 0. Tag 1, not
				/// the property name, is what both sides match on, so the number must not change.
				/// </summary>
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
				private string _Name;
				[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public string Name
				{
					get { return _Name; }
					set { _Name = value; }
				}
				/// <summary>
				/// Optional with a default of 0: a Sex of 0 is not written at all, and a node read
				/// without field 4 keeps 0. The receiver therefore cannot tell an explicit 0 from
				/// an absent value; Icon and RelType behave the same way.
				/// </summary>
				private uint _Sex = default(uint);
				[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				[global::System.ComponentModel.DefaultValue(default(uint))]
				public uint Sex
				{
					get { return _Sex; }
					set { _Sex = value; }
				}
				private uint _Icon = default(uint);
				[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				[global::System.ComponentModel.DefaultValue(default(uint))]
				public uint Icon
				{
					get { return _Icon; }
					set { _Icon = value; }
				}
				/// <summary>
				/// Starts as an empty string, not null, matching the DefaultValue. A node without
				/// field 6 therefore reads back as "", and an empty PassIcon is left off the wire.
				/// </summary>
				private string _PassIcon = "";
				[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
				[global::System.ComponentModel.DefaultValue("")]
				public string PassIcon
				{
					get { return _PassIcon; }
					set { _PassIcon = value; }
				}
				private uint _RelType = default(uint);
				[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"RelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				[global::System.ComponentModel.DefaultValue(default(uint))]
				public uint RelType
				{
					get { return _RelType; }
					set { _RelType = value; }
				}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			
	}
	
}
