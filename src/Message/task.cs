// Protocol messages: tasks. Ids: 1101NN server to client, 1102NN client to server.
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Message {
  [Serializable, ProtoContract(Name = @"TaskInfo")]
  public partial class TaskInfo : IExtensible {
    /// <summary>
    /// Element of ResAllTaskInfo.tasks and the payload of ResAddTaskInfo.task; protobuf-net creates
    /// it through this constructor when reading one.
    /// </summary>
    public TaskInfo() {}
    private int _taskId;
    /// <summary>
    /// taskId is required and always written; when the other three fields are at their defaults it
    /// is the only field sent.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
    public int taskId {
      get { return _taskId; }
      set { _taskId = value; }
    }
    private int _percent = default(int);
    /// <summary>
    /// percent and totalPercent are optional with default 0, so a task with both at 0 goes out as
    /// taskId alone.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"percent", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int percent {
      get { return _percent; }
      set { _percent = value; }
    }
    private int _totalPercent = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"totalPercent", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int totalPercent {
      get { return _totalPercent; }
      set { _totalPercent = value; }
    }
    private bool _rec = default(bool);
    /// <summary>
    /// rec defaults to false and is left off the wire when false; DataFormat.Default encodes a bool
    /// as a varint 0 or 1.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"rec", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool rec {
      get { return _rec; }
      set { _rec = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [Serializable, ProtoContract(Name = @"ResAllTaskInfo")]
  public partial class ResAllTaskInfo : IExtensible {
    public ResAllTaskInfo() {}
    /// <summary>
    /// Getter-only list: reading appends one TaskInfo per occurrence of field 1, and an empty list
    /// sends no bytes.
    /// </summary>
    private readonly List<TaskInfo> _tasks = new List<TaskInfo>();
    [ProtoMember(1, Name = @"tasks", DataFormat = DataFormat.Default)]
    public List<TaskInfo> tasks {
      get { return _tasks; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Unknown fields are retained in extensionObject and written back out, as in the sign-in
    /// messages.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      /// <summary>
      /// 110101 ends in 01, the same suffix as ReqOpenAward's 110201.
      /// </summary>
      [ProtoEnum(Name=@"eMsgID", Value=110101)]
      eMsgID = 110101    }
  }

  [Serializable, ProtoContract(Name = @"ResAddTaskInfo")]
  public partial class ResAddTaskInfo : IExtensible {
    public ResAddTaskInfo() {}
    private TaskInfo _task;
    /// <summary>
    /// Required embedded TaskInfo, written as a length-delimited field 1 that holds TaskInfo's own
    /// fields.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"task", DataFormat = DataFormat.Default)]
    public TaskInfo task {
      get { return _task; }
      set { _task = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=110102)]
      eMsgID = 110102    }
  }

  [Serializable, ProtoContract(Name = @"ResUpdateTaskInfo")]
  public partial class ResUpdateTaskInfo : IExtensible {
    /// <summary>
    /// Carries the same four fields under the same numbers as TaskInfo, flattened into the message
    /// instead of nested as in ResAddTaskInfo.
    /// </summary>
    public ResUpdateTaskInfo() {}
    private int _taskId;
    [ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
    public int taskId {
      get { return _taskId; }
      set { _taskId = value; }
    }
    private int _percent = default(int);
    /// <summary>
    /// Optional like TaskInfo.percent: 0 is omitted and an absent value reads as 0, so an update to
    /// 0 cannot be told apart from one that leaves percent out.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = @"percent", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int percent {
      get { return _percent; }
      set { _percent = value; }
    }
    private int _totalPercent = default(int);
    [ProtoMember(3, IsRequired = false, Name = @"totalPercent", DataFormat = DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int totalPercent {
      get { return _totalPercent; }
      set { _totalPercent = value; }
    }
    private bool _rec = default(bool);
    /// <summary>
    /// False is never written, so a reader sees rec as false both when it was sent false and when
    /// it was absent.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name = @"rec", DataFormat = DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool rec {
      get { return _rec; }
      set { _rec = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=110103)]
      eMsgID = 110103    }
  }

  [Serializable, ProtoContract(Name = @"ReqOpenAward")]
  public partial class ReqOpenAward : IExtensible {
    public ReqOpenAward() {}
    private int _taskId;
    /// <summary>
    /// Required, so the request carries taskId even when it is 0.
    /// </summary>
    [ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = DataFormat.TwosComplement)]
    public int taskId {
      get { return _taskId; }
      set { _taskId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    
    [ProtoContract(Name=@"MsgID")]
    public enum MsgID {
      [ProtoEnum(Name=@"eMsgID", Value=110201)]
      eMsgID = 110201    }
  }

}
