/*
 * Request and reply contracts for a skill change. The request pairs a required uint Id with a list
 * of plain uint skill numbers. The reply pairs the same kind of Id with a list of full MsgSkill
 * submessages. Both lists are getter-only and filled in place by the deserializer.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace usercmd {			
	[Serializable, ProtoContract(Name=@"MsgChangeSkillReq")]
	public partial class MsgChangeSkillReq : IExtensible
	{
		private uint _Id;
		[ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
		public uint Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		
		
		/// <summary>
		/// Not marked IsPacked, so each entry goes out as its own tag-2 varint. Deserialization
		/// appends to this existing list, and an empty list writes nothing.
		/// </summary>
		private readonly List<uint> _Skills = new List<uint>();
		[ProtoMember(2, Name=@"Skills", DataFormat = DataFormat.TwosComplement)]
		public List<uint> Skills
		{
			get { return _Skills; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"MsgChangeSkillRet")]
	public partial class MsgChangeSkillRet : IExtensible
	{
		private uint _Id;
		[ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
		public uint Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		
		/// <summary>
		/// Each MsgSkill is written as a separate length-delimited tag-2 entry. The property name
		/// is lowercase here, unlike the other members, and callers must use it as spelled.
		/// </summary>
		private readonly List<MsgSkill> _skills = new List<MsgSkill>();
		[ProtoMember(2, Name=@"skills", DataFormat = DataFormat.Default)]
		public List<MsgSkill> skills
		{
			get { return _skills; }
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
