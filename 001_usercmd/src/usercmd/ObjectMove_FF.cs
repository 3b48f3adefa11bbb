/*
 * Contracts for object motion messages: beginning a move, ending one, a flight in a given Way, and
 * adding or deleting a dart entry. Every class carries a required id (ObjId or Id) and a
 * Realposx/Realposz pair, and the move and fly messages also carry a required ObjType. Position,
 * speed and direction members are optional with default 0, so an exact 0 is omitted and read back
 * as 0. MsgObjBeginMove encodes X and Z as ZigZag, but every other signed member uses
 * TwosComplement, which changes the byte size of negative values. Tag numbers are per class, so
 * the same property name can sit under different tags in different messages.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace usercmd {			
	[Serializable, ProtoContract(Name=@"MsgObjBeginMove")]
	public partial class MsgObjBeginMove : IExtensible
	{
		/// <summary>
		/// ObjId and ObjType are required and written on every begin-move, even when 0.
		/// </summary>
		private uint _ObjId;
		[ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = DataFormat.TwosComplement)]
		public uint ObjId
		{
			get { return _ObjId; }
			set { _ObjId = value; }
		}
		
		
		private uint _ObjType;
		[ProtoMember(2, IsRequired = true, Name=@"ObjType", DataFormat = DataFormat.TwosComplement)]
		public uint ObjType
		{
			get { return _ObjType; }
			set { _ObjType = value; }
		}
		
		
		/// <summary>
		/// ZigZag maps small negatives to small varints. For example, -1 encodes as 1 and -2 as 3,
		/// one byte each, where TwosComplement would spend ten bytes on any negative. The peer must
		/// decode tag 3 as ZigZag, or sign and magnitude come out wrong.
		/// </summary>
		private int _X = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"X", DataFormat = DataFormat.ZigZag)]
		public int X
		{
			get { return _X; }
			set { _X = value; }
		}
		
		
		/// <summary>
		/// Z uses the same ZigZag encoding as X, under tag 4.
		/// </summary>
		private int _Z = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"Z", DataFormat = DataFormat.ZigZag)]
		public int Z
		{
			get { return _Z; }
			set { _Z = value; }
		}
		
		
		/// <summary>
		/// TwosComplement, unlike X and Z: a negative Speed costs ten bytes on the wire.
		/// </summary>
		private int _Speed = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"Speed", DataFormat = DataFormat.TwosComplement)]
		public int Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		
		
		/// <summary>
		/// Realposx and Realposz use TwosComplement at tags 6 and 7. This class's two coordinate
		/// pairs therefore encode negatives differently, and a negative Realposx costs ten bytes
		/// where the same X costs one.
		/// </summary>
		private int _Realposx = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"Realposx", DataFormat = DataFormat.TwosComplement)]
		public int Realposx
		{
			get { return _Realposx; }
			set { _Realposx = value; }
		}
		
		
		private int _Realposz = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(7, IsRequired = false, Name=@"Realposz", DataFormat = DataFormat.TwosComplement)]
		public int Realposz
		{
			get { return _Realposz; }
			set { _Realposz = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"MsgObjEndMove")]
	public partial class MsgObjEndMove : IExtensible
	{
		/// <summary>
		/// Both identifiers are required, as in MsgObjBeginMove, and the position pair here sits at
		/// tags 3 and 4 rather than 6 and 7.
		/// </summary>
		private uint _ObjId;
		[ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = DataFormat.TwosComplement)]
		public uint ObjId
		{
			get { return _ObjId; }
			set { _ObjId = value; }
		}
		
		
		private uint _ObjType;
		[ProtoMember(2, IsRequired = true, Name=@"ObjType", DataFormat = DataFormat.TwosComplement)]
		public uint ObjType
		{
			get { return _ObjType; }
			set { _ObjType = value; }
		}
		
		
		/// <summary>
		/// Optional with default 0: an end position exactly on 0 is omitted and read back as 0.
		/// </summary>
		private int _Realposx = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name=@"Realposx", DataFormat = DataFormat.TwosComplement)]
		public int Realposx
		{
			get { return _Realposx; }
			set { _Realposx = value; }
		}
		
		
		private int _Realposz = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"Realposz", DataFormat = DataFormat.TwosComplement)]
		public int Realposz
		{
			get { return _Realposz; }
			set { _Realposz = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name=@"MsgObjFly")]
	public partial class MsgObjFly : IExtensible
	{
		private uint _ObjId;
		[ProtoMember(1, IsRequired = true, Name=@"ObjId", DataFormat = DataFormat.TwosComplement)]
		public uint ObjId
		{
			get { return _ObjId; }
			set { _ObjId = value; }
		}
		
		
		private uint _ObjType;
		[ProtoMember(2, IsRequired = true, Name=@"ObjType", DataFormat = DataFormat.TwosComplement)]
		public uint ObjType
		{
			get { return _ObjType; }
			set { _ObjType = value; }
		}
		
		
		/// <summary>
		/// Optional uint with default 0, so a Way of 0 is not sent. A reader that gets no tag 3
		/// sees 0.
		/// </summary>
		private uint _Way = default(uint);
		[DefaultValue(default(uint))]
		[ProtoMember(3, IsRequired = false, Name=@"Way", DataFormat = DataFormat.TwosComplement)]
		public uint Way
		{
			get { return _Way; }
			set { _Way = value; }
		}
		
		
		/// <summary>
		/// Speed sits at tag 4 here, not tag 5 as in MsgObjBeginMove, and uses TwosComplement, so
		/// negatives cost ten bytes.
		/// </summary>
		private int _Speed = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(4, IsRequired = false, Name=@"Speed", DataFormat = DataFormat.TwosComplement)]
		public int Speed
		{
			get { return _Speed; }
			set { _Speed = value; }
		}
		
		
		/// <summary>
		/// Position pair at tags 5 and 6, TwosComplement; zeros are omitted like the other optional
		/// members.
		/// </summary>
		private int _Realposx = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(5, IsRequired = false, Name=@"Realposx", DataFormat = DataFormat.TwosComplement)]
		public int Realposx
		{
			get { return _Realposx; }
			set { _Realposx = value; }
		}
		
		
		private int _Realposz = default(int);
		[DefaultValue(default(int))]
		[ProtoMember(6, IsRequired = false, Name=@"Realposz", DataFormat = DataFormat.TwosComplement)]
		public int Realposz
		{
			get { return _Realposz; }
			set { _Realposz = value; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	// 增加一个飞镖
	[Serializable, ProtoContract(Name=@"MsgAddDarts")]
	public partial class MsgAddDarts : IExtensible
	{
		/// <summary>
		/// Id is the only required member. The position pair below sits at tags 5 and 6, and tags 2
		/// to 4 are not declared in this class, so the peer must use 5 and 6 for these coordinates.
		/// </summary>
		private uint _Id;
		[ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
		public uint Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

        /// <summary>
        /// Optional with default 0; a dart at coordinate 0 has this field omitted and read back as
        /// 0.
        /// </summary>
        private int _Realposx = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"Realposx", DataFormat = DataFormat.TwosComplement)]
        public int Realposx
        {
            get { return _Realposx; }
            set { _Realposx = value; }
        }


        private int _Realposz = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"Realposz", DataFormat = DataFormat.TwosComplement)]
        public int Realposz
        {
            get { return _Realposz; }
            set { _Realposz = value; }
        }

        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	// 删除一个飞镖
	[Serializable, ProtoContract(Name=@"MsgDelDarts")]
	public partial class MsgDelDarts : IExtensible
	{
		/// <summary>
		/// MsgDelDarts has the same tags, types and formats as MsgAddDarts, so equal values produce
		/// identical bytes. The payload alone does not tell the two apart.
		/// </summary>
		private uint _Id;
		[ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = DataFormat.TwosComplement)]
		public uint Id
		{
			get { return _Id; }
			set { _Id = value; }
		}

        /// <summary>
        /// Same tag 5 and default-0 rule as MsgAddDarts.Realposx.
        /// </summary>
        private int _Realposx = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"Realposx", DataFormat = DataFormat.TwosComplement)]
        public int Realposx
        {
            get { return _Realposx; }
            set { _Realposx = value; }
        }


        private int _Realposz = default(int);
        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"Realposz", DataFormat = DataFormat.TwosComplement)]
        public int Realposz
        {
            get { return _Realposz; }
            set { _Realposz = value; }
        }

        /// <summary>
        /// Keeps unknown tags from incoming data, including any under the undeclared tags 2 to 4,
        /// so they are re-emitted if the message is serialized again.
        /// </summary>
        private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
