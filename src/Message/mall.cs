// Protocol messages: mall. Ids: 1071NN server to client, 1072NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"MallItemInfo")]
  public partial class MallItemInfo : IExtensible {
    /// <summary>
    /// MallItemInfo has no MsgID and is sent only inside MallInfo.itemInfo.
    /// </summary>
    public MallItemInfo() {}
    private int _itemId;
    [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// surplus and discountTime are left out when 0. The code gives discountTime no unit.
    /// </summary>
    private int _surplus = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"surplus", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int surplus {
      get { return _surplus; }
      set { _surplus = value; }
    }
    private int _discountTime = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"discountTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int discountTime {
      get { return _discountTime; }
      set { _discountTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"MallInfo")]
  public partial class MallInfo : IExtensible {
    /// <summary>
    /// MallInfo groups one shop's items under shopId. It too is sent only nested, inside
    /// ResMallSoldItems.
    /// </summary>
    public MallInfo() {}
    private int _shopId;
    [ProtoMember(1, IsRequired = true, Name = @"shopId", DataFormat = DataFormat.TwosComplement)]
    public int shopId {
      get { return _shopId; }
      set { _shopId = value; }
    }
    /// <summary>
    /// The list is readonly, and decoding into an existing MallInfo appends to its items instead of
    /// replacing them.
    /// </summary>
    private readonly List<MallItemInfo> _itemInfo = new List<MallItemInfo>();
    [ProtoMember(2, Name = @"itemInfo", DataFormat = DataFormat.Default)]
    public List<MallItemInfo> itemInfo {
      get { return _itemInfo; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ReqOpenMall")]
  public partial class ReqOpenMall : IExtensible {
    /// <summary>
    /// ReqOpenMall (107201) names one shop. By the digit rule, its reply is ResMallSoldItems at
    /// 107101.
    /// </summary>
    public ReqOpenMall() {}
    private int _shopId;
    [ProtoMember(1, IsRequired = true, Name = @"shopId", DataFormat = DataFormat.TwosComplement)]
    public int shopId {
      get { return _shopId; }
      set { _shopId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=107201)]
      eMsgID = 107201    }
  }

  [Serializable, ProtoContract(Name = @"ResMallSoldItems")]
  public partial class ResMallSoldItems : IExtensible {
    public ResMallSoldItems() {}
    /// <summary>
    /// This is a list of shops, so one reply can carry several MallInfo entries, each with its own
    /// items.
    /// </summary>
    private readonly List<MallInfo> _mallInfoList = new List<MallInfo>();
    [ProtoMember(1, Name = @"mallInfoList", DataFormat = DataFormat.Default)]
    public List<MallInfo> mallInfoList {
      get { return _mallInfoList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=107101)]
      eMsgID = 107101    }
  }

  [Serializable, ProtoContract(Name = @"ReqBuyMallItem")]
  public partial class ReqBuyMallItem : IExtensible {
    /// <summary>
    /// ReqBuyMallItem (107202) pairs with ResUpdateMallItem (107102) by trailing digits.
    /// </summary>
    public ReqBuyMallItem() {}
    /// <summary>
    /// shopId and itemId are both required and written even when 0, while priceType and count are
    /// omitted at 0. shopId 1, itemId 2 with count 0 encodes as 08 01 10 02.
    /// </summary>
    private int _shopId;
    [ProtoMember(1, IsRequired = true, Name = @"shopId", DataFormat = DataFormat.TwosComplement)]
    public int shopId {
      get { return _shopId; }
      set { _shopId = value; }
    }
    private int _itemId;
    [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    private int _priceType = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int priceType {
      get { return _priceType; }
      set { _priceType = value; }
    }
    private int _count = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=107202)]
      eMsgID = 107202    }
  }

  [Serializable, ProtoContract(Name = @"ResUpdateMallItem")]
  public partial class ResUpdateMallItem : IExtensible {
    /// <summary>
    /// ResUpdateMallItem updates a single item, keyed by shopId plus itemId. It repeats
    /// MallItemInfo's surplus and adds isDelete.
    /// </summary>
    public ResUpdateMallItem() {}
    private int _shopId;
    [ProtoMember(1, IsRequired = true, Name = @"shopId", DataFormat = DataFormat.TwosComplement)]
    public int shopId {
      get { return _shopId; }
      set { _shopId = value; }
    }
    private int _itemId;
    [ProtoMember(2, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// surplus is omitted when 0, so a reader sees 0 whether the field was sent as zero or not sent
    /// at all.
    /// </summary>
    private int _surplus = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"surplus", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int surplus {
      get { return _surplus; }
      set { _surplus = value; }
    }
    /// <summary>
    /// isDelete is written only when true, so a reader sees false when it is absent.
    /// </summary>
    private bool _isDelete = default(bool);
    [ProtoMember(4, IsRequired = false, Name = @"isDelete", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isDelete {
      get { return _isDelete; }
      set { _isDelete = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// This is the same unknown-field store as the other messages: it is created lazily and
    /// reachable only through IExtensible.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=107102)]
      eMsgID = 107102    }
  }

}
