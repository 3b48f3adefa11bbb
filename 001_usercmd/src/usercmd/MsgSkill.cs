/*
 * One skill entry, also used as the list element of MsgChangeSkillRet. PlayerId (tag 1) and
 * SkillId (tag 2) are required and always written. CD, RemainSkillCount and SourceType are
 * optional uints that default to 0 and are left off the wire at that value.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;
namespace usercmd {			
	[Serializable, ProtoContract(Name=@"MsgSkill")]
	public partial class MsgSkill : IExtensible
	{
		private uint _PlayerId;
		[ProtoMember(1, IsRequired = true, Name=@"PlayerId", DataFormat = DataFormat.TwosComplement)]
		public uint PlayerId
		{
			get { return _PlayerId; }
			set { _PlayerId = value; }
		}
		
		
		private uint _SkillId;
		[ProtoMember(2, IsRequired = true, Name=@"SkillId", DataFormat = DataFormat.TwosComplement)]
		public uint SkillId
		{
			get { return _SkillId; }
			set { _SkillId = value; }
		}
		
		
		/// <summary>
		/// A CD of 0 is not serialized, and a reader ends up with 0 whenever tag 3 is missing.
		/// </summary>
		private uint _CD = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name=@"CD", DataFormat = DataFormat.TwosComplement)]
		public uint CD
		{
			get { return _CD; }
			set { _CD = value; }
		}
		
		
		/// <summary>
		/// Same optional-zero handling under tag 4: a zero remaining count is indistinguishable
		/// from an absent one.
		/// </summary>
		private uint _RemainSkillCount = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(4, IsRequired = false, Name=@"RemainSkillCount", DataFormat = DataFormat.TwosComplement)]
		public uint RemainSkillCount
		{
			get { return _RemainSkillCount; }
			set { _RemainSkillCount = value; }
		}
		
		
		/// <summary>
		/// Tag 5 follows the same rule, so a SourceType of 0 never appears on the wire.
		/// </summary>
		private uint _SourceType = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(5, IsRequired = false, Name=@"SourceType", DataFormat = DataFormat.TwosComplement)]
		public uint SourceType
		{
			get { return _SourceType; }
			set { _SourceType = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
