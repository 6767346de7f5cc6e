// Protocol messages: the server's pushes of the player's balances, level and experience, and its
// heartbeat reply. Ids: 1171NN and 1301NN server to client.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"ResPlayerMoney")]
  public partial class ResPlayerMoney : IExtensible {
    public ResPlayerMoney() {}
    private long _gold = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint. Small positive amounts take one or two
    /// bytes, while any negative amount takes ten bytes, unlike a zigzag encoding.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private long _diamond = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long diamond {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private long _rmb = default(long);
    [ProtoMember(3, IsRequired = false, Name = @"rmb", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long rmb {
      get { return _rmb; }
      set { _rmb = value; }
    }
    private long _mwsp = default(long);
    [ProtoMember(4, IsRequired = false, Name = @"mwsp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long mwsp {
      get { return _mwsp; }
      set { _mwsp = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Fields this class has no member for are kept in this buffer, so an older build that reads
    /// and rewrites the message keeps them. The buffer is created only when createIfMissing is
    /// true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The nested enum holds the message's id as a named constant, so code can write
    /// ResPlayerMoney.MsgID.eMsgID instead of the bare number 117121.
    /// </summary>
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117121)]
      eMsgID = 117121    }
  }

  [Serializable, ProtoContract(Name = @"ResPlayerLevel")]
  public partial class ResPlayerLevel : IExtensible {
    public ResPlayerLevel() {}
    private int _level;
    /// <summary>
    /// level is required, so it is written even when 0. exp beside it is optional and skipped at 0,
    /// so a push of level 5 with exp 0 encodes only field 1.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=117122)]
      eMsgID = 117122    }
  }

  [Serializable, ProtoContract(Name = @"ResHeartBeat")]
  public partial class ResHeartBeat : IExtensible {
    /// <summary>
    /// The heartbeat reply has no fields, so its encoded body is empty apart from any extension
    /// data. Only its id 130102 sets it apart from other empty bodies.
    /// </summary>
    public ResHeartBeat() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=130102)]
      eMsgID = 130102    }
  }
}
