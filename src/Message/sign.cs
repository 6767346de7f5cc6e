// Protocol messages: sign-in. Ids: 1111NN server to client, 1112NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"SignInfo")]
  public partial class SignInfo : IExtensible {
    /// <summary>
    /// Element type of ResSignInfo.signInfo; protobuf-net builds each entry through this
    /// parameterless constructor when reading.
    /// </summary>
    public SignInfo() {}
    private int _id;
    /// <summary>
    /// IsRequired makes protobuf-net write id even when it is 0; TwosComplement is a plain varint,
    /// so a negative id takes ten bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _state = default(int);
    /// <summary>
    /// Optional with default 0: protobuf-net leaves state off the wire when it is 0 and yields 0
    /// when it is absent, so a sent 0 and a missing field read the same.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int state {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Fields this contract does not know are kept in extensionObject, which is created only when
    /// createIfMissing is true, and are written again on serialization, so passing a message on
    /// does not drop them.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"NewPlayerSignInfo")]
  public partial class NewPlayerSignInfo : IExtensible {
    /// <summary>
    /// Field for field the same wire layout as SignInfo, but a separate contract, used as the
    /// element of ResNewPlayerSignInfo.newSignInfo.
    /// </summary>
    public NewPlayerSignInfo() {}
    private int _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _state = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int state {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Same lazily created store for unknown fields as in SignInfo.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResSignInfo")]
  public partial class ResSignInfo : IExtensible {
    public ResSignInfo() {}
    private int _curDay = default(int);
    /// <summary>
    /// curDay follows the same optional rule as SignInfo.state, so day 0 is not sent and an absent
    /// curDay reads as 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"curDay", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curDay {
      get { return _curDay; }
      set { _curDay = value; }
    }
    /// <summary>
    /// The list has only a getter; protobuf-net fills it with Add, so reading into an instance that
    /// already has entries appends to them, and an empty list writes nothing.
    /// </summary>
    private readonly List<SignInfo> _signInfo = new List<SignInfo>();
    [ProtoMember(2, Name = @"signInfo", DataFormat = DataFormat.Default)]
    public List<SignInfo> signInfo {
      get { return _signInfo; }
    }
    private readonly List<int> _rewardId = new List<int>();
    /// <summary>
    /// Not packed: each reward id is written as its own field-3 varint with its own tag, in list
    /// order.
    /// </summary>
    [ProtoMember(3, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
    public List<int> rewardId {
      get { return _rewardId; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=111101)]
      eMsgID = 111101    }
  }

  [Serializable, ProtoContract(Name = @"ReqSign")]
  public partial class ReqSign : IExtensible {
    public ReqSign() {}
    private int _type;
    /// <summary>
    /// Required, so a type of 0 is still written; nothing here checks its range.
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
      /// <summary>
      /// Shares the suffix 02 with ResSign's 111102 in the server-to-client range.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=111202)]
      eMsgID = 111202    }
  }

  [Serializable, ProtoContract(Name = @"ResSign")]
  public partial class ResSign : IExtensible {
    public ResSign() {}
    private int _signDay;
    /// <summary>
    /// Required, so the reply always carries signDay, including a value of 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"signDay", DataFormat = DataFormat.TwosComplement)]
    public int signDay {
      get { return _signDay; }
      set { _signDay = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=111102)]
      eMsgID = 111102    }
  }

  [Serializable, ProtoContract(Name = @"ResNewPlayerSignInfo")]
  public partial class ResNewPlayerSignInfo : IExtensible {
    public ResNewPlayerSignInfo() {}
    private int _curDay = default(int);
    /// <summary>
    /// Optional like ResSignInfo.curDay: 0 is omitted and an absent value reads as 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"curDay", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int curDay {
      get { return _curDay; }
      set { _curDay = value; }
    }
    private readonly List<NewPlayerSignInfo> _newSignInfo = new List<NewPlayerSignInfo>();
    /// <summary>
    /// Getter-only list of NewPlayerSignInfo entries, appended to on read and omitted when empty.
    /// </summary>
    [ProtoMember(2, Name = @"newSignInfo", DataFormat = DataFormat.Default)]
    public List<NewPlayerSignInfo> newSignInfo {
      get { return _newSignInfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=111103)]
      eMsgID = 111103    }
  }

  [Serializable, ProtoContract(Name = @"ReqGetNewPlayerReward")]
  public partial class ReqGetNewPlayerReward : IExtensible {
    public ReqGetNewPlayerReward() {}
    private int _id;
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// Suffix 04 matches ResGetNewPlayerReward's 111104.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=111204)]
      eMsgID = 111204    }
  }

  [Serializable, ProtoContract(Name = @"ResGetNewPlayerReward")]
  public partial class ResGetNewPlayerReward : IExtensible {
    public ResGetNewPlayerReward() {}
    private int _id;
    /// <summary>
    /// Required, so an id of 0 is still put on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=111104)]
      eMsgID = 111104    }
  }

  [Serializable, ProtoContract(Name = @"ReqGetAccumulateReward")]
  public partial class ReqGetAccumulateReward : IExtensible {
    public ReqGetAccumulateReward() {}
    private int _rewardId;
    /// <summary>
    /// One reward id, written even when 0, unlike the repeated rewardId list in ResSignInfo.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
    public int rewardId {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// Suffix 05 matches ResGetAccumulateReward's 111105.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=111205)]
      eMsgID = 111205    }
  }

  [Serializable, ProtoContract(Name = @"ResGetAccumulateReward")]
  public partial class ResGetAccumulateReward : IExtensible {
    public ResGetAccumulateReward() {}
    private int _rewardId;
    /// <summary>
    /// Required, so rewardId is written even when 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
    public int rewardId {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=111105)]
      eMsgID = 111105    }
  }

}
