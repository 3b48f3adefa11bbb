/*
 * Defines a protobuf-net message of four optional uint counters: LoveNum, FollowNum, LeaveMsgNum
 * and StarPhoneNum. RetRelationStat carries it as its SnsMsg field. Each counter defaults to 0 and
 * is skipped on write when 0, so an instance with all counters at 0 encodes with no fields.
 * Unrecognised wire fields go to the extension store.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace usercmd {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SnsDynamicMsg")]
	public class SnsDynamicMsg : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// All four fields start at 0. A decoded message lacking a tag leaves that field at 0, the
		/// same as if 0 had been sent.
		/// </summary>
		private uint _LoveNum;
		private uint _FollowNum;
		private uint _LeaveMsgNum;
		private uint _StarPhoneNum;
		private global::ProtoBuf.IExtension extensionObject;
		
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"LoveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint LoveNum
		{
			get { return _LoveNum; }
			set { _LoveNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"FollowNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint FollowNum
		{
			get { return _FollowNum; }
			set { _FollowNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"LeaveMsgNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint LeaveMsgNum
		{
			get { return _LeaveMsgNum; }
			set { _LeaveMsgNum = value; }
		}
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"StarPhoneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint StarPhoneNum
		{
			get { return _StarPhoneNum; }
			set { _StarPhoneNum = value; }
		}

		/// <summary>
		/// Explicit IExtensible member. Extensible.GetExtensionObject creates the store only when
		/// createIfMissing is true.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
