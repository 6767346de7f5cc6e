// Protocol messages: login reply. Ids: 1011NN server to client, 1012NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"ResPlayerInfo")]
  public partial class ResPlayerInfo : IExtensible {
    /// <summary>
    /// ResPlayerInfo is sent as message 101101. Apart from roleId, every field is optional and
    /// starts at the value its DefaultValue names, so an omitted field and one left at zero or
    /// empty read back the same.
    /// </summary>
    public ResPlayerInfo() {}
    /// <summary>
    /// Tag 1 is the only required field, so roleId is always written, even as 0.
    /// </summary>
    private long _roleId;
    /// <summary>
    /// roleId uses varint encoding, so a negative roleId costs 10 bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// userId starts as the empty string to match DefaultValue(""). protobuf-net skips a value
    /// equal to its default, so an empty userId is not sent.
    /// </summary>
    private string _userId = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"userId", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string userId {
      get { return _userId; }
      set { _userId = value; }
    }
    private string _name = string.Empty;
    [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// level and exp default to 0, so a player at level 0 with no exp sends neither field.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"exp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int exp {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// diamond, gold, rmb and mwsp share one pattern: 64-bit varints at tags 6 to 9, left out when
    /// zero.
    /// </summary>
    private long _diamond = default(long);
    [ProtoMember(6, IsRequired = false, Name = @"diamond", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long diamond {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private long _gold = default(long);
    [ProtoMember(7, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long gold {
      get { return _gold; }
      set { _gold = value; }
    }
    private long _rmb = default(long);
    [ProtoMember(8, IsRequired = false, Name = @"rmb", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long rmb {
      get { return _rmb; }
      set { _rmb = value; }
    }
    private long _mwsp = default(long);
    [ProtoMember(9, IsRequired = false, Name = @"mwsp", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long mwsp {
      get { return _mwsp; }
      set { _mwsp = value; }
    }
    /// <summary>
    /// headId, headUrl and headType are three separate fields at tags 10 to 12. The code ties none
    /// of them to the others.
    /// </summary>
    private int _headId = default(int);
    [ProtoMember(10, IsRequired = false, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    private string _headUrl = string.Empty;
    [ProtoMember(11, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    private int _headType = default(int);
    [ProtoMember(12, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headType {
      get { return _headType; }
      set { _headType = value; }
    }
    private string _sign = string.Empty;
    [ProtoMember(13, IsRequired = false, Name = @"sign", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string sign {
      get { return _sign; }
      set { _sign = value; }
    }
    /// <summary>
    /// Unlike the strings, voice starts null rather than empty, matching DefaultValue(null), so an
    /// unset voice is not written.
    /// </summary>
    private byte[] _voice = null;
    [ProtoMember(14, IsRequired = false, Name = @"voice", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public byte[] voice {
      get { return _voice; }
      set { _voice = value; }
    }
    private int _serverId = default(int);
    [ProtoMember(15, IsRequired = false, Name = @"serverId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int serverId {
      get { return _serverId; }
      set { _serverId = value; }
    }
    private string _serverName = string.Empty;
    [ProtoMember(16, IsRequired = false, Name = @"serverName", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string serverName {
      get { return _serverName; }
      set { _serverName = value; }
    }
    /// <summary>
    /// createTime is a 32-bit varint that is omitted when 0. The code gives it no unit.
    /// </summary>
    private int _createTime = default(int);
    [ProtoMember(17, IsRequired = false, Name = @"createTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int createTime {
      get { return _createTime; }
      set { _createTime = value; }
    }
    /// <summary>
    /// The three bools at tags 18 to 20 go out only when true, since false equals their default.
    /// </summary>
    private bool _isBind = default(bool);
    [ProtoMember(18, IsRequired = false, Name = @"isBind", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isBind {
      get { return _isBind; }
      set { _isBind = value; }
    }
    private bool _guideOver = default(bool);
    [ProtoMember(19, IsRequired = false, Name = @"guideOver", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool guideOver {
      get { return _guideOver; }
      set { _guideOver = value; }
    }
    private bool _create = default(bool);
    [ProtoMember(20, IsRequired = false, Name = @"create", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool create {
      get { return _create; }
      set { _create = value; }
    }
    /// <summary>
    /// reConnectState is a plain int. The values it may take are not defined in this message.
    /// </summary>
    private int _reConnectState = default(int);
    [ProtoMember(21, IsRequired = false, Name = @"reConnectState", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int reConnectState {
      get { return _reConnectState; }
      set { _reConnectState = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through an IExtensible
    /// cast. It keeps fields with unknown tags so they survive a round trip.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// Each message nests its own MsgID enum, so the id is reached through the type, as
    /// ResPlayerInfo.MsgID.eMsgID. 101101 falls in the 1011NN server-to-client range.
    /// </summary>
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=101101)]
      eMsgID = 101101    }
  }

  [Serializable, ProtoContract(Name = @"ResCreateFail")]
  public partial class ResCreateFail : IExtensible {
    /// <summary>
    /// ResCreateFail has no fields: the message id 101102 alone carries the meaning, and its body
    /// serializes to zero bytes.
    /// </summary>
    public ResCreateFail() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=101102)]
      eMsgID = 101102    }
  }

}
