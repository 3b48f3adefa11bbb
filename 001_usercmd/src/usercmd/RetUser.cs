/*
 * Describes a single player profile, used on its own and as the element type of UsersNearby.Users.
 * Fields 1 to 7 (id, account, icon, sex, name, state and the leader flag) are always written.
 * Fields 8 to 15 are optional and fall back to their initializer values when missing on the wire.
 * Fields the class does not declare are kept in the extension object and written back out.
 */
namespace usercmd
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RetUser")]
	public partial class RetUser : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Tags 1 through 15 each fit in a one-byte key on the wire. Renumbering any member changes
		/// which property the sender's bytes land in.
		/// </summary>
		private ulong _Id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public ulong Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		private string _Account;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Account", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Account
		{
			get { return _Account; }
			set { _Account = value; }
		}
		private uint _Icon;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Icon
		{
			get { return _Icon; }
			set { _Icon = value; }
		}
		private uint _Sex;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"Sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint Sex
		{
			get { return _Sex; }
			set { _Sex = value; }
		}
		/// <summary>
		/// Name sits at tag 5 here but at tag 3 in RelationNode, where tag 3 is a string and here
		/// it is the uint Icon. The two types cannot be read from each other's bytes.
		/// </summary>
		private string _Name;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		private uint _State;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"State", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint State
		{
			get { return _State; }
			set { _State = value; }
		}
		/// <summary>
		/// Required bool: it is written as 0 or 1 every time, so false is sent explicitly rather
		/// than left out.
		/// </summary>
		private bool _IsLeader;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"IsLeader", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool IsLeader
		{
			get { return _IsLeader; }
			set { _IsLeader = value; }
		}
		private string _PassIcon = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"PassIcon", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string PassIcon
		{
			get { return _PassIcon; }
			set { _PassIcon = value; }
		}
		/// <summary>
		/// Optional bool defaulting to false, so only a true value is written.
		/// </summary>
		private bool _IsNewbie = default(bool);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"IsNewbie", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool IsNewbie
		{
			get { return _IsNewbie; }
			set { _IsNewbie = value; }
		}
		/// <summary>
		/// Longitude and Latitude both default to 0.0 and are omitted on write when exactly 0. An
		/// unsent location and a real point at 0,0 therefore read back the same.
		/// </summary>
		private double _Longitude = default(double);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"Longitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double Longitude
		{
			get { return _Longitude; }
			set { _Longitude = value; }
		}
		private double _Latitude = default(double);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"Latitude", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(double))]
		public double Latitude
		{
			get { return _Latitude; }
			set { _Latitude = value; }
		}
		private uint _Level = default(uint);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"Level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Level
		{
			get { return _Level; }
			set { _Level = value; }
		}
		private uint _Scores = default(uint);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"Scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint Scores
		{
			get { return _Scores; }
			set { _Scores = value; }
		}
		private uint _RelType = default(uint);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"RelType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint RelType
		{
			get { return _RelType; }
			set { _RelType = value; }
		}
		/// <summary>
		/// Optional like fields 8 to 14, so an absent field 15 reads as 0.
		/// </summary>
		private uint _YaoPlay = default(uint);
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"YaoPlay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint YaoPlay
		{
			get { return _YaoPlay; }
			set { _YaoPlay = value; }
		}
		/// <summary>
		/// Per-instance storage for unknown fields; each RetUser inside a UsersNearby list has its
		/// own.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
