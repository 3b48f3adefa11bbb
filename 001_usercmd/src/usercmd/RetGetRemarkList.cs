/*
 * Defines a message that carries a repeated list of RemarkNode entries, each pairing a player id
 * with a remark string, both always written. protobuf-net adds one node to the read-only Remarks
 * list for each field-1 entry it reads. Unknown fields at either level are kept in the extension
 * objects.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetGetRemarkList")]
	public partial class RetGetRemarkList : global::ProtoBuf.IExtensible
	{
		private readonly global::System.Collections.Generic.List<RetGetRemarkList.RemarkNode> _Remarks = new global::System.Collections.Generic.List<RetGetRemarkList.RemarkNode>();
		[global::ProtoBuf.ProtoMember(1, Name=@"Remarks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<RetGetRemarkList.RemarkNode> Remarks
		{
			get { return _Remarks; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
			[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RemarkNode")]
			public partial class RemarkNode : global::ProtoBuf.IExtensible
			{
				private ulong _Id;
				[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
				public ulong Id
				{
					get { return _Id; }
					set { _Id = value; }
				}
				/// <summary>
				/// Has no initializer, so Remark is null on a newly built node until it is set or
				/// read from field 2.
				/// </summary>
				private string _Remark;
				[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Remark", DataFormat = global::ProtoBuf.DataFormat.Default)]
				public string Remark
				{
					get { return _Remark; }
					set { _Remark = value; }
				}
				private global::ProtoBuf.IExtension extensionObject;
				global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
					{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
			}
			
	}
	
}
