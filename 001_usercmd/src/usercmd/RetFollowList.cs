/*
 * Declares a protobuf-net reply with a repeated Players field of RelationUser entries and two
 * optional double coordinates, MyLongi and MyLati. The list is filled in place during decoding.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace usercmd {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetFollowList")]
	public class RetFollowList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		
		/// <summary>
		/// Getter-only list that protobuf-net appends decoded entries into. Nothing is written when
		/// it is empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RelationUser> _Players = new global::System.Collections.Generic.List<RelationUser>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Players", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RelationUser> Players
		{
			get { return _Players; }
		}
		
		/// <summary>
		/// Both coordinates default to 0.0, and a value equal to that default is not written. A
		/// receiver therefore cannot tell a coordinate of exactly 0 from one that was never sent.
		/// </summary>
		private double _MyLongi;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"MyLongi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double MyLongi
		{
			get { return _MyLongi; }
			set { _MyLongi = value; }
		}
		
		private double _MyLati;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"MyLati", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double MyLati
		{
			get { return _MyLati; }
			set { _MyLati = value; }
		}

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
