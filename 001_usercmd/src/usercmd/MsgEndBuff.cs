/*
 * One message that carries a required Id and PlayerId plus three optional uint counters: BombNum,
 * PowerNum and SpeedNum. Each counter has default 0 and is dropped from the payload at that value,
 * so a message with all counters at zero holds just the two required fields.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;
namespace usercmd {			
	[Serializable, ProtoContract(Name=@"MsgEndBuff")]
	public partial class MsgEndBuff : IExtensible
	{
		private uint _Id;
		[ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
		public uint Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		
		
		private uint _PlayerId;
		[ProtoMember(2, IsRequired = true, Name=@"PlayerId", DataFormat = DataFormat.TwosComplement)]
		public uint PlayerId
		{
			get { return _PlayerId; }
			set { _PlayerId = value; }
		}
		
		
		/// <summary>
		/// BombNum, PowerNum and SpeedNum share one rule: a zero initializer plus DefaultValue 0. A
		/// zero count is not sent, a reader that sees no tag gets 0, and absent and zero cannot be
		/// told apart.
		/// </summary>
		private uint _BombNum = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name=@"BombNum", DataFormat = DataFormat.TwosComplement)]
		public uint BombNum
		{
			get { return _BombNum; }
			set { _BombNum = value; }
		}
		
		
		private uint _PowerNum = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(4, IsRequired = false, Name=@"PowerNum", DataFormat = DataFormat.TwosComplement)]
		public uint PowerNum
		{
			get { return _PowerNum; }
			set { _PowerNum = value; }
		}
		
		
		private uint _SpeedNum = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(5, IsRequired = false, Name=@"SpeedNum", DataFormat = DataFormat.TwosComplement)]
		public uint SpeedNum
		{
			get { return _SpeedNum; }
			set { _SpeedNum = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
