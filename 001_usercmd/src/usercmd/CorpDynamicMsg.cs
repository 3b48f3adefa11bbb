// The corps part of RetRelationStat (CorpMsg); the client reads none of its fields.
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace usercmd {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CorpDynamicMsg")]
	public class CorpDynamicMsg : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;

		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
