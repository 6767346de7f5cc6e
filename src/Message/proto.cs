// Protocol types of namespace Com.Proto (runes, hero rune pages, ranking rows).
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Com.Proto {
  [Serializable, ProtoContract(Name = @"HeroInfo")]
  public partial class HeroInfo : IExtensible {
    /// <summary>
    /// HeroInfo declares no fields of its own and encloses SuneObj, so code names the slot type as
    /// HeroInfo.SuneObj. A serialized HeroInfo carries nothing but extension data.
    /// </summary>
    public HeroInfo() {}
    [Serializable, ProtoContract(Name = @"SuneObj")]
    public partial class SuneObj : IExtensible {
      /// <summary>
      /// holeId is required and always written, while suneId is optional and left out when 0. A
      /// slot with holeId 3 and suneId 0 therefore encodes as field 1 alone and decodes with suneId
      /// 0.
      /// </summary>
      public SuneObj() {}
      private int _holeId;
      [ProtoMember(1, IsRequired = true, Name = @"holeId", DataFormat = DataFormat.TwosComplement)]
      public int holeId {
        get { return _holeId; }
        set { _holeId = value; }
      }
      private int _suneId = default(int);
      [ProtoMember(2, IsRequired = false, Name = @"suneId", DataFormat = DataFormat.TwosComplement)]
      [System.ComponentModel.DefaultValue(default(int))]
      public int suneId {
        get { return _suneId; }
        set { _suneId = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Like every contract in these files, the outer class keeps its own extension buffer, separate
    /// from the one in SuneObj. Unknown fields seen while decoding are stored there and written
    /// back when the object is serialized again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"RankerInfo")]
  public partial class RankerInfo : IExtensible {
    /// <summary>
    /// Only roleId is required. Every other field falls back to 0 or an empty string when absent,
    /// so a decoded row never has a null name, headUrl or args.
    /// </summary>
    public RankerInfo() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _rankId = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"rankId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int rankId {
      get { return _rankId; }
      set { _rankId = value; }
    }
    /// <summary>
    /// The strings start as string.Empty to match their DefaultValue of "". An empty name is not
    /// written and decodes back to empty, not null.
    /// </summary>
    private string _name = string.Empty;
    [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private int _sex = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int sex {
      get { return _sex; }
      set { _sex = value; }
    }
    private int _headId = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"headId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headId {
      get { return _headId; }
      set { _headId = value; }
    }
    private string _headUrl = string.Empty;
    [ProtoMember(6, IsRequired = false, Name = @"headUrl", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string headUrl {
      get { return _headUrl; }
      set { _headUrl = value; }
    }
    /// <summary>
    /// args is one more optional string in field 7, and this contract gives it no inner layout.
    /// </summary>
    private string _args = string.Empty;
    [ProtoMember(7, IsRequired = false, Name = @"args", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string args {
      get { return _args; }
      set { _args = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"RuneInfo")]
  public partial class RuneInfo : IExtensible {
    /// <summary>
    /// runeId is required, and count is optional and skipped when 0. RuneInfo with runeId 7 and
    /// count 0 encodes only field 1 and decodes with count 0.
    /// </summary>
    public RuneInfo() {}
    private int _runeId;
    [ProtoMember(1, IsRequired = true, Name = @"runeId", DataFormat = DataFormat.TwosComplement)]
    public int runeId {
      get { return _runeId; }
      set { _runeId = value; }
    }
    private int _count = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
