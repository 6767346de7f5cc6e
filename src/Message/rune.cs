// Protocol messages: runes. Ids: 1091NN server to client, 1092NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"ResRuneBagInfo")]
  public partial class ResRuneBagInfo : IExtensible {
    /// <summary>
    /// The list is readonly with no setter, so decoding fills the existing instance. A reused
    /// object collects rows across decodes unless it is cleared.
    /// </summary>
    public ResRuneBagInfo() {}
    /// <summary>
    /// As a repeated field, an empty bag writes no field 1 at all and decodes to an empty list, not
    /// null.
    /// </summary>
    private readonly List<Com.Proto.RuneInfo> _runes = new List<Com.Proto.RuneInfo>();
    [ProtoMember(1, Name = @"runes", DataFormat = DataFormat.Default)]
    public List<Com.Proto.RuneInfo> runes {
      get { return _runes; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=109101)]
      eMsgID = 109101    }
  }

  [Serializable, ProtoContract(Name = @"ResUpdateHeroRune")]
  public partial class ResUpdateHeroRune : IExtensible {
    /// <summary>
    /// heroId is required, and holes lists the hero's slots, each with an optional runeId that is
    /// omitted when 0.
    /// </summary>
    public ResUpdateHeroRune() {}
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// RuneHoleInfo is nested in this class, so it is a separate contract from HeroInfo.SuneObj.
    /// Both pair a required holeId in field 1 with an optional int in field 2, both encoded the
    /// same way, so the bytes of one decode as the other.
    /// </summary>
    private readonly List<RuneHoleInfo> _holes = new List<RuneHoleInfo>();
    [ProtoMember(2, Name = @"holes", DataFormat = DataFormat.Default)]
    public List<RuneHoleInfo> holes {
      get { return _holes; }
    }
    [Serializable, ProtoContract(Name = @"RuneHoleInfo")]
    public partial class RuneHoleInfo : IExtensible {
      public RuneHoleInfo() {}
      private int _holeId;
      [ProtoMember(1, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
      public int holeId {
        get { return _holeId; }
        set { _holeId = value; }
      }
      /// <summary>
      /// A runeId of 0 is not written. A slot entry with holeId 2 and runeId 0 encodes as field 1
      /// only and decodes back with runeId 0.
      /// </summary>
      private int _runeId = default(int);
      [ProtoMember(2, IsRequired = false, Name = @"runeId", DataFormat = DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int runeId {
        get { return _runeId; }
        set { _runeId = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    /// <summary>
    /// The outer class and its nested RuneHoleInfo each keep their own extension buffer, so unknown
    /// fields are kept at both levels.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=109102)]
      eMsgID = 109102    }
  }

  [Serializable, ProtoContract(Name = @"ResUpdateSune")]
  public partial class ResUpdateSune : IExtensible {
    /// <summary>
    /// This has the same shape as ResRuneBagInfo, a single repeated RuneInfo list in field 1, under
    /// id 109103. Without the id, the two bodies cannot be told apart on the wire.
    /// </summary>
    public ResUpdateSune() {}
    private readonly List<Com.Proto.RuneInfo> _runes = new List<Com.Proto.RuneInfo>();
    [ProtoMember(1, Name = @"runes", DataFormat = DataFormat.Default)]
    public List<Com.Proto.RuneInfo> runes {
      get { return _runes; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=109103)]
      eMsgID = 109103    }
  }

  [Serializable, ProtoContract(Name = @"ReqInsertSune")]
  public partial class ReqInsertSune : IExtensible {
    /// <summary>
    /// All three fields are required, so each is written even at 0. A request for hole 0 still
    /// carries holeId explicitly.
    /// </summary>
    public ReqInsertSune() {}
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _holeId;
    [ProtoMember(2, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
    public int holeId {
      get { return _holeId; }
      set { _holeId = value; }
    }
    private int _runeId;
    [ProtoMember(3, IsRequired = true, Name = @"runeId", DataFormat = DataFormat.TwosComplement)]
    public int runeId {
      get { return _runeId; }
      set { _runeId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=109202)]
      eMsgID = 109202    }
  }

  [Serializable, ProtoContract(Name = @"ReqCancellSune")]
  public partial class ReqCancellSune : IExtensible {
    public ReqCancellSune() {}
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    /// <summary>
    /// holeIds sets no IsPacked, so each id is written with its own tag and varint. Three holes
    /// cost three field-2 tags rather than one length-prefixed block, and a negative id takes ten
    /// bytes.
    /// </summary>
    private readonly List<int> _holeIds = new List<int>();
    [ProtoMember(2, Name = @"holeIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> holeIds {
      get { return _holeIds; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=109203)]
      eMsgID = 109203    }
  }

  [Serializable, ProtoContract(Name = @"ReqSellSune")]
  public partial class ReqSellSune : IExtensible {
    public ReqSellSune() {}
    private int _runeId;
    [ProtoMember(1, IsRequired = true, Name = @"runeId", DataFormat = DataFormat.TwosComplement)]
    public int runeId {
      get { return _runeId; }
      set { _runeId = value; }
    }
    /// <summary>
    /// count is optional with a default of 0, so a request with count 0 sends runeId alone and the
    /// receiver reads 0.
    /// </summary>
    private int _count = default(int);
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
      [ProtoEnum(Name=@"eMsgID", Value=109204)]
      eMsgID = 109204    }
  }

  [Serializable, ProtoContract(Name = @"ReqSellSuneMore")]
  public partial class ReqSellSuneMore : IExtensible {
    public ReqSellSuneMore() {}
    /// <summary>
    /// The list holds only rune ids with no count per id. Like holeIds, it is unpacked, and an
    /// empty list encodes to an empty body.
    /// </summary>
    private readonly List<int> _runeIds = new List<int>();
    [ProtoMember(1, Name = @"runeIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> runeIds {
      get { return _runeIds; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=109205)]
      eMsgID = 109205    }
  }

  [Serializable, ProtoContract(Name = @"ReqUnLockRune")]
  public partial class ReqUnLockRune : IExtensible {
    /// <summary>
    /// heroId and holeId are both required. ResUnLockRuneRes carries the same two fields with the
    /// same tags and encoding.
    /// </summary>
    public ReqUnLockRune() {}
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _holeId;
    [ProtoMember(2, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
    public int holeId {
      get { return _holeId; }
      set { _holeId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=109206)]
      eMsgID = 109206    }
  }

  [Serializable, ProtoContract(Name = @"ResUnLockRuneRes")]
  public partial class ResUnLockRuneRes : IExtensible {
    /// <summary>
    /// This repeats ReqUnLockRune's heroId and holeId, so for equal values its body is the same
    /// bytes as that request's. Only the id 109106 tells them apart, which shares the trailing 06
    /// with 109206.
    /// </summary>
    public ResUnLockRuneRes() {}
    private int _heroId;
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _holeId;
    [ProtoMember(2, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
    public int holeId {
      get { return _holeId; }
      set { _holeId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=109106)]
      eMsgID = 109106    }
  }

}
