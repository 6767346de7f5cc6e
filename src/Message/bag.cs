// Protocol messages: bag. Ids: 1141NN server to client, 1142NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"BagItem")]
  public partial class BagItem : IExtensible {
    /// <summary>
    /// An item held in the bag. modelId is always written, while count is left off the wire
    /// whenever it is 0, so a reader that gets no count sees 0.
    /// </summary>
    public BagItem() {}
    private int _modelId;
    /// <summary>
    /// TwosComplement is a plain varint: an id of 5 takes one byte, but a negative value such as -1
    /// is sign-extended and takes ten.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
    public int modelId {
      get { return _modelId; }
      set { _modelId = value; }
    }
    private int _count = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// Fields this class does not know are kept here when read and written out again on
    /// reserialization; GetExtensionObject creates the holder only when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResBagAddItemShow")]
  public partial class ResBagAddItemShow : IExtensible {
    public ResBagAddItemShow() {}
    /// <summary>
    /// The list has no setter, so reading appends into this same instance. An empty list writes
    /// nothing and reads back as empty, never null.
    /// </summary>
    private readonly List<ShowItem> _items = new List<ShowItem>();
    [ProtoMember(1, Name = @"items", DataFormat = DataFormat.Default)]
    public List<ShowItem> items {
      get { return _items; }
    }
    [Serializable, ProtoContract(Name = @"ShowItem")]
    public partial class ShowItem : IExtensible {
      /// <summary>
      /// One shown line. type and modelId are required and always written; count is optional and
      /// reads as 0 when absent.
      /// </summary>
      public ShowItem() {}
      private int _type;
      [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
      public int type {
        get { return _type; }
        set { _type = value; }
      }
      private int _modelId;
      [ProtoMember(2, IsRequired = true, Name = @"modelId", DataFormat = DataFormat.TwosComplement)]
      public int modelId {
        get { return _modelId; }
        set { _modelId = value; }
      }
      private int _count = default(int);
      [ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int count {
        get { return _count; }
        set { _count = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    /// <summary>
    /// The id this message travels under: 114101, the first in the bag's server-to-client range.
    /// </summary>
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=114101)]
      eMsgID = 114101    }
  }

}
