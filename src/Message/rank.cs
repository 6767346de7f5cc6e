// Protocol messages: rankings. Ids: 1121NN server to client, 1122NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"ReqGetRank")]
  public partial class ReqGetRank : IExtensible {
    /// <summary>
    /// type is required, so it is sent even when its value is 0. ResRanks carries a type field with
    /// the same tag and encoding.
    /// </summary>
    public ReqGetRank() {}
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
      [ProtoEnum(Name=@"eMsgID", Value=112201)]
      eMsgID = 112201    }
  }

  [Serializable, ProtoContract(Name = @"ResRanks")]
  public partial class ResRanks : IExtensible {
    public ResRanks() {}
    private int _type;
    [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// The list is created once and exposed without a setter. Decoding appends rows into this same
    /// instance, so reusing one ResRanks object for a second decode keeps the old rows unless it is
    /// cleared first.
    /// </summary>
    private readonly List<Com.Proto.RankerInfo> _ranks = new List<Com.Proto.RankerInfo>();
    [ProtoMember(2, Name = @"ranks", DataFormat = DataFormat.Default)]
    public List<Com.Proto.RankerInfo> ranks {
      get { return _ranks; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 112101 shares the trailing 01 with ReqGetRank's 112201. Only the third digit differs
      /// between the two.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=112101)]
      eMsgID = 112101    }
  }

}
