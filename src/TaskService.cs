/*
 * Receives task messages from the server and forwards them to TaskSystem: the full task list,
 * progress updates and newly added tasks. resUpdateTaskInfo also fires event 101068 with the task
 * id when progress reaches its total and rec is set. reqOpenAward sends the reward claim for one
 * task.
 */
using Message;
public class TaskService : BaseService<TaskService>
{
    //公会等级 
    public XProperty<int> growupLevel;
    public TaskService()
    {
        // growupLevel starts at 1, and nothing in this class changes it.
        growupLevel = new XProperty<int>(1);
    }

    public override void initService()
    {
        base.initService();

        // 任务相关
        removeMsgReceiver<ResAllTaskInfo>(resAllTaskInfo);
        addMsgReceiver<ResAllTaskInfo>(resAllTaskInfo);

        // 任务相关
        removeMsgReceiver<ResUpdateTaskInfo>(resUpdateTaskInfo);
        addMsgReceiver<ResUpdateTaskInfo>(resUpdateTaskInfo);

        // 任务相关
        removeMsgReceiver<ResAddTaskInfo>(resAddTaskInfo);
        addMsgReceiver<ResAddTaskInfo>(resAddTaskInfo);
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
    }

    //-------------------------------------任务相关----------------------------------
    private void resAllTaskInfo(RMessage rMsg)
    {
        ResAllTaskInfo msg = rMsg.deserialize<ResAllTaskInfo>();
        TaskSystem.Singleton.InitTask(msg.tasks);
    }

    private void resUpdateTaskInfo(RMessage rMsg)
    {
        ResUpdateTaskInfo msg = rMsg.deserialize<ResUpdateTaskInfo>();
        TaskSystem.Singleton.UpdateTask(msg.taskId, msg.percent, msg.totalPercent, msg.rec);
        // Both conditions are required, so percent 10 of totalPercent 10 with rec false fires
        // nothing; the event is sent after TaskSystem has been updated.
        if(msg.percent == msg.totalPercent && msg.rec)
        {
            GED.Singleton.ED.dispatchEvent(101068,msg.taskId);
        }
    }

    private void resAddTaskInfo(RMessage rMsg)
    {
        ResAddTaskInfo msg = rMsg.deserialize<ResAddTaskInfo>();
        TaskSystem.Singleton.AddTask(msg.task);
    }

    //领取奖励
    public void reqOpenAward(int taskId)
    {
        ReqOpenAward req = new ReqOpenAward();
        req.taskId = taskId;
        sendMessage(req);
    }


}
