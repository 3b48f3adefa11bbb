// Room push after a kill: the killer's room id, his kills in a row without dying, and how many
// players the one blow killed at once.
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;
namespace usercmd {			
	[Serializable, ProtoContract(Name=@"RetKillTip")]
	public partial class RetKillTip : IExtensible
	{
		private uint _PlayerId;
		[ProtoMember(1, IsRequired = true, Name=@"PlayerId", DataFormat = DataFormat.TwosComplement)]
		public uint PlayerId
		{
			get { return _PlayerId; }
			set { _PlayerId = value; }
		}
		
		
		private uint _ContinueKillCount = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(2, IsRequired = false, Name=@"ContinueKillCount", DataFormat = DataFormat.TwosComplement)]
		public uint ContinueKillCount
		{
			get { return _ContinueKillCount; }
			set { _ContinueKillCount = value; }
		}
		
		
		private uint _MutliKillCount = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name=@"MutliKillCount", DataFormat = DataFormat.TwosComplement)]
		public uint MutliKillCount
		{
			get { return _MutliKillCount; }
			set { _MutliKillCount = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
