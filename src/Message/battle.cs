// Protocol messages: battle (moves, skills, bombs, drops, results). Ids: 1031NN server to client, 1032NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"SkillEffect")]
  public partial class SkillEffect : IExtensible {
    /// <summary>
    /// The effect of a skill on one object, named by id. die and destroy are flags that cost
    /// nothing while false, and targetPos stays null unless sent. It has no eMsgID of its own; here
    /// it appears as ResUseSkill.damages and ResSkillBumpTarget.damage.
    /// </summary>
    public SkillEffect() {}
    private long _id;
    /// <summary>
    /// A required long varint, so it is written even when 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private bool _die = default(bool);
    /// <summary>
    /// A bool in Default format is a one-byte varint, 0 or 1; with DefaultValue(false), a false
    /// flag adds no bytes at all.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"die", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool die {
      get { return _die; }
      set { _die = value; }
    }
    private bool _destroy = default(bool);
    [ProtoMember(3, IsRequired = false, Name = @"destroy", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool destroy {
      get { return _destroy; }
      set { _destroy = value; }
    }
    /// <summary>
    /// An optional sub-message: null is not written, and a reader that gets no field 4 keeps null
    /// here, so users check for null before reading x, y or z.
    /// </summary>
    private Vec3 _targetPos = null;
    [ProtoMember(4, IsRequired = false, Name = @"targetPos", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 targetPos {
      get { return _targetPos; }
      set { _targetPos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"DamageData")]
  public partial class DamageData : IExtensible {
    /// <summary>
    /// Same id, die and destroy layout as SkillEffect in fields 1 to 3. Field 4 is instead the
    /// belock flag, and the position comes as two floats, x and y, in fields 5 and 6 rather than as
    /// a Vec3. ResBombDame carries a list of these.
    /// </summary>
    public DamageData() {}
    private long _id;
    /// <summary>
    /// Required, like SkillEffect.id, so an id of 0 is still sent.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private bool _die = default(bool);
    [ProtoMember(2, IsRequired = false, Name = @"die", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool die {
      get { return _die; }
      set { _die = value; }
    }
    private bool _destroy = default(bool);
    [ProtoMember(3, IsRequired = false, Name = @"destroy", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool destroy {
      get { return _destroy; }
      set { _destroy = value; }
    }
    private bool _belock = default(bool);
    /// <summary>
    /// Another optional flag; only true is ever put on the wire.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"belock", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool belock {
      get { return _belock; }
      set { _belock = value; }
    }
    private float _x = default(float);
    /// <summary>
    /// A FixedSize float always takes four bytes when written, but 0.0 equals the default and is
    /// skipped. A coordinate of exactly 0 therefore arrives as an absent field and reads back as 0.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    /// <summary>
    /// y pairs with x in the same way: four bytes when non-zero, nothing when 0.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"BattleRoleInfo")]
  public partial class BattleRoleInfo : IExtensible {
    /// <summary>
    /// One player's row in a battle result. Only roleId is required; every other field is optional
    /// and omitted while it equals its default of 0, false or the empty string.
    /// </summary>
    public BattleRoleInfo() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Strings start as string.Empty, not null, so an empty name writes nothing for field 2 and
    /// reads back as an empty string.
    /// </summary>
    private string _name = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private int _level = default(int);
    /// <summary>
    /// The level is an optional varint; a level of 0 is not sent.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _heroId = default(int);
    /// <summary>
    /// heroId, skinId, wingId, bombId and decorateId are plain int varints. 0 is never sent, so a
    /// reader sees 0 for any of them the sender leaves at 0.
    /// </summary>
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
    private int _bombId = default(int);
    [ProtoMember(7, IsRequired = false, Name = @"bombId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int bombId {
      get { return _bombId; }
      set { _bombId = value; }
    }
    private int _decorateId = default(int);
    [ProtoMember(8, IsRequired = false, Name = @"decorateId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int decorateId {
      get { return _decorateId; }
      set { _decorateId = value; }
    }
    private int _headId = default(int);
    /// <summary>
    /// headId, headUrl and headType form the head picture fields; headUrl is length-prefixed UTF-8
    /// text and is left out when empty.
    /// </summary>
    [ProtoMember(9, IsRequired = false, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    private string _headUrl = string.Empty;
    [ProtoMember(10, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    private int _headType = default(int);
    [ProtoMember(11, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headType {
      get { return _headType; }
      set { _headType = value; }
    }
    private int _touchCount = default(int);
    /// <summary>
    /// The counters in fields 12 to 15 still fit a one-byte field key, because a key holds the
    /// field number shifted left by three bits and only numbers up to 15 stay under 128.
    /// </summary>
    [ProtoMember(12, IsRequired = false, Name = @"touchCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int touchCount {
      get { return _touchCount; }
      set { _touchCount = value; }
    }
    private int _helpCount = default(int);
    [ProtoMember(13, IsRequired = false, Name = @"helpCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int helpCount {
      get { return _helpCount; }
      set { _helpCount = value; }
    }
    private int _lockCount = default(int);
    [ProtoMember(14, IsRequired = false, Name = @"lockCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int lockCount {
      get { return _lockCount; }
      set { _lockCount = value; }
    }
    private int _unLockCount = default(int);
    [ProtoMember(15, IsRequired = false, Name = @"unLockCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int unLockCount {
      get { return _unLockCount; }
      set { _unLockCount = value; }
    }
    private int _busyCount = default(int);
    /// <summary>
    /// Field 16 is the first whose key needs two bytes: (16 &lt;&lt; 3) | 0 = 128, which no longer
    /// fits the seven payload bits of one varint byte.
    /// </summary>
    [ProtoMember(16, IsRequired = false, Name = @"busyCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int busyCount {
      get { return _busyCount; }
      set { _busyCount = value; }
    }
    private bool _mvp = default(bool);
    /// <summary>
    /// When true, mvp costs two key bytes plus one value byte; when false, it costs nothing.
    /// </summary>
    [ProtoMember(17, IsRequired = false, Name = @"mvp", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool mvp {
      get { return _mvp; }
      set { _mvp = value; }
    }
    private readonly List<BattleItemInfo> _reward = new List<BattleItemInfo>();
    /// <summary>
    /// Each reward is written as its own length-prefixed BattleItemInfo under field 18, in list
    /// order; the list object is filled, never replaced.
    /// </summary>
    [ProtoMember(18, Name = @"reward", DataFormat = DataFormat.Default)]
    public List<BattleItemInfo> reward {
      get { return _reward; }
    }
    [Serializable, ProtoContract(Name = @"BattleItemInfo")]
    public partial class BattleItemInfo : IExtensible {
      /// <summary>
      /// One reward line. itemId is always written and count is omitted at 0, so an entry that
      /// carries no count reads back as count 0.
      /// </summary>
      public BattleItemInfo() {}
      private int _itemId;
      [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
      public int itemId {
        get { return _itemId; }
        set { _itemId = value; }
      }
      private int _count = default(int);
      [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int count {
        get { return _count; }
        set { _count = value; }
      }
      private IExtension extensionObject;
      /// <summary>
      /// Holds fields read from the wire that this nested class does not know, so re-sending the
      /// object keeps them; the holder is created only on request.
      /// </summary>
      IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"BattleCampInfo")]
  public partial class BattleCampInfo : IExtensible {
    /// <summary>
    /// One camp's total: camp, score and members. It has no required field, so camp 0 with score 0
    /// and no members serializes to zero bytes.
    /// </summary>
    public BattleCampInfo() {}
    private int _camp = default(int);
    /// <summary>
    /// Optional, so camp 0 is indistinguishable on the wire from an unsent camp.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int camp {
      get { return _camp; }
      set { _camp = value; }
    }
    private int _score = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int score {
      get { return _score; }
      set { _score = value; }
    }
    private readonly List<BattleRoleInfo> _members = new List<BattleRoleInfo>();
    /// <summary>
    /// Each member is a full BattleRoleInfo, nested length-prefixed under field 3 and carrying its
    /// own required roleId.
    /// </summary>
    [ProtoMember(3, Name = @"members", DataFormat = DataFormat.Default)]
    public List<BattleRoleInfo> members {
      get { return _members; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ReqMove")]
  public partial class ReqMove : IExtensible {
    /// <summary>
    /// A movement request in which both the current position and the direction are required Vec3
    /// sub-messages.
    /// </summary>
    public ReqMove() {}
    /// <summary>
    /// There is no initializer, so a new ReqMove holds null here until curVec is set.
    /// </summary>
    private Vec3 _curVec;
    [ProtoMember(1, IsRequired = true, Name = @"curVec", DataFormat = DataFormat.Default)]
    public Vec3 curVec {
      get { return _curVec; }
      set { _curVec = value; }
    }
    private Vec3 _dir;
    /// <summary>
    /// dir likewise starts null until it is set.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"dir", DataFormat = DataFormat.Default)]
    public Vec3 dir {
      get { return _dir; }
      set { _dir = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// The value this request is sent under. 103201 opens the client-to-server ids of this file,
      /// and the requests that follow count up by one to ReqQuitGuide's 103208.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=103201)]
      eMsgID = 103201    }
  }

  [Serializable, ProtoContract(Name = @"ResMove")]
  public partial class ResMove : IExtensible {
    /// <summary>
    /// A server movement notice for one role: roleId comes first, and the ReqMove pair curVec and
    /// dir moves down to fields 2 and 3.
    /// </summary>
    public ResMove() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private Vec3 _curVec;
    [ProtoMember(2, IsRequired = true, Name = @"curVec", DataFormat = DataFormat.Default)]
    public Vec3 curVec {
      get { return _curVec; }
      set { _curVec = value; }
    }
    private Vec3 _dir;
    [ProtoMember(3, IsRequired = true, Name = @"dir", DataFormat = DataFormat.Default)]
    public Vec3 dir {
      get { return _dir; }
      set { _dir = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 103101 opens this file's server-to-client ids; the server messages below count up from it
      /// to 103128.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=103101)]
      eMsgID = 103101    }
  }

  [Serializable, ProtoContract(Name = @"ReqStopMove")]
  public partial class ReqStopMove : IExtensible {
    /// <summary>
    /// Carries only the required position, vec, at which the move ends.
    /// </summary>
    public ReqStopMove() {}
    private Vec3 _vec;
    [ProtoMember(1, IsRequired = true, Name = @"vec", DataFormat = DataFormat.Default)]
    public Vec3 vec {
      get { return _vec; }
      set { _vec = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103202)]
      eMsgID = 103202    }
  }

  [Serializable, ProtoContract(Name = @"ResStopMove")]
  public partial class ResStopMove : IExtensible {
    /// <summary>
    /// Which role stopped and where. Unlike ResMove, it carries no direction.
    /// </summary>
    public ResStopMove() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private Vec3 _curVec;
    [ProtoMember(2, IsRequired = true, Name = @"curVec", DataFormat = DataFormat.Default)]
    public Vec3 curVec {
      get { return _curVec; }
      set { _curVec = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103102)]
      eMsgID = 103102    }
  }

  [Serializable, ProtoContract(Name = @"ReqUseSkill")]
  public partial class ReqUseSkill : IExtensible {
    /// <summary>
    /// A skill request. skillId is required; dir and startPos are optional sub-messages that stay
    /// null and are not written unless set; movePos is a repeated list of points.
    /// </summary>
    public ReqUseSkill() {}
    private int _skillId;
    [ProtoMember(1, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
    public int skillId {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private Vec3 _dir = null;
    /// <summary>
    /// When left null, the field is absent on the wire and the reader also gets null.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"dir", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 dir {
      get { return _dir; }
      set { _dir = value; }
    }
    private Vec3 _startPos = null;
    /// <summary>
    /// startPos follows the same null rule as dir.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"startPos", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 startPos {
      get { return _startPos; }
      set { _startPos = value; }
    }
    private readonly List<Vec3> _movePos = new List<Vec3>();
    /// <summary>
    /// Not packed: each Vec3 is written as its own length-prefixed field 4 entry in list order, and
    /// reading appends them in that same order. Three points cost three keys plus three
    /// sub-messages.
    /// </summary>
    [ProtoMember(4, Name = @"movePos", DataFormat = DataFormat.Default)]
    public List<Vec3> movePos {
      get { return _movePos; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103203)]
      eMsgID = 103203    }
  }

  [Serializable, ProtoContract(Name = @"ResUseSkill")]
  public partial class ResUseSkill : IExtensible {
    /// <summary>
    /// The server form of a skill use: ReqUseSkill's fields shifted down one place after roleId,
    /// plus damages, one SkillEffect for each object affected.
    /// </summary>
    public ResUseSkill() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _skillId;
    /// <summary>
    /// skillId is required here as in the request, so it is always present.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
    public int skillId {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private Vec3 _dir = null;
    [ProtoMember(3, IsRequired = false, Name = @"dir", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 dir {
      get { return _dir; }
      set { _dir = value; }
    }
    private Vec3 _startPos = null;
    [ProtoMember(4, IsRequired = false, Name = @"startPos", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 startPos {
      get { return _startPos; }
      set { _startPos = value; }
    }
    private readonly List<Vec3> _movePos = new List<Vec3>();
    [ProtoMember(5, Name = @"movePos", DataFormat = DataFormat.Default)]
    public List<Vec3> movePos {
      get { return _movePos; }
    }
    private readonly List<SkillEffect> _damages = new List<SkillEffect>();
    /// <summary>
    /// Field 6. An empty list writes no bytes and reads back as an empty list, never null.
    /// </summary>
    [ProtoMember(6, Name = @"damages", DataFormat = DataFormat.Default)]
    public List<SkillEffect> damages {
      get { return _damages; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103103)]
      eMsgID = 103103    }
  }

  [Serializable, ProtoContract(Name = @"ReqSkillBumpTarget")]
  public partial class ReqSkillBumpTarget : IExtensible {
    /// <summary>
    /// Names one target for a skill. skillId and targetId are required; targetPos is optional and
    /// null when not sent.
    /// </summary>
    public ReqSkillBumpTarget() {}
    private int _skillId;
    [ProtoMember(1, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
    public int skillId {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private long _targetId;
    /// <summary>
    /// targetId is a required long, written even at 0.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"targetId", DataFormat = DataFormat.TwosComplement)]
    public long targetId {
      get { return _targetId; }
      set { _targetId = value; }
    }
    private Vec3 _targetPos = null;
    [ProtoMember(3, IsRequired = false, Name = @"targetPos", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 targetPos {
      get { return _targetPos; }
      set { _targetPos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103204)]
      eMsgID = 103204    }
  }

  [Serializable, ProtoContract(Name = @"ResSkillBumpTarget")]
  public partial class ResSkillBumpTarget : IExtensible {
    /// <summary>
    /// The one-target form: a single required SkillEffect under field 3, where ResUseSkill has a
    /// list.
    /// </summary>
    public ResSkillBumpTarget() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _skillId;
    [ProtoMember(2, IsRequired = true, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
    public int skillId {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private SkillEffect _damage;
    /// <summary>
    /// There is no initializer, so damage is null until it is set or read.
    /// </summary>
    [ProtoMember(3, IsRequired = true, Name = @"damage", DataFormat = DataFormat.Default)]
    public SkillEffect damage {
      get { return _damage; }
      set { _damage = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103104)]
      eMsgID = 103104    }
  }

  [Serializable, ProtoContract(Name = @"ReqBattleUseItem")]
  public partial class ReqBattleUseItem : IExtensible {
    /// <summary>
    /// Uses an item in battle, named by its required itemId.
    /// </summary>
    public ReqBattleUseItem() {}
    private int _itemId;
    [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103205)]
      eMsgID = 103205    }
  }

  [Serializable, ProtoContract(Name = @"ResBattleUseItemRes")]
  public partial class ResBattleUseItemRes : IExtensible {
    /// <summary>
    /// An item use result with both fields optional, so item 0 with count 0 arrives as an empty
    /// body and reads back as zeros.
    /// </summary>
    public ResBattleUseItemRes() {}
    private int _itemId = default(int);
    [ProtoMember(1, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _count = default(int);
    /// <summary>
    /// A count of 0 is not sent; any other value is one varint, for example 5 in one byte or 200 in
    /// two.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103105)]
      eMsgID = 103105    }
  }

  [Serializable, ProtoContract(Name = @"ReqCreateBomB")]
  public partial class ReqCreateBomB : IExtensible {
    /// <summary>
    /// A request with no fields; its body serializes to zero bytes.
    /// </summary>
    public ReqCreateBomB() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103206)]
      eMsgID = 103206    }
  }

  [Serializable, ProtoContract(Name = @"ResCreatePop")]
  public partial class ResCreatePop : IExtensible {
    /// <summary>
    /// A newly created object: a required id, then itemId, power, decorateId and position vec, each
    /// left off the wire at 0 or null.
    /// </summary>
    public ResCreatePop() {}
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
    private int _power = default(int);
    /// <summary>
    /// power is an optional varint; 0 is omitted and reads back as 0.
    /// </summary>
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
    private Vec3 _vec = null;
    /// <summary>
    /// A null vec is not written, and the reader gets null rather than a zero position.
    /// </summary>
    [ProtoMember(5, IsRequired = false, Name = @"vec", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 vec {
      get { return _vec; }
      set { _vec = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103106)]
      eMsgID = 103106    }
  }

  [Serializable, ProtoContract(Name = @"ReqQuitFight")]
  public partial class ReqQuitFight : IExtensible {
    /// <summary>
    /// Another request with an empty body.
    /// </summary>
    public ReqQuitFight() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103207)]
      eMsgID = 103207    }
  }

  [Serializable, ProtoContract(Name = @"ResQuitFightRes")]
  public partial class ResQuitFightRes : IExtensible {
    /// <summary>
    /// Holds only the suc flag. A false result writes nothing, so a failure and a message with no
    /// fields read back the same.
    /// </summary>
    public ResQuitFightRes() {}
    private bool _suc = default(bool);
    [ProtoMember(1, IsRequired = false, Name = @"suc", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool suc {
      get { return _suc; }
      set { _suc = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103107)]
      eMsgID = 103107    }
  }

  [Serializable, ProtoContract(Name = @"ReqQuitGuide")]
  public partial class ReqQuitGuide : IExtensible {
    /// <summary>
    /// An empty body again; 103208 is the highest client-to-server id in this file.
    /// </summary>
    public ReqQuitGuide() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103208)]
      eMsgID = 103208    }
  }

  [Serializable, ProtoContract(Name = @"ResMapBattleInfo")]
  public partial class ResMapBattleInfo : IExtensible {
    /// <summary>
    /// A battle result: type, isWin and challengeId as optional scalars, the player's own camp as
    /// an optional sub-message, and every other camp in a list.
    /// </summary>
    public ResMapBattleInfo() {}
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private bool _isWin = default(bool);
    /// <summary>
    /// false is the default and is not sent, so a loss arrives as an absent field 2.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"isWin", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isWin {
      get { return _isWin; }
      set { _isWin = value; }
    }
    private int _challengeId = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"challengeId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int challengeId {
      get { return _challengeId; }
      set { _challengeId = value; }
    }
    private BattleCampInfo _selfCamp = null;
    /// <summary>
    /// selfCamp is null when not sent. A camp that is sent but holds only defaults is still written
    /// as an empty sub-message, so it reads back non-null with camp 0, score 0 and no members.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"selfCamp", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public BattleCampInfo selfCamp {
      get { return _selfCamp; }
      set { _selfCamp = value; }
    }
    private readonly List<BattleCampInfo> _otherCamps = new List<BattleCampInfo>();
    /// <summary>
    /// The other camps, each a length-prefixed BattleCampInfo under field 5, read in the order
    /// sent.
    /// </summary>
    [ProtoMember(5, Name = @"otherCamps", DataFormat = DataFormat.Default)]
    public List<BattleCampInfo> otherCamps {
      get { return _otherCamps; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103109)]
      eMsgID = 103109    }
  }

  [Serializable, ProtoContract(Name = @"ResUpdateBattleInfo")]
  public partial class ResUpdateBattleInfo : IExtensible {
    /// <summary>
    /// A running score update: a list of camp and score pairs in the nested ScoreInfo.
    /// </summary>
    public ResUpdateBattleInfo() {}
    private readonly List<ScoreInfo> _infos = new List<ScoreInfo>();
    [ProtoMember(1, Name = @"infos", DataFormat = DataFormat.Default)]
    public List<ScoreInfo> infos {
      get { return _infos; }
    }
    [Serializable, ProtoContract(Name = @"ScoreInfo")]
    public partial class ScoreInfo : IExtensible {
      /// <summary>
      /// Fields 1 and 2 are the same camp and score as in BattleCampInfo, without members. Camp 2
      /// with score 0 writes only the camp, two bytes in all.
      /// </summary>
      public ScoreInfo() {}
      private int _camp = default(int);
      [ProtoMember(1, IsRequired = false, Name = @"camp", DataFormat = DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int camp {
        get { return _camp; }
        set { _camp = value; }
      }
      private int _score = default(int);
      [ProtoMember(2, IsRequired = false, Name = @"score", DataFormat = DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int score {
        get { return _score; }
        set { _score = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103110)]
      eMsgID = 103110    }
  }

  [Serializable, ProtoContract(Name = @"ResAddBuff")]
  public partial class ResAddBuff : IExtensible {
    /// <summary>
    /// A buff added to a role. Both ids are required, so both are written even when 0.
    /// </summary>
    public ResAddBuff() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _buffId;
    [ProtoMember(2, IsRequired = true, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
    public int buffId {
      get { return _buffId; }
      set { _buffId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103111)]
      eMsgID = 103111    }
  }

  [Serializable, ProtoContract(Name = @"ResRemoveBuff")]
  public partial class ResRemoveBuff : IExtensible {
    /// <summary>
    /// The same two required fields as ResAddBuff, under its own id 103112.
    /// </summary>
    public ResRemoveBuff() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _buffId;
    [ProtoMember(2, IsRequired = true, Name = @"buffId", DataFormat = DataFormat.TwosComplement)]
    public int buffId {
      get { return _buffId; }
      set { _buffId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103112)]
      eMsgID = 103112    }
  }

  [Serializable, ProtoContract(Name = @"ResBeAttact")]
  public partial class ResBeAttact : IExtensible {
    /// <summary>
    /// A hit on one role, with SkillEffect's die, destroy and targetPos in fields 2 to 4, keyed by
    /// roleId instead of id.
    /// </summary>
    public ResBeAttact() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private bool _die = default(bool);
    [ProtoMember(2, IsRequired = false, Name = @"die", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool die {
      get { return _die; }
      set { _die = value; }
    }
    private bool _destroy = default(bool);
    [ProtoMember(3, IsRequired = false, Name = @"destroy", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool destroy {
      get { return _destroy; }
      set { _destroy = value; }
    }
    private Vec3 _targetPos = null;
    /// <summary>
    /// As in SkillEffect, targetPos is null when absent.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"targetPos", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 targetPos {
      get { return _targetPos; }
      set { _targetPos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103113)]
      eMsgID = 103113    }
  }

  [Serializable, ProtoContract(Name = @"ResBeSaved")]
  public partial class ResBeSaved : IExtensible {
    /// <summary>
    /// Carries nothing but the required role id.
    /// </summary>
    public ResBeSaved() {}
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
      [ProtoEnum(Name=@"eMsgID", Value=103114)]
      eMsgID = 103114    }
  }

  [Serializable, ProtoContract(Name = @"ResBombDame")]
  public partial class ResBombDame : IExtensible {
    /// <summary>
    /// Two independent lists: the format itself ties no index in bombIds to any index in damages.
    /// </summary>
    public ResBombDame() {}
    private readonly List<long> _bombIds = new List<long>();
    /// <summary>
    /// A repeated long without IsPacked, so each id gets its own field 1 key; three ids cost three
    /// keys plus their varints.
    /// </summary>
    [ProtoMember(1, Name = @"bombIds", DataFormat = DataFormat.TwosComplement)]
    public List<long> bombIds {
      get { return _bombIds; }
    }
    private readonly List<DamageData> _damages = new List<DamageData>();
    /// <summary>
    /// Each DamageData is nested under field 2, in order.
    /// </summary>
    [ProtoMember(2, Name = @"damages", DataFormat = DataFormat.Default)]
    public List<DamageData> damages {
      get { return _damages; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103115)]
      eMsgID = 103115    }
  }

  [Serializable, ProtoContract(Name = @"ResCreateEffect")]
  public partial class ResCreateEffect : IExtensible {
    /// <summary>
    /// An effect object: a required id, then an optional resource id and position.
    /// </summary>
    public ResCreateEffect() {}
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private int _resourceId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"resourceId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int resourceId {
      get { return _resourceId; }
      set { _resourceId = value; }
    }
    private Vec3 _pos = null;
    /// <summary>
    /// A null position is left off the wire and reads back as null.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103116)]
      eMsgID = 103116    }
  }

  [Serializable, ProtoContract(Name = @"ResCreateItem")]
  public partial class ResCreateItem : IExtensible {
    /// <summary>
    /// A server message with an empty body.
    /// </summary>
    public ResCreateItem() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103117)]
      eMsgID = 103117    }
  }

  [Serializable, ProtoContract(Name = @"ResDropItem")]
  public partial class ResDropItem : IExtensible {
    /// <summary>
    /// A drop: a required id, an optional itemId, and point and pos as optional Vec3 values.
    /// MapPropsManager.CreatorMapProp takes the same point and pos pair and moves the item from
    /// point to pos over 0.3 seconds unless it is placed at once.
    /// </summary>
    public ResDropItem() {}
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
    private Vec3 _point = null;
    [ProtoMember(3, IsRequired = false, Name = @"point", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 point {
      get { return _point; }
      set { _point = value; }
    }
    private Vec3 _pos = null;
    /// <summary>
    /// Like point, pos stays null when it is not sent.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public Vec3 pos {
      get { return _pos; }
      set { _pos = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103118)]
      eMsgID = 103118    }
  }

  [Serializable, ProtoContract(Name = @"ResPickDropItem")]
  public partial class ResPickDropItem : IExtensible {
    /// <summary>
    /// A pick-up notice: the drop id and the role id, both required. MapPropsManager.PickDrop takes
    /// the same pair and returns without doing anything when no map object has that id.
    /// </summary>
    public ResPickDropItem() {}
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private long _roleId;
    [ProtoMember(2, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103119)]
      eMsgID = 103119    }
  }

  [Serializable, ProtoContract(Name = @"ResNoticeRandomDrop")]
  public partial class ResNoticeRandomDrop : IExtensible {
    public ResNoticeRandomDrop() {}
    /// <summary>
    /// MapPropsManager.BatchCreateProps takes a List&lt;DropItemInfo&gt; and places each drop at
    /// (x, 0, y), so a drop's y becomes the map z.
    /// </summary>
    private readonly List<DropItemInfo> _drops = new List<DropItemInfo>();
    [ProtoMember(1, Name = @"drops", DataFormat = DataFormat.Default)]
    public List<DropItemInfo> drops {
      get { return _drops; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103120)]
      eMsgID = 103120    }
  }

  [Serializable, ProtoContract(Name = @"ResNoticePorpertyMax")]
  public partial class ResNoticePorpertyMax : IExtensible {
    /// <summary>
    /// Carries only a required type value, written even when 0.
    /// </summary>
    public ResNoticePorpertyMax() {}
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103121)]
      eMsgID = 103121    }
  }

  [Serializable, ProtoContract(Name = @"ResRelive")]
  public partial class ResRelive : IExtensible {
    /// <summary>
    /// A revive notice: the role, its new maximum and current hp, and a position given as two
    /// fixed-size floats.
    /// </summary>
    public ResRelive() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _maxHp = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int maxHp {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private int _curHp = default(int);
    /// <summary>
    /// As with maxHp, a curHp of 0 is not sent, so a reader cannot tell 0 from an absent field.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"curHp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curHp {
      get { return _curHp; }
      set { _curHp = value; }
    }
    private float _x = default(float);
    /// <summary>
    /// A coordinate of exactly 0 is skipped, as in DamageData.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = default(float);
    [ProtoMember(5, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103122)]
      eMsgID = 103122    }
  }

  [Serializable, ProtoContract(Name = @"ResRemoveObject")]
  public partial class ResRemoveObject : IExtensible {
    /// <summary>
    /// Removes one object, named by its required id.
    /// </summary>
    public ResRemoveObject() {}
    private long _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public long id {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103123)]
      eMsgID = 103123    }
  }

  [Serializable, ProtoContract(Name = @"ResSynHP")]
  public partial class ResSynHP : IExtensible {
    /// <summary>
    /// An hp sync. roleId is required; maxHp and curHp read as 0 when left out.
    /// </summary>
    public ResSynHP() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _maxHp = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"maxHp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int maxHp {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    private int _curHp = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"curHp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curHp {
      get { return _curHp; }
      set { _curHp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103124)]
      eMsgID = 103124    }
  }

  [Serializable, ProtoContract(Name = @"ResSynMP")]
  public partial class ResSynMP : IExtensible {
    /// <summary>
    /// The same shape as ResSynHP, carrying mp.
    /// </summary>
    public ResSynMP() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _maxMp = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"maxMp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int maxMp {
      get { return _maxMp; }
      set { _maxMp = value; }
    }
    private int _curMp = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"curMp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curMp {
      get { return _curMp; }
      set { _curMp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103125)]
      eMsgID = 103125    }
  }

  [Serializable, ProtoContract(Name = @"ResSynPopoCount")]
  public partial class ResSynPopoCount : IExtensible {
    /// <summary>
    /// A required popoCount and no role id, unlike the other sync messages.
    /// </summary>
    public ResSynPopoCount() {}
    private int _popoCount;
    /// <summary>
    /// Because it is always written, a count of 0 still costs two bytes: the key (1 &lt;&lt; 3) | 0
    /// = 8 in one byte and the value 0 in one more.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"popoCount", DataFormat = DataFormat.TwosComplement)]
    public int popoCount {
      get { return _popoCount; }
      set { _popoCount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103126)]
      eMsgID = 103126    }
  }

  [Serializable, ProtoContract(Name = @"ResSynRoleSpeed")]
  public partial class ResSynRoleSpeed : IExtensible {
    /// <summary>
    /// Both fields are required and always written.
    /// </summary>
    public ResSynRoleSpeed() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _speed;
    /// <summary>
    /// An int varint: a speed of 300 is 0b100101100, nine bits, so it takes two bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"speed", DataFormat = DataFormat.TwosComplement)]
    public int speed {
      get { return _speed; }
      set { _speed = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103127)]
      eMsgID = 103127    }
  }

  [Serializable, ProtoContract(Name = @"ResUseThrowSkill")]
  public partial class ResUseThrowSkill : IExtensible {
    /// <summary>
    /// A server message with an empty body; its id, 103128, is the highest in this file.
    /// </summary>
    public ResUseThrowSkill() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=103128)]
      eMsgID = 103128    }
  }

}
