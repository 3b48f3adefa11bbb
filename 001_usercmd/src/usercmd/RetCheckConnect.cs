/*
 * Describes a connection check reply: a required NeedConn flag plus optional Model and ETime
 * values, which read as 0 when the sender leaves them out.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetCheckConnect")]
	public partial class RetCheckConnect : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Always written, so false reaches the client as an explicit value rather than an absent
		/// field.
		/// </summary>
		private bool _NeedConn;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"NeedConn", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool NeedConn
		{
			get { return _NeedConn; }
			set { _NeedConn = value; }
		}
		private uint _Model = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Model
		{
			get { return _Model; }
			set { _Model = value; }
		}
		/// <summary>
		/// Optional uint with no range check here. A value of 0 means it was either sent as 0 or
		/// not sent at all.
		/// </summary>
		private uint _ETime = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ETime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint ETime
		{
			get { return _ETime; }
			set { _ETime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
