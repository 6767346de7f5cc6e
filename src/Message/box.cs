// Protocol messages: time box. Ids: 1241NN server to client, 1242NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"TimeBox")]
  public partial class TimeBox : IExtensible {
    /// <summary>
    /// protobuf-net builds an instance through this parameterless constructor before filling fields
    /// from the wire, so every message class here keeps one.
    /// </summary>
    public TimeBox() {}
    private int _boxId;
    /// <summary>
    /// Required, so boxId is written even when it is 0; TwosComplement makes it a plain varint, so
    /// a negative id costs ten bytes on the wire.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"boxId", DataFormat = DataFormat.TwosComplement)]
    public int boxId {
      get { return _boxId; }
      set { _boxId = value; }
    }
    private int _leftTime = default(int);
    /// <summary>
    /// Optional with default 0: a leftTime of 0 is left off the wire, and a reader that finds no
    /// field 2 keeps the initializer's 0, so the initializer and DefaultValue must stay equal.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"leftTime", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int leftTime {
      get { return _leftTime; }
      set { _leftTime = value; }
    }
    private bool _opened = default(bool);
    [ProtoMember(3, IsRequired = false, Name = @"opened", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool opened {
      get { return _opened; }
      set { _opened = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Holds fields whose tags this class does not declare, so a message read from a peer with a
    /// wider contract keeps them when it is written again.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResTimeBoxInfo")]
  public partial class ResTimeBoxInfo : IExtensible {
    public ResTimeBoxInfo() {}
    private readonly List<TimeBox> _boxes = new List<TimeBox>();
    /// <summary>
    /// Repeated field: the getter-only list is filled in place while reading, each TimeBox carries
    /// its own tag 1, and an empty list writes nothing and reads back empty, not null.
    /// </summary>
    [ProtoMember(1, Name = @"boxes", DataFormat = DataFormat.Default)]
    public List<TimeBox> boxes {
      get { return _boxes; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// Value 124101 falls in the 1241NN band, so this marks a server-to-client message; the enum
      /// is not a ProtoMember of the class, so it is never a field of the message body.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=124101)]
      eMsgID = 124101    }
  }

  [Serializable, ProtoContract(Name = @"ResOpenTimeBox")]
  public partial class ResOpenTimeBox : IExtensible {
    public ResOpenTimeBox() {}
    private int _boxId;
    [ProtoMember(1, IsRequired = true, Name = @"boxId", DataFormat = DataFormat.TwosComplement)]
    public int boxId {
      get { return _boxId; }
      set { _boxId = value; }
    }
    private readonly List<ResBagAddItemShow.ShowItem> _items = new List<ResBagAddItemShow.ShowItem>();
    [ProtoMember(2, Name = @"items", DataFormat = DataFormat.Default)]
    public List<ResBagAddItemShow.ShowItem> items {
      get { return _items; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=124102)]
      eMsgID = 124102    }
  }

  [Serializable, ProtoContract(Name = @"ReqOpenTimeBox")]
  public partial class ReqOpenTimeBox : IExtensible {
    public ReqOpenTimeBox() {}
    private int _boxId;
    [ProtoMember(1, IsRequired = true, Name = @"boxId", DataFormat = DataFormat.TwosComplement)]
    public int boxId {
      get { return _boxId; }
      set { _boxId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 124201 is in the 1242NN band, so the client sends this request.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=124201)]
      eMsgID = 124201    }
  }

}
