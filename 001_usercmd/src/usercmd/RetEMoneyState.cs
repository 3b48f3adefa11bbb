/*
 * Describes an in-game money state reply: a required State plus optional ETime and EMoney values,
 * each a uint that reads as 0 when absent.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetEMoneyState")]
	public partial class RetEMoneyState : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Required, so State is written even when 0, unlike the two optional fields after it.
		/// </summary>
		private uint _State;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint State
		{
			get { return _State; }
			set { _State = value; }
		}
		private uint _ETime = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ETime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint ETime
		{
			get { return _ETime; }
			set { _ETime = value; }
		}
		/// <summary>
		/// Unsigned, so EMoney cannot be negative. A 0 amount is left off the wire, and an absent
		/// field reads as 0.
		/// </summary>
		private uint _EMoney = default(uint);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"EMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint EMoney
		{
			get { return _EMoney; }
			set { _EMoney = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
