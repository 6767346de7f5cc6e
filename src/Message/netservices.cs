/*
 * Holds the protobuf-net contracts for heartbeat, login and role creation, for the bag grid list
 * with its one-grid updates and its sell and use requests, and for starting a challenge, card info
 * and purchase, and function switches. A top-level message has a nested MsgID enum whose single
 * eMsgID value is the numeric id that names it. Within each group the fourth digit is 1 for Res
 * messages and 2 for Req messages; for example, ResBagInfo is 131101 and ReqSellItem is 131201.
 * BagGrid, VipCardInfo and FuncSwitchInfo have no MsgID and travel only inside ResBagInfo,
 * ResUpdateBagGrid, ResCardInfo and ResFunctionSwitch. Every class keeps an extension slot, so
 * fields it does not declare survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

// Messages of the login, heartbeat, bag, challenge, VIP card and function-switch services.
namespace Message {
  [Serializable, ProtoContract(Name = @"ReqHeartBeat")]
  public partial class ReqHeartBeat : IExtensible {
    public ReqHeartBeat() {}
    /// <summary>
    /// Optional with a zero default: protobuf-net leaves the field out when it is 0, and a reader
    /// that finds no field keeps the 0 set here, so "0" and "not sent" look the same at the far
    /// end.
    /// </summary>
    private long _clientTime = default(long);
    /// <summary>
    /// TwosComplement is a plain varint: clientTime 300 is written as tag 08 then AC 02, while any
    /// negative value takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"clientTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long clientTime {
      get { return _clientTime; }
      set { _clientTime = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Gives protobuf-net a store for fields this contract does not declare, created only when
    /// createIfMissing is true; unknown data read in is kept there and written back out on the next
    /// encode.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// The nested enum only holds this message's id; OP builds its names the same way, by casting
    /// eMsgID to int.
    /// </summary>
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=130201)]
      eMsgID = 130201    }
  }

  [Serializable, ProtoContract(Name = @"ReqLogin")]
  public partial class ReqLogin : IExtensible {
    public ReqLogin() {}
    /// <summary>
    /// userId and token are required, so both are written even when they hold empty strings; they
    /// start null because they have no initializer.
    /// </summary>
    private string _userId;
    [ProtoMember(1, IsRequired = true, Name = @"userId", DataFormat = DataFormat.Default)]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }
    private string _token;
    [ProtoMember(2, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
    public string token {
      get { return _token; }
      set { _token = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=130202)]
      eMsgID = 130202    }
  }

  [Serializable, ProtoContract(Name = @"ResNeedCreateRole")]
  public partial class ResNeedCreateRole : IExtensible {
    /// <summary>
    /// Has no fields, so the id alone carries the meaning and the encoded body is empty unless
    /// extension data was kept.
    /// </summary>
    public ResNeedCreateRole() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=130101)]
      eMsgID = 130101    }
  }

  [Serializable, ProtoContract(Name = @"ReqCreateRole")]
  public partial class ReqCreateRole : IExtensible {
    public ReqCreateRole() {}
    private string _name;
    /// <summary>
    /// The wire uses the ProtoMember numbers, so here name is 1 and userId is 2, the reverse of
    /// ReqLogin, where userId is 1; decoding goes by these numbers and not by property order.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private string _userId;
    [ProtoMember(2, IsRequired = true, Name = @"userId", DataFormat = DataFormat.Default)]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=130203)]
      eMsgID = 130203    }
  }

  [Serializable, ProtoContract(Name = @"BagGrid")]
  public partial class BagGrid : IExtensible {
    public BagGrid() {}
    /// <summary>
    /// Required, so gridId 0 is still written, as 08 00.
    /// </summary>
    private long _gridId;
    [ProtoMember(1, IsRequired = true, Name = @"gridId", DataFormat = DataFormat.TwosComplement)]
    public long gridId {
      get { return _gridId; }
      set { _gridId = value; }
    }
    private BagItem _item;
    /// <summary>
    /// Nested message: written as tag 12, then the byte length, then the encoded BagItem.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"item", DataFormat = DataFormat.Default)]
    public BagItem item {
      get { return _item; }
      set { _item = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResBagInfo")]
  public partial class ResBagInfo : IExtensible {
    public ResBagInfo() {}
    /// <summary>
    /// Read-only with no setter: protobuf-net adds to the list created here, one BagGrid for each
    /// field-1 entry, and an empty list writes nothing at all.
    /// </summary>
    private readonly List<BagGrid> _grids = new List<BagGrid>();
    [ProtoMember(1, Name = @"grids", DataFormat = DataFormat.Default)]
    public List<BagGrid> grids {
      get { return _grids; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=131101)]
      eMsgID = 131101    }
  }

  [Serializable, ProtoContract(Name = @"ResUpdateBagGrid")]
  public partial class ResUpdateBagGrid : IExtensible {
    public ResUpdateBagGrid() {}
    /// <summary>
    /// Uses the same BagGrid shape as one entry of ResBagInfo.grids.
    /// </summary>
    private BagGrid _grid;
    [ProtoMember(1, IsRequired = true, Name = @"grid", DataFormat = DataFormat.Default)]
    public BagGrid grid {
      get { return _grid; }
      set { _grid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=131102)]
      eMsgID = 131102    }
  }

  [Serializable, ProtoContract(Name = @"ReqSellItem")]
  public partial class ReqSellItem : IExtensible {
    public ReqSellItem() {}
    private long _gridId;
    [ProtoMember(1, IsRequired = true, Name = @"gridId", DataFormat = DataFormat.TwosComplement)]
    public long gridId {
      get { return _gridId; }
      set { _gridId = value; }
    }
    private int _count;
    /// <summary>
    /// gridId 5 with count 2 encodes as 08 05 10 02; both fields are required, so count 0 is still
    /// sent as 10 00.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=131201)]
      eMsgID = 131201    }
  }

  [Serializable, ProtoContract(Name = @"ReqUseItem")]
  public partial class ReqUseItem : IExtensible {
    public ReqUseItem() {}
    private long _gridId;
    [ProtoMember(1, IsRequired = true, Name = @"gridId", DataFormat = DataFormat.TwosComplement)]
    public long gridId {
      get { return _gridId; }
      set { _gridId = value; }
    }
    private int _count;
    /// <summary>
    /// Same field numbers and types as ReqSellItem, so an equal gridId and count give identical
    /// bytes; only the eMsgID, 131202 against 131201, tells the two apart.
    /// </summary>
    [ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=131202)]
      eMsgID = 131202    }
  }

  [Serializable, ProtoContract(Name = @"ReqStartChallenge")]
  public partial class ReqStartChallenge : IExtensible {
    public ReqStartChallenge() {}
    private int _challengeId;
    /// <summary>
    /// Required int: challengeId 12 encodes as 08 0C, and 0 is still sent as 08 00.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"challengeId", DataFormat = DataFormat.TwosComplement)]
    public int challengeId {
      get { return _challengeId; }
      set { _challengeId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=132201)]
      eMsgID = 132201    }
  }

  [Serializable, ProtoContract(Name = @"VipCardInfo")]
  public partial class VipCardInfo : IExtensible {
    public VipCardInfo() {}
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _day = default(int);
    /// <summary>
    /// day and isGet are optional with zero defaults, so a card with day 0 and isGet false encodes
    /// only its type; for example, type 3 gives 08 03.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"day", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int day {
      get { return _day; }
      set { _day = value; }
    }
    private bool _isGet = default(bool);
    /// <summary>
    /// A bool is a one-byte varint: isGet true adds 18 01, and false is left out.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"isGet", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isGet {
      get { return _isGet; }
      set { _isGet = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResCardInfo")]
  public partial class ResCardInfo : IExtensible {
    public ResCardInfo() {}
    /// <summary>
    /// Repeated VipCardInfo under field 1, each entry written as 0A, its length and its body;
    /// protobuf-net appends to this list when it reads.
    /// </summary>
    private readonly List<VipCardInfo> _cards = new List<VipCardInfo>();
    [ProtoMember(1, Name = @"cards", DataFormat = DataFormat.Default)]
    public List<VipCardInfo> cards {
      get { return _cards; }
    }
    private int _op = default(int);
    /// <summary>
    /// Optional, so op 0 is not sent and reads back as 0.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"op", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int op {
      get { return _op; }
      set { _op = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=133101)]
      eMsgID = 133101    }
  }

  [Serializable, ProtoContract(Name = @"ReqCardInfo")]
  public partial class ReqCardInfo : IExtensible {
    public ReqCardInfo() {}
    private int _type;
    /// <summary>
    /// ReqCardInfo and ReqBuyCard share this one-field layout, a required type at field 1; they
    /// differ only by eMsgID, 133201 against 133202.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=133201)]
      eMsgID = 133201    }
  }

  [Serializable, ProtoContract(Name = @"ReqBuyCard")]
  public partial class ReqBuyCard : IExtensible {
    public ReqBuyCard() {}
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
      [ProtoEnum(Name=@"eMsgID", Value=133202)]
      eMsgID = 133202    }
  }

  [Serializable, ProtoContract(Name = @"FuncSwitchInfo")]
  public partial class FuncSwitchInfo : IExtensible {
    public FuncSwitchInfo() {}
    private int _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private bool _open = default(bool);
    /// <summary>
    /// open false and type 0 are both left out, so a switch whose values are all default encodes as
    /// its id alone; for example, id 4 gives 08 04.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"open", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool open {
      get { return _open; }
      set { _open = value; }
    }
    private int _type = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResFunctionSwitch")]
  public partial class ResFunctionSwitch : IExtensible {
    public ResFunctionSwitch() {}
    /// <summary>
    /// Read-only list filled by protobuf-net, one FuncSwitchInfo for each field-1 entry; an empty
    /// list sends an empty body.
    /// </summary>
    private readonly List<FuncSwitchInfo> _funcs = new List<FuncSwitchInfo>();
    [ProtoMember(1, Name = @"funcs", DataFormat = DataFormat.Default)]
    public List<FuncSwitchInfo> funcs {
      get { return _funcs; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=134101)]
      eMsgID = 134101    }
  }

}
