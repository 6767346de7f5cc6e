// Protocol messages: mail. Ids: 1061NN server to client, 1062NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"MailItem")]
  public partial class MailItem : IExtensible {
    /// <summary>
    /// MailItem has no MsgID and is sent only nested in MailInfo.itemList.
    /// </summary>
    public MailItem() {}
    /// <summary>
    /// itemId is required, so it is written even when 0. Item 4 with count 0 encodes as just 08 04.
    /// </summary>
    private int _itemId;
    [ProtoMember(1, IsRequired = true, Name = @"itemId", DataFormat = DataFormat.TwosComplement)]
    public int itemId {
      get { return _itemId; }
      set { _itemId = value; }
    }
    /// <summary>
    /// count defaults to 0 and is then left out, so a reader gets 0 either way.
    /// </summary>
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

  [Serializable, ProtoContract(Name = @"MailInfo")]
  public partial class MailInfo : IExtensible {
    /// <summary>
    /// MailInfo has no MsgID; it travels inside ResMailInfoList and ResNewMail.
    /// </summary>
    public MailInfo() {}
    /// <summary>
    /// mailId is the one required field. It is the same long that ReqReadMail, the attach requests
    /// and the delete lists carry to name a mail.
    /// </summary>
    private long _mailId;
    [ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
    public long mailId {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private int _mailType = default(int);
    [ProtoMember(2, IsRequired = false, Name = @"mailType", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int mailType {
      get { return _mailType; }
      set { _mailType = value; }
    }
    /// <summary>
    /// mailTitle and mailContent start empty and are sent only when non-empty, so a reader cannot
    /// tell an empty title from a missing one.
    /// </summary>
    private string _mailTitle = string.Empty;
    [ProtoMember(3, IsRequired = false, Name = @"mailTitle", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string mailTitle {
      get { return _mailTitle; }
      set { _mailTitle = value; }
    }
    private string _mailContent = string.Empty;
    [ProtoMember(4, IsRequired = false, Name = @"mailContent", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string mailContent {
      get { return _mailContent; }
      set { _mailContent = value; }
    }
    /// <summary>
    /// isRead, hasAttachment and isAttachReceived are independent bools at tags 5 to 7, each
    /// written only when true. The code does not tie them together.
    /// </summary>
    private bool _isRead = default(bool);
    [ProtoMember(5, IsRequired = false, Name = @"isRead", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isRead {
      get { return _isRead; }
      set { _isRead = value; }
    }
    private bool _hasAttachment = default(bool);
    [ProtoMember(6, IsRequired = false, Name = @"hasAttachment", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool hasAttachment {
      get { return _hasAttachment; }
      set { _hasAttachment = value; }
    }
    private bool _isAttachReceived = default(bool);
    [ProtoMember(7, IsRequired = false, Name = @"isAttachReceived", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isAttachReceived {
      get { return _isAttachReceived; }
      set { _isAttachReceived = value; }
    }
    /// <summary>
    /// This readonly list is written under tag 8, each entry as a length-delimited nested MailItem.
    /// Merging into an existing MailInfo appends items rather than replacing them.
    /// </summary>
    private readonly List<MailItem> _itemList = new List<MailItem>();
    [ProtoMember(8, Name = @"itemList", DataFormat = DataFormat.Default)]
    public List<MailItem> itemList {
      get { return _itemList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResMailInfoList")]
  public partial class ResMailInfoList : IExtensible {
    /// <summary>
    /// ResMailInfoList is sent as 106101. An empty list writes nothing, so an empty body decodes to
    /// zero mails.
    /// </summary>
    public ResMailInfoList() {}
    private readonly List<MailInfo> _mailList = new List<MailInfo>();
    [ProtoMember(1, Name = @"mailList", DataFormat = DataFormat.Default)]
    public List<MailInfo> mailList {
      get { return _mailList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106101)]
      eMsgID = 106101    }
  }

  [Serializable, ProtoContract(Name = @"ReqReadMail")]
  public partial class ReqReadMail : IExtensible {
    /// <summary>
    /// ReqReadMail is client-to-server 106202. Its reply ResReadMail is 106102: the same last two
    /// digits, with the direction digit changed from 2 to 1.
    /// </summary>
    public ReqReadMail() {}
    private long _mailId;
    [ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
    public long mailId {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106202)]
      eMsgID = 106202    }
  }

  [Serializable, ProtoContract(Name = @"ResReadMail")]
  public partial class ResReadMail : IExtensible {
    /// <summary>
    /// ResReadMail echoes back only the mailId of the mail it answers.
    /// </summary>
    public ResReadMail() {}
    private long _mailId;
    [ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
    public long mailId {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106102)]
      eMsgID = 106102    }
  }

  [Serializable, ProtoContract(Name = @"ReqReceiveSingleMailAttach")]
  public partial class ReqReceiveSingleMailAttach : IExtensible {
    /// <summary>
    /// Request 106203 pairs with reply 106103 by the same digit rule.
    /// </summary>
    public ReqReceiveSingleMailAttach() {}
    private long _mailId;
    [ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
    public long mailId {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106203)]
      eMsgID = 106203    }
  }

  [Serializable, ProtoContract(Name = @"ResReceiveSingleMailAttach")]
  public partial class ResReceiveSingleMailAttach : IExtensible {
    /// <summary>
    /// The reply names the mail by mailId alone; the attached items themselves are not carried in
    /// this message.
    /// </summary>
    public ResReceiveSingleMailAttach() {}
    private long _mailId;
    [ProtoMember(1, IsRequired = true, Name = @"mailId", DataFormat = DataFormat.TwosComplement)]
    public long mailId {
      get { return _mailId; }
      set { _mailId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106103)]
      eMsgID = 106103    }
  }

  [Serializable, ProtoContract(Name = @"ReqOneClickReceiveMailAttach")]
  public partial class ReqOneClickReceiveMailAttach : IExtensible {
    public ReqOneClickReceiveMailAttach() {}
    /// <summary>
    /// The repeated longs are not packed, so each id costs one key byte plus its varint. Ids 10 and
    /// 11 encode as 08 0A 08 0B.
    /// </summary>
    private readonly List<long> _mailIdList = new List<long>();
    [ProtoMember(1, Name = @"mailIdList", DataFormat = DataFormat.TwosComplement)]
    public List<long> mailIdList {
      get { return _mailIdList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106204)]
      eMsgID = 106204    }
  }

  [Serializable, ProtoContract(Name = @"ReqOneClickDeleteMail")]
  public partial class ReqOneClickDeleteMail : IExtensible {
    /// <summary>
    /// ReqOneClickDeleteMail has the same layout as ReqOneClickReceiveMailAttach. Only the id
    /// 106205 tells the two apart on the wire.
    /// </summary>
    public ReqOneClickDeleteMail() {}
    private readonly List<long> _mailIdList = new List<long>();
    [ProtoMember(1, Name = @"mailIdList", DataFormat = DataFormat.TwosComplement)]
    public List<long> mailIdList {
      get { return _mailIdList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106205)]
      eMsgID = 106205    }
  }

  [Serializable, ProtoContract(Name = @"ResDeleteMailList")]
  public partial class ResDeleteMailList : IExtensible {
    /// <summary>
    /// Reply 106105 lists mail ids under tag 1 and ends in 05, like request 106205.
    /// </summary>
    public ResDeleteMailList() {}
    private readonly List<long> _mailIdList = new List<long>();
    [ProtoMember(1, Name = @"mailIdList", DataFormat = DataFormat.TwosComplement)]
    public List<long> mailIdList {
      get { return _mailIdList; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106105)]
      eMsgID = 106105    }
  }

  [Serializable, ProtoContract(Name = @"ResNewMail")]
  public partial class ResNewMail : IExtensible {
    /// <summary>
    /// ResNewMail (106106) carries one full MailInfo rather than just an id.
    /// </summary>
    public ResNewMail() {}
    /// <summary>
    /// newMail is a required reference that starts null, so it must be set before serializing.
    /// </summary>
    private MailInfo _newMail;
    [ProtoMember(1, IsRequired = true, Name = @"newMail", DataFormat = DataFormat.Default)]
    public MailInfo newMail {
      get { return _newMail; }
      set { _newMail = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=106106)]
      eMsgID = 106106    }
  }

}
