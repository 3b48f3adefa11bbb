/*
 * Holds three optional counters: level, scores and a total number. Each defaults to 0 and is
 * omitted on write when 0, so an empty message reads back as all zeros.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetLevelTotalNum")]
	public partial class RetLevelTotalNum : global::ProtoBuf.IExtensible
	{
		private uint _Level = default(uint);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		private uint _Scores = default(uint);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Scores
		{
			get { return _Scores; }
			set { _Scores = value; }
		}
		/// <summary>
		/// Num is the only signed field. TwosComplement encodes it as a plain varint, so a negative
		/// Num takes ten bytes on the wire, while values from 0 to 127 take one.
		/// </summary>
		private int _Num = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int Num
		{
			get { return _Num; }
			set { _Num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
