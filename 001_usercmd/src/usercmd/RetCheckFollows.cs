/*
 * Describes a protobuf-net reply holding a list of follow flags. Each flag pairs a 64-bit Id with
 * a required IsFollow boolean and an optional FType. The outer list is filled in place during
 * decoding, and each nested FollowFlag keeps its own extension store for fields it does not
 * recognise.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace usercmd {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCheckFollows")]
	public class RetCheckFollows : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Readonly and getter-only, so decoded entries are appended here. Merging a second message
		/// into the same instance adds its entries after the existing ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RetCheckFollows.FollowFlag> _Follows = new global::System.Collections.Generic.List<RetCheckFollows.FollowFlag>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Follows", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetCheckFollows.FollowFlag> Follows
		{
			get { return _Follows; }
		}
	
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FollowFlag")]
		public class FollowFlag : global::ProtoBuf.IExtensible
		{
			private ulong _Id;
			private bool _IsFollow;
			private uint _FType;
			private global::ProtoBuf.IExtension extensionObject;

			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public ulong Id
			{
				get { return _Id; }
				set { _Id = value; }
			}
			
			/// <summary>
			/// Required, so it is written even when false. DataFormat.Default encodes a bool as a
			/// varint of 0 or 1.
			/// </summary>
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"IsFollow", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public bool IsFollow
			{
				get { return _IsFollow; }
				set { _IsFollow = value; }
			}
			
			/// <summary>
			/// Optional with a default of 0. A zero FType is omitted on write and reads back as 0.
			/// </summary>
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"FType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(uint))]
			public uint FType
			{
				get { return _FType; }
				set { _FType = value; }
			}				

			global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
				{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}	
}
