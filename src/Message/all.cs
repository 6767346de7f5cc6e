/*
 * Declares the protobuf-net contracts for team messages. TeamMemberInfo is the shared member
 * record, and every request or response class nests a MsgID enum whose single eMsgID value
 * identifies it: the requests from ReqStartTeam to ReqKickTeamMember use 108201 to 108205, and the
 * responses use 108101 to 108104. The tags given in ProtoMember are what gets encoded, not the
 * property names, so renumbering a tag breaks compatibility with the other side. Each class keeps
 * an extension object so that fields it does not know survive a round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"TeamMemberInfo")]
  public partial class TeamMemberInfo : IExtensible {
    public TeamMemberInfo() {}
    /// <summary>
    /// IsRequired=true makes protobuf-net write roleId even when it is zero and reject an incoming
    /// message that lacks tag 1; name, tag 2, is required in the same way.
    /// </summary>
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private string _name;
    [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Optional fields pair a field initializer with a matching DefaultValue attribute.
    /// protobuf-net omits the field when it equals that default and, when a message lacks it,
    /// leaves the initializer value in place. Changing one without the other therefore changes what
    /// is sent or read.
    /// </summary>
    private bool _isLeader = default(bool);
    [ProtoMember(3, IsRequired = false, Name = @"isLeader", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isLeader {
      get { return _isLeader; }
      set { _isLeader = value; }
    }
    private int _headIcon = default(int);
    /// <summary>
    /// TwosComplement is plain varint encoding, so a negative headIcon takes ten bytes on the wire.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"headIcon", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int headIcon {
      get { return _headIcon; }
      set { _headIcon = value; }
    }
    private int _rankValue = default(int);
    [ProtoMember(5, IsRequired = false, Name = @"rankValue", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int rankValue {
      get { return _rankValue; }
      set { _rankValue = value; }
    }
    /// <summary>
    /// With an empty-string default, an empty userHead is not sent, and a missing one reads back as
    /// empty rather than null.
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
    private int _level = default(int);
    [ProtoMember(8, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Stores the fields whose tags this class does not know; IExtensible hands it to protobuf-net
    /// so it can keep those fields and write them out again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


  [Serializable, ProtoContract(Name = @"ReqStartTeam")]
  public partial class ReqStartTeam : IExtensible {
    public ReqStartTeam() {}
    /// <summary>
    /// The field is optional and false is not written, so the receiver sees an absent field and
    /// false the same way.
    /// </summary>
    private bool _again = default(bool);
    [ProtoMember(1, IsRequired = false, Name = @"again", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool again {
      get { return _again; }
      set { _again = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    /// <summary>
    /// A single constant holding this message's numeric id.
    /// </summary>
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=108201)]
      eMsgID = 108201    }
  
  }


  [Serializable, ProtoContract(Name = @"ResTeamInfo")]
  public partial class ResTeamInfo : IExtensible {
    public ResTeamInfo() {}
    /// <summary>
    /// A repeated field with no setter. protobuf-net appends decoded items to this readonly list,
    /// so the list is never null and a new instance starts empty.
    /// </summary>
    private readonly List<TeamMemberInfo> _members = new List<TeamMemberInfo>();
    [ProtoMember(1, Name = @"members", DataFormat = DataFormat.Default)]
    public List<TeamMemberInfo> members {
      get { return _members; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=108101)]
      eMsgID = 108101    }
  
  }


  [Serializable, ProtoContract(Name = @"ReqTeamInvite")]
  public partial class ReqTeamInvite : IExtensible {
    public ReqTeamInvite() {}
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
      [ProtoEnum(Name=@"eMsgID", Value=108202)]
      eMsgID = 108202    }
  
  }


  [Serializable, ProtoContract(Name = @"ResTeamInvite")]
  public partial class ResTeamInvite : IExtensible {
    public ResTeamInvite() {}
    /// <summary>
    /// A nested TeamMemberInfo marked required. Decoding fails if it is absent, and the member
    /// record's own required roleId and name apply inside it.
    /// </summary>
    private TeamMemberInfo _inviter;
    [ProtoMember(1, IsRequired = true, Name = @"inviter", DataFormat = DataFormat.Default)]
    public TeamMemberInfo inviter {
      get { return _inviter; }
      set { _inviter = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=108102)]
      eMsgID = 108102    }
  
  }


  [Serializable, ProtoContract(Name = @"ReqIsAgreeInvite")]
  public partial class ReqIsAgreeInvite : IExtensible {
    public ReqIsAgreeInvite() {}
    private long _inviteId;
    [ProtoMember(1, IsRequired = true, Name = @"inviteId", DataFormat = DataFormat.TwosComplement)]
    public long inviteId {
      get { return _inviteId; }
      set { _inviteId = value; }
    }
    /// <summary>
    /// Both fields are required, so agree is written even when false, unlike an optional bool such
    /// as ReqStartTeam.again.
    /// </summary>
    private bool _agree;
    [ProtoMember(2, IsRequired = true, Name = @"agree", DataFormat = DataFormat.Default)]
    public bool agree {
      get { return _agree; }
      set { _agree = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=108203)]
      eMsgID = 108203    }
  
  }


  [Serializable, ProtoContract(Name = @"ResAddTeamMember")]
  public partial class ResAddTeamMember : IExtensible {
    /// <summary>
    /// Required, so every decoded ResAddTeamMember carries a member record.
    /// </summary>
    public ResAddTeamMember() {}
    private TeamMemberInfo _member;
    [ProtoMember(1, IsRequired = true, Name = @"member", DataFormat = DataFormat.Default)]
    public TeamMemberInfo member {
      get { return _member; }
      set { _member = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=108103)]
      eMsgID = 108103    }
  
  }


  [Serializable, ProtoContract(Name = @"ResDeleteTeamMember")]
  public partial class ResDeleteTeamMember : IExtensible {
    public ResDeleteTeamMember() {}
    private long _roleId;
    [ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = DataFormat.TwosComplement)]
    public long roleId {
      get { return _roleId; }
      set { _roleId = value; }
    }
    /// <summary>
    /// Optional, so it reads back as 0 when the sender omits it.
    /// </summary>
    private long _leaderId = default(long);
    [ProtoMember(2, IsRequired = false, Name = @"leaderId", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long leaderId {
      get { return _leaderId; }
      set { _leaderId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=108104)]
      eMsgID = 108104    }
  
  }


  [Serializable, ProtoContract(Name = @"ReqQuitTeam")]
  public partial class ReqQuitTeam : IExtensible {
    /// <summary>
    /// Has no fields; the message id alone makes up the request.
    /// </summary>
    public ReqQuitTeam() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=108204)]
      eMsgID = 108204    }
  
  }


  [Serializable, ProtoContract(Name = @"ReqKickTeamMember")]
  public partial class ReqKickTeamMember : IExtensible {
    public ReqKickTeamMember() {}
    /// <summary>
    /// A single required id, encoded like TeamMemberInfo.roleId.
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
      [ProtoEnum(Name=@"eMsgID", Value=108205)]
      eMsgID = 108205    }
  
  }
  
}
