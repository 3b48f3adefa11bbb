/*
 * Describes a nearby-players reply: the requester's own longitude and latitude, always written,
 * followed by field 3 repeating full RetUser profiles. Each listed RetUser carries its own
 * optional Longitude and Latitude.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UsersNearby")]
	public partial class UsersNearby : global::ProtoBuf.IExtensible
	{
		private double _MyLongi;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"MyLongi", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public double MyLongi
		{
			get { return _MyLongi; }
			set { _MyLongi = value; }
		}
		private double _MyLati;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MyLati", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public double MyLati
		{
			get { return _MyLati; }
			set { _MyLati = value; }
		}
		/// <summary>
		/// Read-only and never null. Deserialization appends one RetUser per field-3 entry, so an
		/// empty result is an empty list.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RetUser> _Users = new global::System.Collections.Generic.List<RetUser>();
		[global::ProtoBuf.ProtoMember(3, Name=@"Users", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetUser> Users
		{
			get { return _Users; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
