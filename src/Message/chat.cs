// Protocol messages: chat. Ids: 1041NN server to client, 1042NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  /// <summary>
  /// Only the numbers in Value go on the wire, so members may be declared in any order, as TEAM = 3
  /// before PRIVATE = 2 shows, but changing a number breaks peers that still use the old one.
  /// </summary>
  [ProtoContract(Name=@"ChatType")]
  public enum ChatType {
    [ProtoEnum(Name=@"WORLD", Value=1)]
    WORLD = 1,
    [ProtoEnum(Name=@"TEAM", Value=3)]
    TEAM = 3,
    [ProtoEnum(Name=@"PRIVATE", Value=2)]
    PRIVATE = 2,
    [ProtoEnum(Name=@"GROUP", Value=4)]
    GROUP = 4,
    [ProtoEnum(Name=@"GUILD", Value=5)]
    GUILD = 5,
    [ProtoEnum(Name=@"SysTem", Value=6)]
    SysTem = 6
  }

  /// <summary>
  /// Numbering starts at 1, so default(ChatCellType), which is 0, is not a member; fields of this
  /// type therefore start from an explicit member instead of the default.
  /// </summary>
  [ProtoContract(Name=@"ChatCellType")]
  public enum ChatCellType {
    [ProtoEnum(Name=@"WORD", Value=1)]
    WORD = 1,
    [ProtoEnum(Name=@"VOICE", Value=2)]
    VOICE = 2,
    [ProtoEnum(Name=@"SYSTEM", Value=3)]
    SYSTEM = 3
  }

  /// <summary>
  /// As in the other enums of this file, 0 is not a member, so a ServiceTipType field left
  /// untouched holds a value outside this list.
  /// </summary>
  [ProtoContract(Name=@"ServiceTipType")]
  public enum ServiceTipType {
    [ProtoEnum(Name=@"NORMAL", Value=1)]
    NORMAL = 1,
    [ProtoEnum(Name=@"WARN", Value=2)]
    WARN = 2,
    [ProtoEnum(Name=@"ERR", Value=3)]
    ERR = 3,
    [ProtoEnum(Name=@"RUNHORSE", Value=4)]
    RUNHORSE = 4,
    [ProtoEnum(Name=@"UP", Value=5)]
    UP = 5,
    [ProtoEnum(Name=@"POPWINDOW", Value=6)]
    POPWINDOW = 6
  }

  [Serializable, ProtoContract(Name = @"ChatCellData")]
  public partial class ChatCellData : IExtensible {
    public ChatCellData() {}
    /// <summary>
    /// Starts at WORD and DefaultValue names WORD too, so a WORD cell omits field 1 and any reader
    /// that finds it missing gets WORD back.
    /// </summary>
    private ChatCellType _type = ChatCellType.WORD;
    [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(ChatCellType.WORD)]
    public ChatCellType type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Sub-message fields start null and a null one is not written; a reader that gets no field 2
    /// leaves playerData null, so code reading it must check for null.
    /// </summary>
    private ChatPlayerData _playerData = null;
    [ProtoMember(2, IsRequired = false, Name = @"playerData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ChatPlayerData playerData {
      get { return _playerData; }
      set { _playerData = value; }
    }
    private ChatToPlayerData _toData = null;
    [ProtoMember(3, IsRequired = false, Name = @"toData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ChatToPlayerData toData {
      get { return _toData; }
      set { _toData = value; }
    }
    private ChatGroupData _groupData = null;
    [ProtoMember(4, IsRequired = false, Name = @"groupData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ChatGroupData groupData {
      get { return _groupData; }
      set { _groupData = value; }
    }
    /// <summary>
    /// The type field and the word, voice and systemData slots are independent optional fields;
    /// nothing in this class ties which slot is filled to the value of type.
    /// </summary>
    private ChatWordCellData _word = null;
    [ProtoMember(5, IsRequired = false, Name = @"word", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ChatWordCellData word {
      get { return _word; }
      set { _word = value; }
    }
    /// <summary>
    /// voice follows the same rule as playerData: null means not written, and a missing field 6
    /// leaves it null after reading.
    /// </summary>
    private ChatVoiceCellData _voice = null;
    [ProtoMember(6, IsRequired = false, Name = @"voice", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public ChatVoiceCellData voice {
      get { return _voice; }
      set { _voice = value; }
    }
    /// <summary>
    /// Starts as the empty string, matching DefaultValue(""), so an empty systemData is omitted and
    /// reads back empty rather than null.
    /// </summary>
    private string _systemData = string.Empty;
    [ProtoMember(7, IsRequired = false, Name = @"systemData", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string systemData {
      get { return _systemData; }
      set { _systemData = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ChatPlayerData")]
  public partial class ChatPlayerData : IExtensible {
    public ChatPlayerData() {}
    /// <summary>
    /// Required, so written even when 0; unlike the optional fields below it has no initializer and
    /// starts at 0.
    /// </summary>
    private long _roldId;
    [ProtoMember(1, IsRequired = true, Name = @"roldId", DataFormat = DataFormat.TwosComplement)]
    public long roldId {
      get { return _roldId; }
      set { _roldId = value; }
    }
    private string _name = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// sex, headId, headType and rankValue all default to 0, so a 0 in any of them is left off the
    /// wire and a reader cannot tell an explicit 0 from an absent field.
    /// </summary>
    private int _sex = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int sex {
      get { return _sex; }
      set { _sex = value; }
    }
    private int _headId = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    /// <summary>
    /// headUrl starts empty to match DefaultValue, so an empty URL is not sent and a reader gets
    /// the empty string, not null.
    /// </summary>
    private string _headUrl = string.Empty;
    [ProtoMember(5, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    private int _headType = default(int);
    [ProtoMember(6, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headType {
      get { return _headType; }
      set { _headType = value; }
    }
    private int _rankValue = default(int);
    [ProtoMember(7, IsRequired = false, Name = @"rankValue", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int rankValue {
      get { return _rankValue; }
      set { _rankValue = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ChatToPlayerData")]
  public partial class ChatToPlayerData : IExtensible {
    public ChatToPlayerData() {}
    /// <summary>
    /// toRoleId is required, so it is written even when 0, while the other fields of the recipient
    /// are optional and dropped when they hold their defaults.
    /// </summary>
    private long _toRoleId;
    [ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = DataFormat.TwosComplement)]
    public long toRoleId {
      get { return _toRoleId; }
      set { _toRoleId = value; }
    }
    private string _toName = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"toName", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string toName {
      get { return _toName; }
      set { _toName = value; }
    }
    private int _headId = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    private string _headUrl = string.Empty;
    [ProtoMember(4, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    /// <summary>
    /// headType and toRankValue follow the same rule as in ChatPlayerData: 0 is not written, so a 0
    /// and an absent value read back the same.
    /// </summary>
    private int _headType = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headType {
      get { return _headType; }
      set { _headType = value; }
    }
    private int _toRankValue = default(int);
    [ProtoMember(6, IsRequired = false, Name = @"toRankValue", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int toRankValue {
      get { return _toRankValue; }
      set { _toRankValue = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ChatGroupData")]
  public partial class ChatGroupData : IExtensible {
    public ChatGroupData() {}
    /// <summary>
    /// The only field and required, so a ChatGroupData always carries roomId on the wire, including
    /// a roomId of 0.
    /// </summary>
    private long _roomId;
    [ProtoMember(1, IsRequired = true, Name = @"roomId", DataFormat = DataFormat.TwosComplement)]
    public long roomId {
      get { return _roomId; }
      set { _roomId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ChatWordCellData")]
  public partial class ChatWordCellData : IExtensible {
    public ChatWordCellData() {}
    /// <summary>
    /// No initializer: content starts null, unlike the optional strings in this file that start
    /// empty, so set it before the cell is written.
    /// </summary>
    private string _content;
    [ProtoMember(1, IsRequired = true, Name = @"content", DataFormat = DataFormat.Default)]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ChatVoiceCellData")]
  public partial class ChatVoiceCellData : IExtensible {
    public ChatVoiceCellData() {}
    /// <summary>
    /// Raw bytes sent length-delimited as one field; the array starts null and nothing in this
    /// class limits its size.
    /// </summary>
    private byte[] _voice;
    [ProtoMember(1, IsRequired = true, Name = @"voice", DataFormat = DataFormat.Default)]
    public byte[] voice {
      get { return _voice; }
      set { _voice = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ReqSendChatInfo")]
  public partial class ReqSendChatInfo : IExtensible {
    public ReqSendChatInfo() {}
    /// <summary>
    /// No initializer, so type starts at 0, which names no ChatType member; set it before sending.
    /// </summary>
    private ChatType _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public ChatType type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Required sub-message holding the cell; it starts null, so a caller must assign one before
    /// sending.
    /// </summary>
    private ChatCellData _data;
    [ProtoMember(2, IsRequired = true, Name = @"data", DataFormat = DataFormat.Default)]
    public ChatCellData data {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 104201 sits in the 1042NN band, so this is a client request; ResChatInfoRes below has the
      /// same two fields under 104101, in the server-to-client band.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=104201)]
      eMsgID = 104201    }
  }

  [Serializable, ProtoContract(Name = @"ResChatInfoRes")]
  public partial class ResChatInfoRes : IExtensible {
    public ResChatInfoRes() {}
    private ChatType _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public ChatType type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Same tag 2 and same ChatCellData type as in ReqSendChatInfo, so a cell built for one message
    /// can be assigned to the other as it is.
    /// </summary>
    private ChatCellData _data;
    [ProtoMember(2, IsRequired = true, Name = @"data", DataFormat = DataFormat.Default)]
    public ChatCellData data {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=104101)]
      eMsgID = 104101    }
  }

  [Serializable, ProtoContract(Name = @"ReqChatRead")]
  public partial class ReqChatRead : IExtensible {
    /// <summary>
    /// No fields at all: the body serializes to zero bytes, so the message id alone carries the
    /// request.
    /// </summary>
    public ReqChatRead() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=104202)]
      eMsgID = 104202    }
  }

  [Serializable, ProtoContract(Name = @"ResSystemInfo")]
  public partial class ResSystemInfo : IExtensible {
    public ResSystemInfo() {}
    /// <summary>
    /// Required, so the tip type is always written; like ChatType, it starts at 0, outside
    /// ServiceTipType, until it is set.
    /// </summary>
    private ServiceTipType _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public ServiceTipType type {
      get { return _type; }
      set { _type = value; }
    }
    private string _content = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// runhorseSpeed defaults to 0 and is then omitted; nothing in this class ties it to the
    /// RUNHORSE type, so it may arrive with any tip type.
    /// </summary>
    private int _runhorseSpeed = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"runhorseSpeed", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int runhorseSpeed {
      get { return _runhorseSpeed; }
      set { _runhorseSpeed = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 104103 is in the 1041NN band, a server-to-client message numbered after 104101.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=104103)]
      eMsgID = 104103    }
  }

}
