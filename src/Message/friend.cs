// Protocol messages: friends and invitations. Ids: 1051NN server to client, 1052NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"PlayerForFriendInfo")]
  public partial class PlayerForFriendInfo : IExtensible {
    /// <summary>
    /// Shared record for one player: it fills the lists of ResFriendInfo and the single-player
    /// slots of the update messages below.
    /// </summary>
    public PlayerForFriendInfo() {}
    /// <summary>
    /// The one required field, so every record carries roleId even when it is 0; the other nine
    /// fields are optional and omitted at their defaults.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _name = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// level, sex, headIcon, headType and rankValue default to 0, so a 0 in any of them is not sent
    /// and cannot be told apart from a missing field.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    private int _sex = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"sex", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int sex {
      get { return _sex; }
      set { _sex = value; }
    }
    private int _headIcon = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"headIcon", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headIcon {
      get { return _headIcon; }
      set { _headIcon = value; }
    }
    /// <summary>
    /// userHead starts empty, matching DefaultValue(""), so an empty value is omitted and reads
    /// back as the empty string.
    /// </summary>
    private string _userHead = string.Empty;
    [ProtoMember(6, IsRequired = false, Name = @"userHead", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string userHead {
      get { return _userHead; }
      set { _userHead = value; }
    }
    private int _headType = default(int);
    [ProtoMember(7, IsRequired = false, Name = @"headType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headType {
      get { return _headType; }
      set { _headType = value; }
    }
    private int _rankValue = default(int);
    [ProtoMember(8, IsRequired = false, Name = @"rankValue", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int rankValue {
      get { return _rankValue; }
      set { _rankValue = value; }
    }
    /// <summary>
    /// state defaults to 0 and is omitted at 0, so a record read back with state 0 may simply have
    /// lacked the field.
    /// </summary>
    private int _state = default(int);
    [ProtoMember(9, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int state {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// recent is a string, not a number, and starts empty; an empty recent is not written.
    /// </summary>
    private string _recent = string.Empty;
    [ProtoMember(10, IsRequired = false, Name = @"recent", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string recent {
      get { return _recent; }
      set { _recent = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Unknown tags read into a PlayerForFriendInfo are kept here, so a record that is serialized
    /// again keeps them.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResFriendInfo")]
  public partial class ResFriendInfo : IExtensible {
    public ResFriendInfo() {}
    /// <summary>
    /// Four separate lists of full player records under tags 1 to 4; nothing in this class keeps
    /// the same roleId out of more than one list.
    /// </summary>
    private readonly List<PlayerForFriendInfo> _friends = new List<PlayerForFriendInfo>();
    [ProtoMember(1, Name = @"friends", DataFormat = DataFormat.Default)]
    public List<PlayerForFriendInfo> friends {
      get { return _friends; }
    }
    private readonly List<PlayerForFriendInfo> _hiddenLovers = new List<PlayerForFriendInfo>();
    [ProtoMember(2, Name = @"hiddenLovers", DataFormat = DataFormat.Default)]
    public List<PlayerForFriendInfo> hiddenLovers {
      get { return _hiddenLovers; }
    }
    private readonly List<PlayerForFriendInfo> _reqAdds = new List<PlayerForFriendInfo>();
    [ProtoMember(3, Name = @"reqAdds", DataFormat = DataFormat.Default)]
    public List<PlayerForFriendInfo> reqAdds {
      get { return _reqAdds; }
    }
    private readonly List<PlayerForFriendInfo> _blackPeoples = new List<PlayerForFriendInfo>();
    [ProtoMember(4, Name = @"blackPeoples", DataFormat = DataFormat.Default)]
    public List<PlayerForFriendInfo> blackPeoples {
      get { return _blackPeoples; }
    }
    /// <summary>
    /// Repeated long without IsPacked, so each role id goes out with its own tag 5; an empty list
    /// writes nothing and reads back as an empty list.
    /// </summary>
    private readonly List<long> _sendGoldRoleId = new List<long>();
    [ProtoMember(5, Name = @"sendGoldRoleId", DataFormat = DataFormat.TwosComplement)]
    public List<long> sendGoldRoleId {
      get { return _sendGoldRoleId; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105101 lies in the 1051NN band, the server-to-client side; this message sends the four
      /// player lists and the gold list together.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105101)]
      eMsgID = 105101    }
  }

  [Serializable, ProtoContract(Name = @"ResFriendData")]
  public partial class ResFriendData : IExtensible {
    public ResFriendData() {}
    /// <summary>
    /// Required int order, written even when 0; nothing in this class limits its range.
    /// </summary>
    private int _order;
    [ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order {
      get { return _order; }
      set { _order = value; }
    }
    /// <summary>
    /// friend is optional and starts null; a ResFriendData that sends only an order reads back with
    /// friend null.
    /// </summary>
    private PlayerForFriendInfo _friend = null;
    [ProtoMember(2, IsRequired = false, Name = @"friend", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public PlayerForFriendInfo friend {
      get { return _friend; }
      set { _friend = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105102 is a server-to-client id carrying one optional record with its order.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105102)]
      eMsgID = 105102    }
  }

  [Serializable, ProtoContract(Name = @"ResFriendAddData")]
  public partial class ResFriendAddData : IExtensible {
    public ResFriendAddData() {}
    /// <summary>
    /// Required sub-message: addData starts null, so it must be set before writing.
    /// </summary>
    private PlayerForFriendInfo _addData;
    [ProtoMember(1, IsRequired = true, Name = @"addData", DataFormat = DataFormat.Default)]
    public PlayerForFriendInfo addData {
      get { return _addData; }
      set { _addData = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105103 is in the server-to-client band, next after ResFriendData's 105102.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105103)]
      eMsgID = 105103    }
  }

  [Serializable, ProtoContract(Name = @"ReqAddFriend")]
  public partial class ReqAddFriend : IExtensible {
    public ReqAddFriend() {}
    private long _roleId;
    /// <summary>
    /// Required, so the target roleId is always written; at 0 it still costs one byte of value
    /// after its tag.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// description is optional and starts empty; an empty one is not sent, so the request may carry
    /// roleId alone.
    /// </summary>
    private string _description = string.Empty;
    [ProtoMember(2, IsRequired = false, Name = @"description", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string description {
      get { return _description; }
      set { _description = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105201 opens the client-to-server band of this file; the requests count up from here to
      /// 105208.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105201)]
      eMsgID = 105201    }
  }

  [Serializable, ProtoContract(Name = @"ReqAcceptFriendOneKey")]
  public partial class ReqAcceptFriendOneKey : IExtensible {
    public ReqAcceptFriendOneKey() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Required bool, so false is still written and the choice is sent either way.
    /// </summary>
    private bool _isAccept;
    [ProtoMember(2, IsRequired = true, Name = @"isAccept", DataFormat = DataFormat.Default)]
    public bool isAccept {
      get { return _isAccept; }
      set { _isAccept = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=105202)]
      eMsgID = 105202    }
  }

  [Serializable, ProtoContract(Name = @"ReqDeleteFriend")]
  public partial class ReqDeleteFriend : IExtensible {
    public ReqDeleteFriend() {}
    private long _roleId;
    /// <summary>
    /// ReqDeleteFriend carries only the required roleId, so its body is tag 1 and one varint.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=105203)]
      eMsgID = 105203    }
  }

  [Serializable, ProtoContract(Name = @"ReqSetBlackPeople")]
  public partial class ReqSetBlackPeople : IExtensible {
    public ReqSetBlackPeople() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// ResBlackPeopleData and ResHiddenLoverData also carry a required order field, beside an
    /// optional player record.
    /// </summary>
    private int _order;
    [ProtoMember(2, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order {
      get { return _order; }
      set { _order = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105204 is in the client-to-server band, beside the other requests that take a roleId and
      /// an order.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105204)]
      eMsgID = 105204    }
  }

  [Serializable, ProtoContract(Name = @"ResBlackPeopleData")]
  public partial class ResBlackPeopleData : IExtensible {
    public ResBlackPeopleData() {}
    private int _order;
    [ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order {
      get { return _order; }
      set { _order = value; }
    }
    /// <summary>
    /// Holds one PlayerForFriendInfo, not a list; optional, so it stays null when field 2 is absent
    /// and readers must check it.
    /// </summary>
    private PlayerForFriendInfo _blackPeoples = null;
    [ProtoMember(2, IsRequired = false, Name = @"blackPeoples", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public PlayerForFriendInfo blackPeoples {
      get { return _blackPeoples; }
      set { _blackPeoples = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105104 is a server-to-client id although the class sits between two requests; only the
      /// number, not the place in the file, decides the band.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105104)]
      eMsgID = 105104    }
  }

  [Serializable, ProtoContract(Name = @"ReqAddHiddenLover")]
  public partial class ReqAddHiddenLover : IExtensible {
    public ReqAddHiddenLover() {}
    private long _roleId;
    /// <summary>
    /// Same shape as ReqSetBlackPeople, a required roleId at tag 1 and a required order at tag 2,
    /// but under a distinct message id, 105205.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private int _order;
    [ProtoMember(2, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order {
      get { return _order; }
      set { _order = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=105205)]
      eMsgID = 105205    }
  }

  [Serializable, ProtoContract(Name = @"ResHiddenLoverData")]
  public partial class ResHiddenLoverData : IExtensible {
    public ResHiddenLoverData() {}
    /// <summary>
    /// Required order at tag 1, as in ResFriendData and ResBlackPeopleData.
    /// </summary>
    private int _order;
    [ProtoMember(1, IsRequired = true, Name = @"order", DataFormat = DataFormat.TwosComplement)]
    public int order {
      get { return _order; }
      set { _order = value; }
    }
    /// <summary>
    /// Optional like blackPeoples: null is not written, and a reader without field 2 keeps null.
    /// </summary>
    private PlayerForFriendInfo _hiddenLover = null;
    [ProtoMember(2, IsRequired = false, Name = @"hiddenLover", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public PlayerForFriendInfo hiddenLover {
      get { return _hiddenLover; }
      set { _hiddenLover = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105105 follows ResBlackPeopleData's 105104 in the server-to-client band.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105105)]
      eMsgID = 105105    }
  }

  [Serializable, ProtoContract(Name = @"ReqSendGift")]
  public partial class ReqSendGift : IExtensible {
    public ReqSendGift() {}
    /// <summary>
    /// Required recipient id; the three int fields after it are optional and each is dropped at 0,
    /// so a request with only toRoleId set is just field 1.
    /// </summary>
    private long _toRoleId;
    [ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = DataFormat.TwosComplement)]
    public long toRoleId {
      get { return _toRoleId; }
      set { _toRoleId = value; }
    }
    private int _mallId = default(int);
    /// <summary>
    /// mallId, currencyType and sendType all default to 0; each one at 0 is left off the wire, and
    /// a reader that misses them gets 0 back.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"mallId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int mallId {
      get { return _mallId; }
      set { _mallId = value; }
    }
    private int _currencyType = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"currencyType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int currencyType {
      get { return _currencyType; }
      set { _currencyType = value; }
    }
    private int _sendType = default(int);
    [ProtoMember(4, IsRequired = false, Name = @"sendType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int sendType {
      get { return _sendType; }
      set { _sendType = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105206 is a request; ResSendGoldResult carries a toRoleId under 105106, with the same last
      /// digits in the server-to-client band.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105206)]
      eMsgID = 105206    }
  }

  [Serializable, ProtoContract(Name = @"ResSendGoldResult")]
  public partial class ResSendGoldResult : IExtensible {
    public ResSendGoldResult() {}
    /// <summary>
    /// The only field and required; the result carries no success flag or amount, just the role id.
    /// </summary>
    private long _toRoleId;
    [ProtoMember(1, IsRequired = true, Name = @"toRoleId", DataFormat = DataFormat.TwosComplement)]
    public long toRoleId {
      get { return _toRoleId; }
      set { _toRoleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=105106)]
      eMsgID = 105106    }
  }

  [Serializable, ProtoContract(Name = @"ReqAddInviter")]
  public partial class ReqAddInviter : IExtensible {
    public ReqAddInviter() {}
    /// <summary>
    /// Required long role id at tag 1, the request's sole field.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105207 is in the client-to-server band; ResAddInviter uses 105107, with the same last
      /// digits in the server-to-client band.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105207)]
      eMsgID = 105207    }
  }

  [Serializable, ProtoContract(Name = @"ResAddInviter")]
  public partial class ResAddInviter : IExtensible {
    public ResAddInviter() {}
    /// <summary>
    /// The request ReqAddInviter names its field roleId while this reply names it referrerId; both
    /// are required longs at tag 1.
    /// </summary>
    private long _referrerId;
    [ProtoMember(1, IsRequired = true, Name = @"referrerId", DataFormat = DataFormat.TwosComplement)]
    public long referrerId {
      get { return _referrerId; }
      set { _referrerId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=105107)]
      eMsgID = 105107    }
  }

  [Serializable, ProtoContract(Name = @"ReqInviteReward")]
  public partial class ReqInviteReward : IExtensible {
    public ReqInviteReward() {}
    /// <summary>
    /// Required, so a rewardId of 0 is still written; ResInviteReward carries the same int under
    /// the same tag 1.
    /// </summary>
    private int _rewardId;
    [ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
    public int rewardId {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=105208)]
      eMsgID = 105208    }
  }

  [Serializable, ProtoContract(Name = @"ResInviteReward")]
  public partial class ResInviteReward : IExtensible {
    public ResInviteReward() {}
    private int _rewardId;
    [ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
    public int rewardId {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=105108)]
      eMsgID = 105108    }
  }

  [Serializable, ProtoContract(Name = @"ResInviteInfo")]
  public partial class ResInviteInfo : IExtensible {
    public ResInviteInfo() {}
    /// <summary>
    /// otherId defaults to 0 and is omitted when 0, so a reader cannot tell a 0 from an absent id.
    /// </summary>
    private long _otherId = default(long);
    [ProtoMember(1, IsRequired = false, Name = @"otherId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long otherId {
      get { return _otherId; }
      set { _otherId = value; }
    }
    /// <summary>
    /// inviteCount likewise defaults to 0 and is omitted at 0.
    /// </summary>
    private int _inviteCount = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"inviteCount", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int inviteCount {
      get { return _inviteCount; }
      set { _inviteCount = value; }
    }
    /// <summary>
    /// List of ints, each sent with its own tag 3 since IsPacked is not set; getter only, so code
    /// adds to or clears this list rather than replacing it.
    /// </summary>
    private readonly List<int> _awardList = new List<int>();
    [ProtoMember(3, Name = @"awardList", DataFormat = DataFormat.TwosComplement)]
    public List<int> awardList {
      get { return _awardList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105109 is a server-to-client id; all three fields of this message are optional or
      /// repeated, so an empty ResInviteInfo serializes to zero bytes.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105109)]
      eMsgID = 105109    }
  }

  [Serializable, ProtoContract(Name = @"ResUpdatePlayerState")]
  public partial class ResUpdatePlayerState : IExtensible {
    public ResUpdatePlayerState() {}
    /// <summary>
    /// Both fields are required, so each update carries the pair even when either value is 0.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Required int state, while PlayerForFriendInfo carries state as an optional int that is
    /// dropped at 0.
    /// </summary>
    private int _state;
    [ProtoMember(2, IsRequired = true, Name = @"state", DataFormat = DataFormat.TwosComplement)]
    public int state {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 105110 is the last of the ten server-to-client ids in this file, 105101 through 105110.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=105110)]
      eMsgID = 105110    }
  }

}
