/*
 * Declares the protobuf-net message contracts of the usercmd namespace, each a plain class whose
 * attributed properties map to numbered protobuf fields; the classes hold data only, and
 * protobuf-net reads the attributes to encode and decode them. Required fields are written on
 * every send, while optional fields that carry a DefaultValue are left out when they hold that
 * value and read back from the field initializer when absent. MsgSceneResult nests repeated lists
 * of other message types, FrameMsg pairs a command number with an opaque byte payload, and
 * FrameMsgSync batches several FrameMsg. Each class implements IExtensible so that tags it does
 * not declare are kept and written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace usercmd {
  /// <summary>
  /// Tags 1 to 6 are the wire identity of these fields: renaming a property or changing the Name
  /// string leaves the encoding the same, but renumbering a tag breaks any peer using the old
  /// numbers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgBomb")]
  public class MsgBomb : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds the object through this parameterless constructor and then assigns only
    /// the tags it finds, so the field initializers are the values of any tags that are absent.
    /// </summary>
    public MsgBomb() {}
    
    /// <summary>
    /// No initializer is needed here because tag 1 is required: the serializer writes it on every
    /// send, even when id is 0.
    /// </summary>
    private uint _id;
    /// <summary>
    /// TwosComplement writes a plain varint, so an id of 5 takes one byte and an id of 300 takes
    /// two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Optional with DefaultValue 0: a templateid of 0 is not written, and a message without tag 2
    /// reads back as 0 through this initializer.
    /// </summary>
    private uint _templateid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"templateid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint templateid
    {
      get { return _templateid; }
      set { _templateid = value; }
    }

    /// <summary>
    /// There is no initializer, but default(int) is already 0 and matches the DefaultValue
    /// attribute, so an omitted tag 3 still reads as 0.
    /// </summary>
    private int _Realposx;
    /// <summary>
    /// A signed int in TwosComplement is sign-extended before varint encoding, so a coordinate of
    /// -1 costs ten bytes, while the ZigZag X and Z fields further down encode it in one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Realposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Realposx
    {
      get { return _Realposx; }
      set { _Realposx = value; }
    }

    private int _Realposz;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Realposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Realposz
    {
      get { return _Realposz; }
      set { _Realposz = value; }
    }

    private uint _ownerid = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ownerid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ownerid
    {
      get { return _ownerid; }
      set { _ownerid = value; }
    }

    /// <summary>
    /// Unsigned, so a radius can't be negative; a radius of 0 is dropped from the output like the
    /// other defaulted fields.
    /// </summary>
    private uint _radius = default(uint);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"radius", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint radius
    {
      get { return _radius; }
      set { _radius = value; }
    }
    /// <summary>
    /// Store for fields whose tags this class does not declare, so a message that is read and then
    /// re-serialized keeps them.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this explicit interface member: with createIfMissing false it returns the
    /// current store, which may be null, and with true it allocates one on first use.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// Unlike in MsgBomb, templateid is required here and is always sent; position travels as cellx
  /// and cellz in tags 3 and 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSceneObj")]
  public class MsgSceneObj : global::ProtoBuf.IExtensible
  {
    public MsgSceneObj() {}
    
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    private uint _templateid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"templateid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint templateid
    {
      get { return _templateid; }
      set { _templateid = value; }
    }

    /// <summary>
    /// Omitted when 0, so an object at cell (0, 0) encodes only its id and templateid.
    /// </summary>
    private int _cellx = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cellx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cellx
    {
      get { return _cellx; }
      set { _cellx = value; }
    }

    private int _cellz = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cellz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cellz
    {
      get { return _cellz; }
      set { _cellz = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// Declares only tags 3 and 4, with the same numbers and formats as the cell fields of
  /// MsgSceneObj. Bytes of a MsgSceneObj read as this type therefore yield its cell, and tags 1 and
  /// 2 land in the extension object; with both cells at 0 the message encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgWillAddSceneObj")]
  public class MsgWillAddSceneObj : global::ProtoBuf.IExtensible
  {
    public MsgWillAddSceneObj() {}
    
    private int _cellx = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cellx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cellx
    {
      get { return _cellx; }
      set { _cellx = value; }
    }

    private int _cellz = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cellz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cellz
    {
      get { return _cellz; }
      set { _cellz = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// Tags 1 to 4 match MsgSceneObj in number, type and format; tag 5 adds ownid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSceneItem")]
  public class MsgSceneItem : global::ProtoBuf.IExtensible
  {
    public MsgSceneItem() {}
    
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }

    private uint _templateid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"templateid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint templateid
    {
      get { return _templateid; }
      set { _templateid = value; }
    }

    private int _cellx = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"cellx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cellx
    {
      get { return _cellx; }
      set { _cellx = value; }
    }

    private int _cellz = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cellz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cellz
    {
      get { return _cellz; }
      set { _cellz = value; }
    }

    /// <summary>
    /// Dropped from the output when 0, so the value 0 and an absent tag read back the same.
    /// </summary>
    private uint _ownid = default(uint);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"ownid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint ownid
    {
      get { return _ownid; }
      set { _ownid = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// All three fields are required, so each one is written on every send, whatever its value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgLogin")]
  public class MsgLogin : global::ProtoBuf.IExtensible
  {
    public MsgLogin() {}
    
    /// <summary>
    /// DataFormat.Default for a string means a length-prefixed UTF-8 field.
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _key;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string key
    {
      get { return _key; }
      set { _key = value; }
    }

    private uint _carrer;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint carrer
    {
      get { return _carrer; }
      set { _carrer = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// ok and MapId are always sent, while Address and conv are sent only when they differ from their
  /// defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgLoginResult")]
  public class MsgLoginResult : global::ProtoBuf.IExtensible
  {
    public MsgLoginResult() {}
    
    private bool _ok;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ok
    {
      get { return _ok; }
      set { _ok = value; }
    }

    private uint _MapId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"MapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint MapId
    {
      get { return _MapId; }
      set { _MapId = value; }
    }

    /// <summary>
    /// Starts as string.Empty to match DefaultValue(""), so an empty Address is not written and an
    /// absent tag 3 reads back as an empty string rather than null.
    /// </summary>
    private string _Address = string.Empty;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Address", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string Address
    {
      get { return _Address; }
      set { _Address = value; }
    }

    /// <summary>
    /// An unsigned varint that is omitted when 0; a conv of 0 and a missing conv can't be told
    /// apart on read.
    /// </summary>
    private uint _conv = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"conv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint conv
    {
      get { return _conv; }
      set { _conv = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// Both fields are required, so even a false ok and a carrer of 0 are encoded.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgLoadScene")]
  public class MsgLoadScene : global::ProtoBuf.IExtensible
  {
    public MsgLoadScene() {}
    
    private bool _ok;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ok", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ok
    {
      get { return _ok; }
      set { _ok = value; }
    }

    private uint _carrer;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"carrer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint carrer
    {
      get { return _carrer; }
      set { _carrer = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// One required Self followed by six repeated fields in tags 2 to 7, each element of which is
  /// written as its own length-prefixed sub-message under that list's tag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgSceneResult")]
  public class MsgSceneResult : global::ProtoBuf.IExtensible
  {
    public MsgSceneResult() {}
    
    /// <summary>
    /// Required sub-message in tag 1, encoded as the length-prefixed bytes of a MsgPlayer.
    /// </summary>
    private MsgPlayer _Self;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Self", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MsgPlayer Self
    {
      get { return _Self; }
      set { _Self = value; }
    }

    /// <summary>
    /// Readonly and created here, so the list is never null; protobuf-net adds decoded elements to
    /// it through the getter, and an empty list writes nothing and reads back empty.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MsgPlayer> _Others = new global::System.Collections.Generic.List<MsgPlayer>();
    [global::ProtoBuf.ProtoMember(2, Name=@"Others", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MsgPlayer> Others
    {
      get { return _Others; }
    }
  
    /// <summary>
    /// With no setter, callers fill this list with Add or AddRange, and elements keep their list
    /// order on the wire and after decoding.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MsgBomb> _Bombs = new global::System.Collections.Generic.List<MsgBomb>();
    [global::ProtoBuf.ProtoMember(3, Name=@"Bombs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MsgBomb> Bombs
    {
      get { return _Bombs; }
    }
  
    /// <summary>
    /// Same pattern as Bombs: each MsgSceneObj becomes one tag-4 entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MsgSceneObj> _Objs = new global::System.Collections.Generic.List<MsgSceneObj>();
    [global::ProtoBuf.ProtoMember(4, Name=@"Objs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MsgSceneObj> Objs
    {
      get { return _Objs; }
    }
  
    private readonly global::System.Collections.Generic.List<MsgSceneItem> _Sitems = new global::System.Collections.Generic.List<MsgSceneItem>();
    [global::ProtoBuf.ProtoMember(5, Name=@"Sitems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MsgSceneItem> Sitems
    {
      get { return _Sitems; }
    }
  
    /// <summary>
    /// Tags 6 and 7 carry MsgObjBeginMove and MsgObjFly entries in the same repeated layout as the
    /// lists above.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MsgObjBeginMove> _Moves = new global::System.Collections.Generic.List<MsgObjBeginMove>();
    [global::ProtoBuf.ProtoMember(6, Name=@"Moves", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MsgObjBeginMove> Moves
    {
      get { return _Moves; }
    }
  
    private readonly global::System.Collections.Generic.List<MsgObjFly> _Flys = new global::System.Collections.Generic.List<MsgObjFly>();
    [global::ProtoBuf.ProtoMember(7, Name=@"Flys", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<MsgObjFly> Flys
    {
      get { return _Flys; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgPlayerMove")]
  public class MsgPlayerMove : global::ProtoBuf.IExtensible
  {
    public MsgPlayerMove() {}
    
    /// <summary>
    /// Id is required, but the next position is optional, so a move to (0, 0) sends only the id.
    /// </summary>
    private uint _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    /// <summary>
    /// TwosComplement, so negative values cost ten bytes each.
    /// </summary>
    private int _nextposx = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nextposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextposx
    {
      get { return _nextposx; }
      set { _nextposx = value; }
    }

    private int _nextposz = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextposz
    {
      get { return _nextposz; }
      set { _nextposz = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgPlayerStop")]
  public class MsgPlayerStop : global::ProtoBuf.IExtensible
  {
    public MsgPlayerStop() {}
    
    /// <summary>
    /// The layout of tags 1 to 3 is the same as in MsgPlayerMove, so a MsgPlayerMove payload read
    /// as MsgPlayerStop yields the same Id and next position, with X and Z at 0.
    /// </summary>
    private uint _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    private int _nextposx = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nextposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextposx
    {
      get { return _nextposx; }
      set { _nextposx = value; }
    }

    private int _nextposz = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextposz
    {
      get { return _nextposz; }
      set { _nextposz = value; }
    }

    /// <summary>
    /// ZigZag maps a signed value to an unsigned one before varint encoding (0 to 0, -1 to 1, 1 to
    /// 2, -2 to 3), so small negative X values take one byte.
    /// </summary>
    private int _X = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int X
    {
      get { return _X; }
      set { _X = value; }
    }

    private int _Z = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Z
    {
      get { return _Z; }
      set { _Z = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// Tag for tag, with the same types and formats, this matches MsgPlayerStop, with posx and posz
  /// in place of nextposx and nextposz, so the two share one wire shape.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgForceSetPlayerPosition")]
  public class MsgForceSetPlayerPosition : global::ProtoBuf.IExtensible
  {
    public MsgForceSetPlayerPosition() {}
    
    private uint _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    private int _posx = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int posx
    {
      get { return _posx; }
      set { _posx = value; }
    }

    private int _posz = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int posz
    {
      get { return _posz; }
      set { _posz = value; }
    }

    /// <summary>
    /// ZigZag like MsgPlayerStop.X; an X of 0 is left out by the DefaultValue rule.
    /// </summary>
    private int _X = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int X
    {
      get { return _X; }
      set { _X = value; }
    }

    private int _Z = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Z
    {
      get { return _Z; }
      set { _Z = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// The speed travels as a signed TwosComplement varint and is omitted when 0, so a speed of 0
  /// sends only the Id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgForceSetPlayerSpeed")]
  public class MsgForceSetPlayerSpeed : global::ProtoBuf.IExtensible
  {
    public MsgForceSetPlayerSpeed() {}
    
    private uint _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    private int _speed = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int speed
    {
      get { return _speed; }
      set { _speed = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {
  
  /// <summary>
  /// cmd is the only field that tells what the Data bytes hold, because this contract records no
  /// type for them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FrameMsg")]
	public class FrameMsg : global::ProtoBuf.IExtensible {
	  public FrameMsg() {}
    
    private uint _cmd;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint cmd {
      get { return _cmd; }
      set { _cmd = value; }
    }

    /// <summary>
    /// Null by default to match DefaultValue((string)null): a null Data is not written, and a
    /// message without tag 2 reads back with Data null rather than an empty array.
    /// </summary>
    private byte[] _Data = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue((string)null)]
    public byte[] Data {
      get { return _Data; }
      set { _Data = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }
  
}
  namespace usercmd {
  
  /// <summary>
  /// Carries several FrameMsg as repeated tag 1; protobuf-net writes them in list order and appends
  /// them in that order on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FrameMsgSync")]
	public class FrameMsgSync : global::ProtoBuf.IExtensible {
	  public FrameMsgSync() {}
    
    /// <summary>
    /// Readonly and initialized here, so List is never null even when the received message has no
    /// entries.
    /// </summary>
    private readonly global::System.Collections.Generic.List<FrameMsg> _List = new global::System.Collections.Generic.List<FrameMsg>();
		[global::ProtoBuf.ProtoMember(1, Name=@"List", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<FrameMsg> List {
      get { return _List; }
    }
		private ProtoBuf.IExtension extensionObject;
		ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		  { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

	}
	
}
  namespace usercmd {

  /// <summary>
  /// Holds one MsgPlayer as a required, length-prefixed sub-message in tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgAddPlayer")]
  public class MsgAddPlayer : global::ProtoBuf.IExtensible
  {
    public MsgAddPlayer() {}
    
    private MsgPlayer _player;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public MsgPlayer player
    {
      get { return _player; }
      set { _player = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// Carries only the required id, so a removal costs one tag byte plus the varint of the id.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgRemovePlayer")]
  public class MsgRemovePlayer : global::ProtoBuf.IExtensible
  {
    public MsgRemovePlayer() {}
    
    private uint _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id
    {
      get { return _id; }
      set { _id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// X and Z are required ZigZag values, the Realpos fields are optional TwosComplement values, and
  /// Time is an optional float.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgMove")]
  public class MsgMove : global::ProtoBuf.IExtensible
  {
    public MsgMove() {}
    
    private int _X;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"X", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int X
    {
      get { return _X; }
      set { _X = value; }
    }

    private int _Z;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"Z", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
    public int Z
    {
      get { return _Z; }
      set { _Z = value; }
    }

    /// <summary>
    /// Omitted when 0 and read back as 0 when absent.
    /// </summary>
    private int _Realposx = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Realposx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Realposx
    {
      get { return _Realposx; }
      set { _Realposx = value; }
    }

    private int _Realposz = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"Realposz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int Realposz
    {
      get { return _Realposz; }
      set { _Realposz = value; }
    }

    /// <summary>
    /// FixedSize writes a float as four little-endian bytes whatever its value, and a Time of
    /// exactly 0 is not written at all.
    /// </summary>
    private float _Time = default(float);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"Time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float Time
    {
      get { return _Time; }
      set { _Time = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
  namespace usercmd {

  /// <summary>
  /// Id is required, and killid and the two RelifePos fields are optional and dropped when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgDeath")]
  public class MsgDeath : global::ProtoBuf.IExtensible
  {
    public MsgDeath() {}
    
    private uint _Id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"Id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    private uint _killid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"killid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint killid
    {
      get { return _killid; }
      set { _killid = value; }
    }

    /// <summary>
    /// Declared uint, so only values of 0 and up fit, unlike the int position fields of the other
    /// messages in this file.
    /// </summary>
    private uint _RelifePosx = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"RelifePosx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint RelifePosx
    {
      get { return _RelifePosx; }
      set { _RelifePosx = value; }
    }

    private uint _RelifePosz = default(uint);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"RelifePosz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint RelifePosz
    {
      get { return _RelifePosz; }
      set { _RelifePosz = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

  }

}
