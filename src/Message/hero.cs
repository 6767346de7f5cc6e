// Protocol messages: the player's hero skins and popo (bomb) levels. Ids: 1251NN server to client.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"ResHeroSkinInfo")]
  public partial class ResHeroSkinInfo : IExtensible {
    /// <summary>
    /// ResHeroSkinInfo is message 125101 and carries only a list of skin ids. protobuf-net builds
    /// it through this parameterless constructor before it fills the fields.
    /// </summary>
    public ResHeroSkinInfo() {}
    /// <summary>
    /// The list is readonly and has a getter only, so deserialization appends into it. Merging into
    /// an existing instance adds to the old ids instead of replacing them.
    /// </summary>
    private readonly List<int> _skinIds = new List<int>();
    /// <summary>
    /// The list is not packed, so each id carries its own key. Ids 5 and 7 encode as 08 05 08 07.
    /// </summary>
    [ProtoMember(1, Name = @"skinIds", DataFormat = DataFormat.TwosComplement)]
    public List<int> skinIds {
      get { return _skinIds; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Fields with unknown tags are kept here so they survive a re-serialize. The store is created
    /// only when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=125101)]
      eMsgID = 125101    }
  }

  [Serializable, ProtoContract(Name = @"PopoLevel")]
  public partial class PopoLevel : IExtensible {
    /// <summary>
    /// PopoLevel has no MsgID, so it travels only inside ResPopoLevelInfo and ResPopoLevelUp.
    /// </summary>
    public PopoLevel() {}
    private int _bombId;
    /// <summary>
    /// Both members are required, so each is written even when zero. bombId 3 with level 2 encodes
    /// as 08 03 10 02.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"bombId", DataFormat = DataFormat.TwosComplement)]
    public int bombId {
      get { return _bombId; }
      set { _bombId = value; }
    }
    private int _level;
    [ProtoMember(2, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResPopoLevelInfo")]
  public partial class ResPopoLevelInfo : IExtensible {
    public ResPopoLevelInfo() {}
    private readonly List<PopoLevel> _levels = new List<PopoLevel>();
    /// <summary>
    /// DataFormat.Default here means each entry is a length-delimited nested PopoLevel under tag 1,
    /// repeated once per level.
    /// </summary>
    [ProtoMember(1, Name = @"levels", DataFormat = DataFormat.Default)]
    public List<PopoLevel> levels {
      get { return _levels; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=125102)]
      eMsgID = 125102    }
  }

  [Serializable, ProtoContract(Name = @"ResPopoLevelUp")]
  public partial class ResPopoLevelUp : IExtensible {
    public ResPopoLevelUp() {}
    /// <summary>
    /// This field starts null, so it must be set before serializing. The reply holds one PopoLevel,
    /// not a list.
    /// </summary>
    private PopoLevel _popo;
    [ProtoMember(1, IsRequired = true, Name = @"popo", DataFormat = DataFormat.Default)]
    public PopoLevel popo {
      get { return _popo; }
      set { _popo = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=125103)]
      eMsgID = 125103    }
  }

}
