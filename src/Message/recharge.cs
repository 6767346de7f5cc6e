// Protocol messages: recharge. Ids: 1131NN server to client, 1132NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"ReqBuyCoin")]
  public partial class ReqBuyCoin : IExtensible {
    /// <summary>
    /// coinId is required and always written. isWx is an optional bool that defaults to false and
    /// goes on the wire only when true.
    /// </summary>
    public ReqBuyCoin() {}
    private int _coinId;
    [ProtoMember(1, IsRequired = true, Name = @"coinId", DataFormat = DataFormat.TwosComplement)]
    public int coinId {
      get { return _coinId; }
      set { _coinId = value; }
    }
    private bool _isWx = default(bool);
    [ProtoMember(2, IsRequired = false, Name = @"isWx", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isWx {
      get { return _isWx; }
      set { _isWx = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// Each message nests its own MsgID enum with a single eMsgID member. The id is read as
    /// ReqBuyCoin.MsgID.eMsgID, so the identical enum names in different classes do not collide.
    /// </summary>
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=113201)]
      eMsgID = 113201    }
  }

  [Serializable, ProtoContract(Name = @"ResBuyCoinInfo")]
  public partial class ResBuyCoinInfo : IExtensible {
    public ResBuyCoinInfo() {}
    /// <summary>
    /// isOk is the only required field, so a result can be sent with isOk false and nothing else.
    /// coinId, orderId and price then decode as 0, empty and 0.
    /// </summary>
    private bool _isOk;
    [ProtoMember(1, IsRequired = true, Name = @"isOk", DataFormat = DataFormat.Default)]
    public bool isOk {
      get { return _isOk; }
      set { _isOk = value; }
    }
    private int _coinId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"coinId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int coinId {
      get { return _coinId; }
      set { _coinId = value; }
    }
    private string _orderId = string.Empty;
    [ProtoMember(3, IsRequired = false, Name = @"orderId", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string orderId {
      get { return _orderId; }
      set { _orderId = value; }
    }
    /// <summary>
    /// price is a plain int, so no amount above int.MaxValue (2147483647) can be carried.
    /// </summary>
    private int _price = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int price {
      get { return _price; }
      set { _price = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=113101)]
      eMsgID = 113101    }
  }

  [Serializable, ProtoContract(Name = @"ReqCancellBuyCoin")]
  public partial class ReqCancellBuyCoin : IExtensible {
    public ReqCancellBuyCoin() {}
    /// <summary>
    /// Unlike the optional strings in this file, this required orderId has no initializer. It is
    /// null on a new instance until a caller sets it.
    /// </summary>
    private string _orderId;
    [ProtoMember(1, IsRequired = true, Name = @"orderId", DataFormat = DataFormat.Default)]
    public string orderId {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=113202)]
      eMsgID = 113202    }
  }

  [Serializable, ProtoContract(Name = @"ReqQuickRechargeState")]
  public partial class ReqQuickRechargeState : IExtensible {
    public ReqQuickRechargeState() {}
    private string _orderId;
    [ProtoMember(1, IsRequired = true, Name = @"orderId", DataFormat = DataFormat.Default)]
    public string orderId {
      get { return _orderId; }
      set { _orderId = value; }
    }
    /// <summary>
    /// cpOrderId and isSuc are optional. A query carrying only orderId decodes with cpOrderId empty
    /// and isSuc false.
    /// </summary>
    private string _cpOrderId = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"cpOrderId", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string cpOrderId {
      get { return _cpOrderId; }
      set { _cpOrderId = value; }
    }
    /// <summary>
    /// isSuc defaults to false and is skipped when false, so a receiver cannot tell an explicit
    /// false from a sender that never set it.
    /// </summary>
    private bool _isSuc = default(bool);
    [ProtoMember(3, IsRequired = false, Name = @"isSuc", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isSuc {
      get { return _isSuc; }
      set { _isSuc = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=113203)]
      eMsgID = 113203    }
  }

  [Serializable, ProtoContract(Name = @"ResBuyCoinNotify")]
  public partial class ResBuyCoinNotify : IExtensible {
    /// <summary>
    /// Both fields are optional with empty defaults, so a notify with neither set encodes to an
    /// empty body. It decodes to two empty strings rather than nulls.
    /// </summary>
    public ResBuyCoinNotify() {}
    private string _orderId = string.Empty;
    [ProtoMember(1, IsRequired = false, Name = @"orderId", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string orderId {
      get { return _orderId; }
      set { _orderId = value; }
    }
    private string _cpOrderId = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"cpOrderId", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string cpOrderId {
      get { return _cpOrderId; }
      set { _cpOrderId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 113104 has the same 1131 prefix as ResBuyCoinInfo's 113101. The three requests in this
      /// file use 113201 to 113203.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=113104)]
      eMsgID = 113104    }
  }

}
