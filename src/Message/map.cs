// Protocol messages: match-making and map loading. Ids: 1021NN server to client, 1022NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"Vec3")]
  public partial class Vec3 : IExtensible {
    /// <summary>
    /// protobuf-net builds the object through this parameterless constructor before reading tags,
    /// so any field whose tag is absent from the input keeps its initializer value.
    /// </summary>
    public Vec3() {}
    /// <summary>
    /// All three coordinates are IsRequired, so they are written even when zero. Each one costs a
    /// one-byte key ((1 &lt;&lt; 3) | 5 = 13 for x) plus four bytes, so a Vec3 of (0, 0, 0) still
    /// encodes to 15 bytes.
    /// </summary>
    private float _x;
    [ProtoMember(1, IsRequired = true, Name = @"x", DataFormat = DataFormat.FixedSize)]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y;
    [ProtoMember(2, IsRequired = true, Name = @"y", DataFormat = DataFormat.FixedSize)]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    private float _z;
    /// <summary>
    /// FixedSize matches the protobuf float encoding of a fixed 32-bit value, so 0.5f and 1e30f
    /// both take exactly four bytes after the key.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"z", DataFormat = DataFormat.FixedSize)]
    public float z {
      get { return _z; }
      set { _z = value; }
    }
    /// <summary>
    /// Stores fields read from the wire whose tags have no member in this class, so bytes from a
    /// peer with extra tags can be decoded and re-encoded without losing them. It stays null until
    /// the library calls with createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"MatchRole")]
  public partial class MatchRole : IExtensible {
    /// <summary>
    /// Only roleId is required. The other thirteen members are optional and are skipped on encode
    /// when they equal their DefaultValue, so a role with just roleId and name set puts only tags 1
    /// and 2 on the wire.
    /// </summary>
    public MatchRole() {}
    /// <summary>
    /// TwosComplement is a plain varint with no ZigZag step. A non-negative id takes 1 to 9 bytes
    /// depending on size, but any negative long always takes the full 10 bytes.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// The initializer must stay equal to DefaultValue(""). An empty name is omitted on encode, and
    /// the receiver then keeps its own initializer, so the two have to agree for "" to round-trip
    /// as "".
    /// </summary>
    private string _name = string.Empty;
    /// <summary>
    /// Tag numbers are what go on the wire; the Name string and the C# property name are not
    /// encoded, so renaming a property leaves the bytes unchanged but renumbering a tag breaks
    /// decoding on the other side.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Worked sizes: level 0 is omitted entirely. Level 5 costs one key byte plus one varint byte.
    /// Level 300 needs two varint bytes (0xAC 0x02), so three bytes in all.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// heroId here is tag 5. MapRole uses tag 4 for its heroId, so the same property name does not
    /// mean the same wire position across the two types.
    /// </summary>
    private int _heroId = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skinId = default(int);
    [ProtoMember(6, IsRequired = false, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int skinId {
      get { return _skinId; }
      set { _skinId = value; }
    }
    private int _bombId = default(int);
    [ProtoMember(7, IsRequired = false, Name = @"bombId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bombId {
      get { return _bombId; }
      set { _bombId = value; }
    }
    private int _wingId = default(int);
    [ProtoMember(8, IsRequired = false, Name = @"wingId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int wingId {
      get { return _wingId; }
      set { _wingId = value; }
    }
    private int _decorateId = default(int);
    [ProtoMember(9, IsRequired = false, Name = @"decorateId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int decorateId {
      get { return _decorateId; }
      set { _decorateId = value; }
    }
    private int _carryItemId = default(int);
    [ProtoMember(10, IsRequired = false, Name = @"carryItemId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int carryItemId {
      get { return _carryItemId; }
      set { _carryItemId = value; }
    }
    private int _headId = default(int);
    [ProtoMember(11, IsRequired = false, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    /// <summary>
    /// A Default-format string is written as a length prefix followed by UTF-8 bytes. The prefix
    /// counts bytes, not chars, so non-ASCII text takes more room than its Length suggests.
    /// </summary>
    private string _headUrl = string.Empty;
    [ProtoMember(12, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    private int _headType = default(int);
    [ProtoMember(13, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headType {
      get { return _headType; }
      set { _headType = value; }
    }
    /// <summary>
    /// false is both the initializer and the DefaultValue, so it is never written. Only true puts
    /// this field on the wire (two bytes), and a receiver cannot tell "not ready" from "field
    /// absent".
    /// </summary>
    private bool _isReady = default(bool);
    [ProtoMember(14, IsRequired = false, Name = @"isReady", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isReady {
      get { return _isReady; }
      set { _isReady = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"MapRole")]
  public partial class MapRole : IExtensible {
    /// <summary>
    /// Tags 1 to 3 match MatchRole (roleId, name, level), but the numbering diverges from tag 4 on.
    /// The two types are therefore not interchangeable on the wire, even though many member names
    /// are shared.
    /// </summary>
    public MapRole() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _name = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private int _level = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _heroId = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skinId = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int skinId {
      get { return _skinId; }
      set { _skinId = value; }
    }
    private int _wingId = default(int);
    [ProtoMember(6, IsRequired = false, Name = @"wingId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int wingId {
      get { return _wingId; }
      set { _wingId = value; }
    }
    private int _camp = default(int);
    [ProtoMember(7, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int camp {
      get { return _camp; }
      set { _camp = value; }
    }
    /// <summary>
    /// Position here is two optional floats rather than a Vec3. Because 0.0f is the default and is
    /// left off the wire, a role at the origin encodes no position fields at all.
    /// </summary>
    private float _x = default(float);
    [ProtoMember(8, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [ProtoMember(9, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    private int _speed = default(int);
    [ProtoMember(10, IsRequired = false, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int speed {
      get { return _speed; }
      set { _speed = value; }
    }
    /// <summary>
    /// Nothing in this class ties curHp to maxHp, or curMp to maxMp. Each setter stores any int,
    /// and a negative value encodes as a 10-byte varint.
    /// </summary>
    private int _maxHp = default(int);
    [ProtoMember(11, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int maxHp {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private int _curHp = default(int);
    [ProtoMember(12, IsRequired = false, Name = @"curHp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curHp {
      get { return _curHp; }
      set { _curHp = value; }
    }
    private int _maxMp = default(int);
    [ProtoMember(13, IsRequired = false, Name = @"maxMp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int maxMp {
      get { return _maxMp; }
      set { _maxMp = value; }
    }
    private int _curMp = default(int);
    [ProtoMember(14, IsRequired = false, Name = @"curMp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curMp {
      get { return _curMp; }
      set { _curMp = value; }
    }
    private int _curPopCount = default(int);
    [ProtoMember(15, IsRequired = false, Name = @"curPopCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curPopCount {
      get { return _curPopCount; }
      set { _curPopCount = value; }
    }
    /// <summary>
    /// Tags 16 and 17 are the first keys in this type that no longer fit in one byte. The key for
    /// tag 16 is (16 &lt;&lt; 3) | 0 = 128, which as a varint is two bytes, so each of these fields
    /// costs one byte more than a field with tag 1 to 15.
    /// </summary>
    private int _carryItemId = default(int);
    [ProtoMember(16, IsRequired = false, Name = @"carryItemId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int carryItemId {
      get { return _carryItemId; }
      set { _carryItemId = value; }
    }
    private int _carryItemCount = default(int);
    [ProtoMember(17, IsRequired = false, Name = @"carryItemCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int carryItemCount {
      get { return _carryItemCount; }
      set { _carryItemCount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"MapObs")]
  public partial class MapObs : IExtensible {
    /// <summary>
    /// id is the only required field, so an obstacle with modelId 0 at (0, 0) encodes as nothing
    /// but tag 1 and its id.
    /// </summary>
    public MapObs() {}
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int modelId {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private float _x = default(float);
    [ProtoMember(3, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [ProtoMember(4, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"DropItemInfo")]
  public partial class DropItemInfo : IExtensible {
    /// <summary>
    /// The tags match MapObs exactly: 1 is a long id, 2 is an int, and 3 and 4 are floats. Bytes of
    /// one type therefore decode as the other without error. Inside ResMapAllInfo, only the
    /// enclosing tag (4 for obss, 5 for drops) tells them apart.
    /// </summary>
    public DropItemInfo() {}
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private float _x = default(float);
    [ProtoMember(3, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [ProtoMember(4, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"BombInfo")]
  public partial class BombInfo : IExtensible {
    /// <summary>
    /// Unlike MapObs and DropItemInfo, x and y sit at tags 5 and 6 here, after power and
    /// decorateId. Code that assumes a shared layout across these item types would read the wrong
    /// fields.
    /// </summary>
    public BombInfo() {}
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private int _itemId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// power and decorateId are optional, so a value of 0 for either is not sent and decodes as 0.
    /// </summary>
    private int _power = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"power", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int power {
      get { return _power; }
      set { _power = value; }
    }
    private int _decorateId = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"decorateId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int decorateId {
      get { return _decorateId; }
      set { _decorateId = value; }
    }
    private float _x = default(float);
    [ProtoMember(5, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [ProtoMember(6, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ReqMatch")]
  public partial class ReqMatch : IExtensible {
    /// <summary>
    /// Client-to-server request, in the 1022NN block from the header comment. type is required, so
    /// it is sent even when 0. ResMatchRoles, whose id shares the last two digits, holds type as
    /// optional instead.
    /// </summary>
    public ReqMatch() {}
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// The nested enum exposes the message id as a typed constant. The ProtoEnum Value and the C#
    /// value must stay equal, or code that encodes the enum and code that reads the constant will
    /// disagree.
    /// </summary>
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102201)]
      eMsgID = 102201    }
  }

  [Serializable, ProtoContract(Name = @"ResMatchRoles")]
  public partial class ResMatchRoles : IExtensible {
    /// <summary>
    /// Every scalar here is optional, so a zero type, mapId, pross or remainTime is left off the
    /// wire and reads back as 0. Only non-zero values and list entries produce bytes.
    /// </summary>
    public ResMatchRoles() {}
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _mapId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"mapId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int mapId {
      get { return _mapId; }
      set { _mapId = value; }
    }
    private int _pross = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"pross", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int pross {
      get { return _pross; }
      set { _pross = value; }
    }
    private int _remainTime = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"remainTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int remainTime {
      get { return _remainTime; }
      set { _remainTime = value; }
    }
    /// <summary>
    /// The list is readonly and has only a getter, so protobuf-net fills it by adding items through
    /// the getter. Decoding into an instance that already holds roles therefore appends rather than
    /// replaces. An empty list writes nothing.
    /// </summary>
    private readonly List<MatchRole> _roles = new List<MatchRole>();
    [ProtoMember(5, Name = @"roles", DataFormat = DataFormat.Default)]
    public List<MatchRole> roles {
      get { return _roles; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// Server-to-client id in the 1021NN block. Its last two digits, 01, match ReqMatch's 102201.
    /// </summary>
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102101)]
      eMsgID = 102101    }
  }

  [Serializable, ProtoContract(Name = @"ReqCancelMatch")]
  public partial class ReqCancelMatch : IExtensible {
    /// <summary>
    /// The class has no fields, so its body encodes to zero bytes and the message id is its whole
    /// content. The id 102202 shares its last two digits with ResCancelMatchRes (102102).
    /// </summary>
    public ReqCancelMatch() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102202)]
      eMsgID = 102202    }
  }

  [Serializable, ProtoContract(Name = @"ResCancelMatchRes")]
  public partial class ResCancelMatchRes : IExtensible {
    /// <summary>
    /// Also field-less, with a zero-byte body; only its id 102102 distinguishes it.
    /// </summary>
    public ResCancelMatchRes() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102102)]
      eMsgID = 102102    }
  }

  [Serializable, ProtoContract(Name = @"ResAddMatchRole")]
  public partial class ResAddMatchRole : IExtensible {
    /// <summary>
    /// Server-to-client id 102103. No 1022NN id among these classes ends in 03.
    /// </summary>
    public ResAddMatchRole() {}
    /// <summary>
    /// A class-typed member with Default format is written as a length-delimited sub-message: key
    /// byte, byte length, then the encoded MatchRole under its own tags.
    /// </summary>
    private MatchRole _role;
    [ProtoMember(1, IsRequired = true, Name = @"role", DataFormat = DataFormat.Default)]
    public MatchRole role {
      get { return _role; }
      set { _role = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102103)]
      eMsgID = 102103    }
  }

  [Serializable, ProtoContract(Name = @"ResRemoveMatchRole")]
  public partial class ResRemoveMatchRole : IExtensible {
    /// <summary>
    /// Identifies the role by roleId alone, the same long that MatchRole carries as its required
    /// tag 1.
    /// </summary>
    public ResRemoveMatchRole() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102104)]
      eMsgID = 102104    }
  }

  [Serializable, ProtoContract(Name = @"ReqSelectHero")]
  public partial class ReqSelectHero : IExtensible {
    /// <summary>
    /// heroId is required and always sent. skinId is optional, so a skin of 0 is not sent, and the
    /// server sees the same bytes for skin 0 and no skin.
    /// </summary>
    public ReqSelectHero() {}
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _skinId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"skinId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int skinId {
      get { return _skinId; }
      set { _skinId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102205)]
      eMsgID = 102205    }
  }

  [Serializable, ProtoContract(Name = @"ResSelectHeroRes")]
  public partial class ResSelectHeroRes : IExtensible {
    /// <summary>
    /// Holds the whole MatchRole under the member name data rather than role. It uses the same
    /// required tag-1 sub-message layout as ResAddMatchRole, so the two bodies are byte-compatible.
    /// </summary>
    public ResSelectHeroRes() {}
    private MatchRole _data;
    [ProtoMember(1, IsRequired = true, Name = @"data", DataFormat = DataFormat.Default)]
    public MatchRole data {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102105)]
      eMsgID = 102105    }
  }

  [Serializable, ProtoContract(Name = @"ReqSelectBattleItem")]
  public partial class ReqSelectBattleItem : IExtensible {
    /// <summary>
    /// modelId is required, so it is sent even when 0. Its id 102206 shares its last two digits
    /// with ResSelectBattleItemRes (102106).
    /// </summary>
    public ReqSelectBattleItem() {}
    private int _modelId;
    [ProtoMember(1, IsRequired = true, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
    public int modelId {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102206)]
      eMsgID = 102206    }
  }

  [Serializable, ProtoContract(Name = @"ResSelectBattleItemRes")]
  public partial class ResSelectBattleItemRes : IExtensible {
    /// <summary>
    /// roleID is written with a capital ID here and in ResLoadMapState, unlike roleId elsewhere.
    /// Only the C# and schema names differ; tag 1 and the varint encoding are the same.
    /// </summary>
    public ResSelectBattleItemRes() {}
    private long _roleID;
    [ProtoMember(1, IsRequired = true, Name = @"roleID", DataFormat = DataFormat.TwosComplement)]
    public long roleID {
      get { return _roleID; }
      set { _roleID = value; }
    }
    /// <summary>
    /// Unlike in the request, modelId is optional here, so a value of 0 is left off the wire and
    /// decodes as 0.
    /// </summary>
    private int _modelId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int modelId {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102106)]
      eMsgID = 102106    }
  }

  [Serializable, ProtoContract(Name = @"ReqReady")]
  public partial class ReqReady : IExtensible {
    /// <summary>
    /// ready is required, so false is still sent (a key byte plus one value byte). ResReady holds
    /// ready as optional, and there false is dropped from the wire.
    /// </summary>
    public ReqReady() {}
    private bool _ready;
    [ProtoMember(1, IsRequired = true, Name = @"ready", DataFormat = DataFormat.Default)]
    public bool ready {
      get { return _ready; }
      set { _ready = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102207)]
      eMsgID = 102207    }
  }

  [Serializable, ProtoContract(Name = @"ResReady")]
  public partial class ResReady : IExtensible {
    /// <summary>
    /// roleId says whose ready state is reported. Because ready is optional, a false flag arrives
    /// as a body holding only this id.
    /// </summary>
    public ResReady() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private bool _ready = default(bool);
    [ProtoMember(2, IsRequired = false, Name = @"ready", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool ready {
      get { return _ready; }
      set { _ready = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102107)]
      eMsgID = 102107    }
  }

  [Serializable, ProtoContract(Name = @"ResSendMatchRemain5")]
  public partial class ResSendMatchRemain5 : IExtensible {
    /// <summary>
    /// Field-less, so the body is zero bytes, and the id 102108 is all a receiver gets.
    /// </summary>
    public ResSendMatchRemain5() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102108)]
      eMsgID = 102108    }
  }

  [Serializable, ProtoContract(Name = @"ResMapAllInfo")]
  public partial class ResMapAllInfo : IExtensible {
    /// <summary>
    /// Snapshot of map contents held in four repeated lists under tags 3 to 6. Each element is
    /// written as its own length-delimited entry under its list's tag, so N roles cost N keys and N
    /// length prefixes on top of the role bytes.
    /// </summary>
    public ResMapAllInfo() {}
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _mapId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"mapId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int mapId {
      get { return _mapId; }
      set { _mapId = value; }
    }
    /// <summary>
    /// Entries keep their wire order. The message shape puts no uniqueness rule on roleId, so
    /// duplicate ids decode as separate items.
    /// </summary>
    private readonly List<MapRole> _roles = new List<MapRole>();
    [ProtoMember(3, Name = @"roles", DataFormat = DataFormat.Default)]
    public List<MapRole> roles {
      get { return _roles; }
    }
    /// <summary>
    /// obss, drops and bombs follow the same rules as roles: readonly, filled by appending through
    /// the getter, and absent from the wire when empty.
    /// </summary>
    private readonly List<MapObs> _obss = new List<MapObs>();
    [ProtoMember(4, Name = @"obss", DataFormat = DataFormat.Default)]
    public List<MapObs> obss {
      get { return _obss; }
    }
    private readonly List<DropItemInfo> _drops = new List<DropItemInfo>();
    [ProtoMember(5, Name = @"drops", DataFormat = DataFormat.Default)]
    public List<DropItemInfo> drops {
      get { return _drops; }
    }
    private readonly List<BombInfo> _bombs = new List<BombInfo>();
    [ProtoMember(6, Name = @"bombs", DataFormat = DataFormat.Default)]
    public List<BombInfo> bombs {
      get { return _bombs; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102109)]
      eMsgID = 102109    }
  }

  [Serializable, ProtoContract(Name = @"ReqLoadMapState")]
  public partial class ReqLoadMapState : IExtensible {
    /// <summary>
    /// amount is required and sent even when 0. Nothing here bounds it, so any int encodes, with
    /// negatives taking 10 bytes.
    /// </summary>
    public ReqLoadMapState() {}
    private int _amount;
    [ProtoMember(1, IsRequired = true, Name = @"amount", DataFormat = DataFormat.TwosComplement)]
    public int amount {
      get { return _amount; }
      set { _amount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102210)]
      eMsgID = 102210    }
  }

  [Serializable, ProtoContract(Name = @"ResLoadMapState")]
  public partial class ResLoadMapState : IExtensible {
    /// <summary>
    /// roleID is required. amount is optional, so an amount of 0 is not sent and the receiver
    /// cannot tell it from an absent field.
    /// </summary>
    public ResLoadMapState() {}
    private long _roleID;
    [ProtoMember(1, IsRequired = true, Name = @"roleID", DataFormat = DataFormat.TwosComplement)]
    public long roleID {
      get { return _roleID; }
      set { _roleID = value; }
    }
    private int _amount = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"amount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int amount {
      get { return _amount; }
      set { _amount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102110)]
      eMsgID = 102110    }
  }

  [Serializable, ProtoContract(Name = @"ResStartBattle")]
  public partial class ResStartBattle : IExtensible {
    /// <summary>
    /// Field-less, so the body is zero bytes; the id 102111 carries the whole meaning.
    /// </summary>
    public ResStartBattle() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102111)]
      eMsgID = 102111    }
  }

  [Serializable, ProtoContract(Name = @"ResAddRole")]
  public partial class ResAddRole : IExtensible {
    /// <summary>
    /// Carries a MapRole, not a MatchRole. Decoding this body as ResAddMatchRole would fail or
    /// misplace values: tag 8 is a fixed32 float (x) in MapRole but a varint (wingId) in MatchRole,
    /// and tag 4 is heroId in one type but exp in the other.
    /// </summary>
    public ResAddRole() {}
    private MapRole _role;
    [ProtoMember(1, IsRequired = true, Name = @"role", DataFormat = DataFormat.Default)]
    public MapRole role {
      get { return _role; }
      set { _role = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102112)]
      eMsgID = 102112    }
  }

  [Serializable, ProtoContract(Name = @"ResDeleteRole")]
  public partial class ResDeleteRole : IExtensible {
    /// <summary>
    /// Identifies the removed map role by roleId alone, the required tag 1 that MapRole also uses.
    /// </summary>
    public ResDeleteRole() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102113)]
      eMsgID = 102113    }
  }

  [Serializable, ProtoContract(Name = @"ResGameOverRemainTime")]
  public partial class ResGameOverRemainTime : IExtensible {
    /// <summary>
    /// Both fields are optional, so type 0 and remainTime 0 are each omitted, and an all-default
    /// instance encodes to zero bytes. A receiver reads those back as 0 from the initializers.
    /// </summary>
    public ResGameOverRemainTime() {}
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _remainTime = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"remainTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int remainTime {
      get { return _remainTime; }
      set { _remainTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=102114)]
      eMsgID = 102114    }
  }

}
