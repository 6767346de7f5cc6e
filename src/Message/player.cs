// Protocol messages: player profile and reports. Ids: 1171NN server to client, 1172NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"BattleReport")]
  public partial class BattleReport : IExtensible {
    /// <summary>
    /// All seven fields are optional with zero defaults, so a report whose values are all 0 or
    /// false encodes to zero bytes; it has no MsgID and travels only inside ResBattleReport.report.
    /// </summary>
    public BattleReport() {}
    private int _type = default(int);
    /// <summary>
    /// Zero-default int fields such as type, heroId and the counts below are written only when
    /// non-zero; type 2 adds 08 02.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    private int _heroId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private bool _win = default(bool);
    /// <summary>
    /// win true adds 18 01, and false adds nothing.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name = @"win", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool win {
      get { return _win; }
      set { _win = value; }
    }
    private int _killCount = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"killCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int killCount {
      get { return _killCount; }
      set { _killCount = value; }
    }
    private int _helpCount = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"helpCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int helpCount {
      get { return _helpCount; }
      set { _helpCount = value; }
    }
    private int _lockCount = default(int);
    [ProtoMember(6, IsRequired = false, Name = @"lockCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int lockCount {
      get { return _lockCount; }
      set { _lockCount = value; }
    }
    private int _time = default(int);
    /// <summary>
    /// time is an int sent as a varint under tag 38: 3600 becomes 38 90 1C, since 3600 splits into
    /// the 7-bit groups 16 and 28.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int time {
      get { return _time; }
      set { _time = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Keeps fields this contract does not declare, so they are written back out if the object is
    /// encoded again.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"MostUsedHero")]
  public partial class MostUsedHero : IExtensible {
    public MostUsedHero() {}
    private int _heroId;
    /// <summary>
    /// heroId is required and always written, even as 0, while totalCount and winCount are left out
    /// at 0; heroId 7 with totalCount 10 and winCount 0 gives 08 07 10 0A.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _totalCount = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"totalCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int totalCount {
      get { return _totalCount; }
      set { _totalCount = value; }
    }
    private int _winCount = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"winCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int winCount {
      get { return _winCount; }
      set { _winCount = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ReqPlayerInfo")]
  public partial class ReqPlayerInfo : IExtensible {
    public ReqPlayerInfo() {}
    private long _roleId;
    /// <summary>
    /// OP.C2S.Range_LookPlayerInfo takes this message's id, 117201, and OP.S2C.Range_LookPlayerInfo
    /// pairs it with ResLookPlayerInfo, 117101. roleId is a long, so ids above int.MaxValue still
    /// fit, while a negative one takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117201)]
      eMsgID = 117201    }
  }

  [Serializable, ProtoContract(Name = @"ResLookPlayerInfo")]
  public partial class ResLookPlayerInfo : IExtensible {
    public ResLookPlayerInfo() {}
    private long _roleId;
    /// <summary>
    /// roleId is the only required field. Every other field falls back to its initializer when
    /// absent: empty strings, zeros, or a null voice.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// The string fields start as string.Empty to match DefaultValue(""), so an unsent name reads
    /// as "" and not null, and an empty name is not written.
    /// </summary>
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
    private int _sex = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int sex {
      get { return _sex; }
      set { _sex = value; }
    }
    private string _region = string.Empty;
    [ProtoMember(5, IsRequired = false, Name = @"region", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string region {
      get { return _region; }
      set { _region = value; }
    }
    private string _sign = string.Empty;
    [ProtoMember(6, IsRequired = false, Name = @"sign", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string sign {
      get { return _sign; }
      set { _sign = value; }
    }
    private byte[] _voice = null;
    /// <summary>
    /// voice starts null, and DefaultValue(null) keeps a null array off the wire; a set array is
    /// written as tag 3A, its length, then its bytes.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = @"voice", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public byte[] voice {
      get { return _voice; }
      set { _voice = value; }
    }
    private int _headId = default(int);
    [ProtoMember(8, IsRequired = false, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    private string _headUrl = string.Empty;
    [ProtoMember(9, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    private int _headType = default(int);
    [ProtoMember(10, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headType {
      get { return _headType; }
      set { _headType = value; }
    }
    private int _friends = default(int);
    [ProtoMember(11, IsRequired = false, Name = @"friends", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int friends {
      get { return _friends; }
      set { _friends = value; }
    }
    private int _becareds = default(int);
    [ProtoMember(12, IsRequired = false, Name = @"becareds", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int becareds {
      get { return _becareds; }
      set { _becareds = value; }
    }
    private int _totalCount = default(int);
    [ProtoMember(13, IsRequired = false, Name = @"totalCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int totalCount {
      get { return _totalCount; }
      set { _totalCount = value; }
    }
    private int _winRate = default(int);
    /// <summary>
    /// winRate is carried as an int, so no fractional part crosses the wire.
    /// </summary>
    [ProtoMember(14, IsRequired = false, Name = @"winRate", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int winRate {
      get { return _winRate; }
      set { _winRate = value; }
    }
    private int _mvp = default(int);
    [ProtoMember(15, IsRequired = false, Name = @"mvp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int mvp {
      get { return _mvp; }
      set { _mvp = value; }
    }
    private int _help = default(int);
    /// <summary>
    /// Field numbers from 16 up need two-byte tags: help is written under 80 01 and ace under 88
    /// 01, while mvp at 15 still fits in the single byte 78.
    /// </summary>
    [ProtoMember(16, IsRequired = false, Name = @"help", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int help {
      get { return _help; }
      set { _help = value; }
    }
    private int _ace = default(int);
    [ProtoMember(17, IsRequired = false, Name = @"ace", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int ace {
      get { return _ace; }
      set { _ace = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117101)]
      eMsgID = 117101    }
  }

  [Serializable, ProtoContract(Name = @"ReqChangePlayerName")]
  public partial class ReqChangePlayerName : IExtensible {
    public ReqChangePlayerName() {}
    private string _name;
    /// <summary>
    /// ResChangePlayerName uses the same field number and type for name, so a given name encodes to
    /// identical bytes in both; only the id, 117202 against 117102, tells them apart.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117202)]
      eMsgID = 117202    }
  }

  [Serializable, ProtoContract(Name = @"ResChangePlayerName")]
  public partial class ResChangePlayerName : IExtensible {
    public ResChangePlayerName() {}
    private string _name;
    [ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117102)]
      eMsgID = 117102    }
  }

  [Serializable, ProtoContract(Name = @"ReqChangePlayerSignature")]
  public partial class ReqChangePlayerSignature : IExtensible {
    public ReqChangePlayerSignature() {}
    private string _content;
    /// <summary>
    /// Same layout as ResChangePlayerSignature, a required string content at field 1; only the ids
    /// 117203 and 117103 differ.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117203)]
      eMsgID = 117203    }
  }

  [Serializable, ProtoContract(Name = @"ResChangePlayerSignature")]
  public partial class ResChangePlayerSignature : IExtensible {
    public ResChangePlayerSignature() {}
    private string _content;
    [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117103)]
      eMsgID = 117103    }
  }

  [Serializable, ProtoContract(Name = @"ReqChangePlayerSex")]
  public partial class ReqChangePlayerSex : IExtensible {
    /// <summary>
    /// Carries no fields, so the body is empty; the sex value appears only in ResChangePlayerSex.
    /// </summary>
    public ReqChangePlayerSex() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117204)]
      eMsgID = 117204    }
  }

  [Serializable, ProtoContract(Name = @"ResChangePlayerSex")]
  public partial class ResChangePlayerSex : IExtensible {
    public ResChangePlayerSex() {}
    private int _sex;
    /// <summary>
    /// Required, so sex 0 is still written, as 08 00.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    public int sex {
      get { return _sex; }
      set { _sex = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117104)]
      eMsgID = 117104    }
  }

  [Serializable, ProtoContract(Name = @"ReqUploadVoice")]
  public partial class ReqUploadVoice : IExtensible {
    public ReqUploadVoice() {}
    private byte[] _voice;
    /// <summary>
    /// Required here, whereas ResLookPlayerInfo.voice at field 7 is optional with a null default;
    /// both are length-delimited bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"voice", DataFormat = DataFormat.Default)]
    public byte[] voice {
      get { return _voice; }
      set { _voice = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117205)]
      eMsgID = 117205    }
  }

  [Serializable, ProtoContract(Name = @"ResUploadVoice")]
  public partial class ResUploadVoice : IExtensible {
    public ResUploadVoice() {}
    private bool _result;
    /// <summary>
    /// Required bool: false is still written, as 08 00, so the reader gets an explicit false and
    /// not a missing field.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
    public bool result {
      get { return _result; }
      set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117105)]
      eMsgID = 117105    }
  }

  [Serializable, ProtoContract(Name = @"ReqChangeHeadId")]
  public partial class ReqChangeHeadId : IExtensible {
    public ReqChangeHeadId() {}
    private int _headId;
    /// <summary>
    /// ReqChangeHeadId and ResChangeHeadId share this layout, a required headId at field 1; headId
    /// 5 encodes as 08 05 in both.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117206)]
      eMsgID = 117206    }
  }

  [Serializable, ProtoContract(Name = @"ResChangeHeadId")]
  public partial class ResChangeHeadId : IExtensible {
    public ResChangeHeadId() {}
    private int _headId;
    [ProtoMember(1, IsRequired = true, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117106)]
      eMsgID = 117106    }
  }

  [Serializable, ProtoContract(Name = @"ReqBattleReport")]
  public partial class ReqBattleReport : IExtensible {
    public ReqBattleReport() {}
    private long _roleId;
    /// <summary>
    /// OP.C2S.Range_BattleReport maps to this id, 117207, and OP.S2C.Range_BattleReport pairs it
    /// with ResBattleReport, 117107.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117207)]
      eMsgID = 117207    }
  }

  [Serializable, ProtoContract(Name = @"ResBattleReport")]
  public partial class ResBattleReport : IExtensible {
    public ResBattleReport() {}
    private readonly List<BattleReport> _report = new List<BattleReport>();
    /// <summary>
    /// Each BattleReport is its own field-1 entry, written as 0A, its length and its body; an
    /// all-default report has length 0, so it is sent as 0A 00 and still adds one element to the
    /// list.
    /// </summary>
    [ProtoMember(1, Name = @"report", DataFormat = DataFormat.Default)]
    public List<BattleReport> report {
      get { return _report; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117107)]
      eMsgID = 117107    }
  }

  [Serializable, ProtoContract(Name = @"ReqHeroReport")]
  public partial class ReqHeroReport : IExtensible {
    public ReqHeroReport() {}
    private long _roleId;
    /// <summary>
    /// OP.C2S.Range_HeroReport maps to this id, 117208, and OP.S2C.Range_HeroReport pairs it with
    /// ResHeroReport, 117108.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117208)]
      eMsgID = 117208    }
  }

  [Serializable, ProtoContract(Name = @"ResHeroReport")]
  public partial class ResHeroReport : IExtensible {
    public ResHeroReport() {}
    /// <summary>
    /// Repeated MostUsedHero under field 1, filled by protobuf-net on read; since each entry always
    /// carries its required heroId, no entry encodes to zero bytes.
    /// </summary>
    private readonly List<MostUsedHero> _mostUsedHero = new List<MostUsedHero>();
    [ProtoMember(1, Name = @"mostUsedHero", DataFormat = DataFormat.Default)]
    public List<MostUsedHero> mostUsedHero {
      get { return _mostUsedHero; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117108)]
      eMsgID = 117108    }
  }

  [Serializable, ProtoContract(Name = @"ReqQuerySimpleInfo")]
  public partial class ReqQuerySimpleInfo : IExtensible {
    public ReqQuerySimpleInfo() {}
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
      [ProtoEnum(Name=@"eMsgID", Value=117209)]
      eMsgID = 117209    }
  }

  [Serializable, ProtoContract(Name = @"ResSimpleInfo")]
  public partial class ResSimpleInfo : IExtensible {
    public ResSimpleInfo() {}
    private long _roleId;
    /// <summary>
    /// Fields 1 to 5 match ResLookPlayerInfo, but the numbering then shifts: headId is 6 here
    /// against 8 there, headUrl 7 against 9, and headType 8 against 10. Decoding one message as the
    /// other would misread fields 6 to 8.
    /// </summary>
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
    private int _sex = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int sex {
      get { return _sex; }
      set { _sex = value; }
    }
    private string _region = string.Empty;
    [ProtoMember(5, IsRequired = false, Name = @"region", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string region {
      get { return _region; }
      set { _region = value; }
    }
    private int _headId = default(int);
    [ProtoMember(6, IsRequired = false, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    private string _headUrl = string.Empty;
    [ProtoMember(7, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    private int _headType = default(int);
    [ProtoMember(8, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headType {
      get { return _headType; }
      set { _headType = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117109)]
      eMsgID = 117109    }
  }

  [Serializable, ProtoContract(Name = @"ReqUseCode")]
  public partial class ReqUseCode : IExtensible {
    public ReqUseCode() {}
    private string _code;
    /// <summary>
    /// Required string that starts null, since it has no initializer.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.Default)]
    public string code {
      get { return _code; }
      set { _code = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117210)]
      eMsgID = 117210    }
  }

  [Serializable, ProtoContract(Name = @"ResUseCode")]
  public partial class ResUseCode : IExtensible {
    public ResUseCode() {}
    private bool _result;
    /// <summary>
    /// Same shape as ResUploadVoice: a required bool at field 1, where false is still sent as 08
    /// 00.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"result", DataFormat = DataFormat.Default)]
    public bool result {
      get { return _result; }
      set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117110)]
      eMsgID = 117110    }
  }

  [Serializable, ProtoContract(Name = @"ResPveGoldRemain")]
  public partial class ResPveGoldRemain : IExtensible {
    public ResPveGoldRemain() {}
    private int _gold;
    /// <summary>
    /// Required, so a gold value of 0 is still sent, as 08 00.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117111)]
      eMsgID = 117111    }
  }

  [Serializable, ProtoContract(Name = @"ResUpdateHeroLevelInfo")]
  public partial class ResUpdateHeroLevelInfo : IExtensible {
    public ResUpdateHeroLevelInfo() {}
    private int _heroId;
    /// <summary>
    /// heroId is always written, while level and exp are left out at 0 and read back as 0; heroId 3
    /// with level 0 and exp 250 encodes as 08 03 18 FA 01.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"heroId", DataFormat = DataFormat.TwosComplement)]
    public int heroId {
      get { return _heroId; }
      set { _heroId = value; }
    }
    private int _level = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117112)]
      eMsgID = 117112    }
  }

  [Serializable, ProtoContract(Name = @"ReqUploadHeadIcon")]
  public partial class ReqUploadHeadIcon : IExtensible {
    public ReqUploadHeadIcon() {}
    private string _headUrl;
    /// <summary>
    /// Required string that starts null, since it has no initializer.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"headUrl", DataFormat = DataFormat.Default)]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117213)]
      eMsgID = 117213    }
  }

  [Serializable, ProtoContract(Name = @"ReqUpdateMapPosition")]
  public partial class ReqUpdateMapPosition : IExtensible {
    public ReqUpdateMapPosition() {}
    private string _region = string.Empty;
    /// <summary>
    /// region is left out when empty and reads back as string.Empty.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"region", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string region {
      get { return _region; }
      set { _region = value; }
    }
    private double _longitude = default(double);
    /// <summary>
    /// A double in eight fixed bytes, little-endian: longitude goes under tag 11 and latitude under
    /// tag 19. A coordinate of exactly 0.0 equals the default and is left out, which reads back as
    /// the same 0.0.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"longitude", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(double))]
    public double longitude {
      get { return _longitude; }
      set { _longitude = value; }
    }
    private double _latitude = default(double);
    [ProtoMember(3, IsRequired = false, Name = @"latitude", DataFormat = DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(double))]
    public double latitude {
      get { return _latitude; }
      set { _latitude = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117214)]
      eMsgID = 117214    }
  }

  [Serializable, ProtoContract(Name = @"ReqEnterBackPage")]
  public partial class ReqEnterBackPage : IExtensible {
    /// <summary>
    /// Carries no fields, so the eMsgID, 117215, is the whole message.
    /// </summary>
    public ReqEnterBackPage() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117215)]
      eMsgID = 117215    }
  }

  [Serializable, ProtoContract(Name = @"ReqShareSuc")]
  public partial class ReqShareSuc : IExtensible {
    /// <summary>
    /// Carries no fields, so the eMsgID, 117216, is the whole message.
    /// </summary>
    public ReqShareSuc() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117216)]
      eMsgID = 117216    }
  }

}
