/*
 * Routes server task data to one handler per task type, chosen by each bean's t_mainType. It
 * reports task start and completion through the TaskMrg-style TalkingDataMrg singleton. It also
 * answers UI questions: reward lists, red-dot checks, sort order and where a task's jump button
 * leads. InitTask loads the full list, while AddTask and UpdateTask apply single changes; both of
 * those dispatch OPENTASKREC with the task id so that open windows can refresh. The type 1 beans
 * gathered in InitTask are what the level-up listener rechecks. TaskDataItem holds one task's
 * progress and claim flag, and TaskAwardData holds one reward line.
 */
using System;
using System.Collections.Generic;
using Data.Beans;
using UnityEngine;
using System.Collections;

public class TaskSystem : SingletonTemplate<TaskSystem>
{
    public const string EXPICON = "expIcon";
    public const string POINTICON = "pointIcon";
    public const string ACTIVITYPOINT = "activityPoint";
    public const string ACTIVITYAWARD = "activityAward";

    /// <summary>
    /// Beans with t_type 1 from the last InitTask call. The list is rebuilt from scratch on each
    /// InitTask call and is read by the level-up handler.
    /// </summary>
    List<t_taskBean> groupTaskList;
    /// <summary>
    /// One handler per TaskType, keyed by the enum's int value. Every lookup by t_mainType uses the
    /// indexer, so a bean whose t_mainType is not one of the four registered keys throws
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<int, ITask> tasks = new Dictionary<int, ITask>();
    public TaskSystem()
    {
        tasks.Add((int)TaskType.Growup, new GrowupTask());
        tasks.Add((int)TaskType.Daily, new DailyTask());
        tasks.Add((int)TaskType.Activity, new ActivityTask());
        tasks.Add((int)TaskType.NewUser, new NewUserTask());

        // This registration lasts for the singleton's life. Destroy removes the same delegate,
        // which pairs with this call.
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.LEVELUPDATA, playerLevelUpUpdataGroupTask);
    }

    public override void Destroy()
    {
        base.Destroy();
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.LEVELUPDATA, playerLevelUpUpdataGroupTask);
    }

    /// <summary>
    /// Replaces the growth-task list and feeds each server entry to its type's handler. An entry
    /// whose id has no bean is skipped entirely, so it is neither reported nor stored.
    /// </summary>
    public void InitTask(List<Message.TaskInfo> taskInfo)
    {
        groupTaskList = new List<t_taskBean>();
        foreach (var task in taskInfo)
        {
            t_taskBean bean = BeanFactory.getTaskBean(task.taskId);
            if (bean == null)
            {
                continue;
            }

            // Type 1 beans are kept so that reaching their open level later can still report their
            // start.
            if (bean.t_type == 1)
            {
                groupTaskList.Add(bean);
            }
            //TD统计开始任务
            onBeginTaskRecordToTalkingData(bean);
            // The start is reported before the handler stores the task, for every known bean,
            // subject to the level rule in onBeginTaskRecordToTalkingData.
            tasks[bean.t_mainType].InitTask(task.taskId, task.percent, task.totalPercent, task.rec);
        }
    }

    /// <summary>
    /// Applies one progress change. The handler decides whether the id is known (NewUserTask
    /// ignores unknown ids), but the completion report and the event below run either way once the
    /// bean exists.
    /// </summary>
    public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        t_taskBean bean = BeanFactory.getTaskBean(id);
        if (bean == null)
        {
            return;
        }
        tasks[bean.t_mainType].UpdateTask(id, progress, allPro, rec);
        //TD统计结束任务
        if (progress == allPro)
        {
            onCompletedTaskRecordToTalkingData(bean);
        }
        
        // Listeners receive the task id as the event data; WindowGrowupTask redraws its level
        // panel, task list and level strip on this event.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((uint)EventID.OPENTASKREC, id);
    }

    /// <summary>
    /// Adds one task that arrives after the initial load. Unlike InitTask, it neither reports a
    /// start nor adds a type 1 bean to groupTaskList.
    /// </summary>
    public void AddTask(Message.TaskInfo taskInfo)
    {
        t_taskBean bean = BeanFactory.getTaskBean(taskInfo.taskId);
        if (bean == null)
        {
            return;
        }

        tasks[bean.t_mainType].InitTask(taskInfo.taskId, taskInfo.percent, taskInfo.totalPercent, taskInfo.rec);

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((uint)EventID.OPENTASKREC, bean.t_id);
    }

    /// <summary>
    /// On LEVELUPDATA, reports a start for each collected growth task whose open level equals the
    /// player's current level. Tasks already open at InitTask were reported there. For example,
    /// with open level 10 and the player at 8 during InitTask, the task is skipped then and
    /// reported when the level becomes 10.
    /// </summary>
    private void playerLevelUpUpdataGroupTask(BaseEvent e)
    {
        foreach (var bean in groupTaskList)
        {
            if (bean.t_open_level == SingletonTemplate<PlayerInfo>.Singleton.level)
            {
                SingletonTemplate<TalkingDataMrg>.Singleton.onBeginMission(bean.t_id, 0);
            }
        }
    }

    /// <summary>
    /// Shared start-report rule. The else branch covers every t_type other than 1 and reports it
    /// with no level check.
    /// </summary>
    private void onBeginTaskRecordToTalkingData(t_taskBean bean)
    {
        //成長任務等級開放時才開始
        if (bean.t_type == 1)
        {
            if (bean.t_open_level <= SingletonTemplate<PlayerInfo>.Singleton.level)
            {
                SingletonTemplate<TalkingDataMrg>.Singleton.onBeginMission(bean.t_id, 0);
            }
        }
        else
        {
            SingletonTemplate<TalkingDataMrg>.Singleton.onBeginMission(bean.t_id, 0);
        }
    }

    /// <summary>
    /// Uses the same level rule as the start report, so a growth task finished while its open level
    /// is still above the player's level is not reported.
    /// </summary>
    private void onCompletedTaskRecordToTalkingData(t_taskBean bean)
    {
        //成長任務等級開放時才開始
        if (bean.t_type == 1)
        {
            if (bean.t_open_level <= SingletonTemplate<PlayerInfo>.Singleton.level)
            {
                SingletonTemplate<TalkingDataMrg>.Singleton.onCompleted(bean.t_id, 0);
            }
        }
        else
        {
            SingletonTemplate<TalkingDataMrg>.Singleton.onCompleted(bean.t_id, 0);
        }
    }

    /// <summary>
    /// Returns the handler for the given type cast to T. It returns default(T), which is null for a
    /// class, when the type has no handler or the handler is not a T. The red-dot methods below
    /// depend on each TaskType being registered with the class they ask for.
    /// </summary>
    public T GetTask<T>(TaskType type) where T : ITask
    {
        if (!tasks.ContainsKey((int)type))
        {
            return default(T);
        }

        var task = tasks[(int)type];
        if (task is T)
        {
            return (T)task;
        }
        return default(T);
    }

    /// <summary>
    /// Builds the reward list for one task in a fixed order: items, then money, then point, then
    /// exp. Each kind is added only when the bean has it. The bean is used directly, so taskId must
    /// resolve to a bean.
    /// </summary>
    public List<TaskAwardData> getTaskAward(int taskId)
    {
        List<TaskAwardData> list = new List<TaskAwardData>();
        t_taskBean bean = BeanFactory.getTaskBean(taskId);
        //物品列表
        if (!bean.t_award_item.isNullOrEmpty())
        {
            // Each ';' piece is one item written as id_count. For example, "1001_2;1002_5" gives
            // Item(1001, 2) and Item(1002, 5). A piece that lacks a second part, or that is not
            // numeric, throws.
            var item_id_num = bean.t_award_item.split(';');
            foreach (var item in item_id_num)
            {
                var ids_nums = item.split('_');
                list.Add(new TaskAwardData(TaskAwardData.TaskAwardType.Item, int.Parse(ids_nums[0]), int.Parse(ids_nums[1])));
            }
        }
        //货币
        if (bean.t_award_money != 0)
        {
            // For money, the id field carries the money type rather than an item id.
            int allType = bean.t_award_money_type;
            int allMoney = bean.t_award_money;
            list.Add(new TaskAwardData(TaskAwardData.TaskAwardType.Money, allType, allMoney));
        }
        //点券
        if (bean.t_award_point != 0)
        {
            int point = bean.t_award_point;
            // An id of -1 marks that point and exp rewards have no id.
            list.Add(new TaskAwardData(TaskAwardData.TaskAwardType.Point, -1, point));
        }
        //exp
        if (bean.t_award_exp != 0)
        {
            int exp = bean.t_award_exp;
            list.Add(new TaskAwardData(TaskAwardData.TaskAwardType.Exp, -1, exp));
        }

        return list;
    }

    /// <summary>
    /// Performs the navigation for a TaskJumpType value; a value with no case does nothing.
    /// Destinations inside UIScene are reached by loading that scene with the target window name
    /// under the "ui" key. Popups are opened directly through WindowManager.
    /// </summary>
    public void jumpScene(int type)
    {
        Hashtable hash = new Hashtable();
        switch (type)
        {
            case (int)TaskJumpType.匹配战场://匹配战场
                SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
                break;
            case (int)TaskJumpType.随机比赛://随机pvp
                SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.Random);
                break;
            case (int)TaskJumpType.房间PVP://房间PVP
                SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowModelSelect, WindowModelSelect.Type.PVP, UILayout.Center, UILayer.Popup);
                break;
            case (int)TaskJumpType.万神殿://万神殿
                hash.Add("ui", WinNames.WindowPVE);
                SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
                break;
            case (int)TaskJumpType.英雄列表://英雄列表
                hash.Add("ui", WinNames.WindowHeroAttribute);
                SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
                break;
            case (int)TaskJumpType.背包://背包
                // The backpack, friend, mail and VIP jumps are skipped while that window is
                // already open, so a jump from inside one of them does nothing.
                if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowBackpack))
                {
                    hash.Add("ui", WinNames.WindowBackpack);
                    SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
                }
                break;
            case (int)TaskJumpType.符文工坊://符文工坊
                hash.Add("ui", WinNames.WindowRuneSys);
                SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
                break;
            case (int)TaskJumpType.我的好友://我的好友
                if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowFriendMain))
                {
                    hash.Add("ui", WinNames.WindowFriendMain);
                    SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
                }
                break;
            case (int)TaskJumpType.邮件收件箱://邮件收件箱
                if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowMailSystem))
                {
                    SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowMailSystem, null, UILayout.Center, UILayer.Popup);
                }
                break;
            case (int)TaskJumpType.武器强化://武器强化
                // The mall request is sent first, and the scene load waits for its callback. The
                // callback fills the captured hash and passes MallCellIsBuyOrSend.Buy under
                // "param".
                SingletonTemplate<MallStoreService>.Singleton.reqOpenMall((int)ShopType.Mall, () =>
                {
                    if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowMallStore))
                    {
                        hash.Add("ui", WinNames.WindowMallStore);
                        hash.Add("param", MallCellIsBuyOrSend.Buy);
                        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, hash);
                    }
                });
                break;
            case (int)TaskJumpType.VIP://VIP
                if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowVipCard))
                {
                    SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowVipCard, null, UILayout.Center, UILayer.Popup);
                }
                break;
            case (int)TaskJumpType.分享://分享
                SingletonTemplate<PublicWindowManager>.Singleton.openShareWindow();
                break;
            default:
                break;
        }
    }

    #region 小红点判断是否需要弹出
    /// <summary>
    /// 成長任務是否已達成
    /// </summary>
    /// <returns></returns>
    public bool getGrowupIsAccomplish()
    {
        // Red-dot test: returns true as soon as any growth task has progress equal to a nonzero
        // total and is still unclaimed. The allProgress != 0 check keeps a 0/0 task from counting,
        // even though getTaskState would call it UNRECEIVE.
        var task = this.GetTask<GrowupTask>(TaskType.Growup);
        foreach (var item in task.getAllGrowupTask().Values)
        {
            if (item.progress == item.allProgress && !item.isRec && item.allProgress != 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Looks only at the tasks of one level. level must be a key of getLevelTask's map, because the
    /// indexer throws KeyNotFoundException otherwise. Unlike getGrowupIsAccomplish, it uses
    /// getTaskState, so an unclaimed 0/0 task counts here.
    /// </summary>
    public bool getGrowupIsCanGetAwardByLevel(int level)
    {
        var task = this.GetTask<GrowupTask>(TaskType.Growup);
        Dictionary<int, List<TaskDataItem>> allTaskByLevel = task.getLevelTask();
        List<TaskDataItem> taskItemList = allTaskByLevel[level];
        for (int i = 0; i < taskItemList.Count; i++)
        {
            if (taskItemList[i].getTaskState() == (int)TaskUIState.UNRECEIVE)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 日常任務是否已達成
    /// </summary>
    public bool getDailyIsAccomplish()
    {
        // Applies the same test as the growth check, over the daily handler's tasks.
        var task = this.GetTask<DailyTask>(TaskType.Daily);
        foreach (var item in task.GetDailyTask().Values)
        {
            if (item.progress == item.allProgress && !item.isRec && item.allProgress != 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 活動任務是否已達成
    /// </summary>
    public bool getActivityIsAccomplish()
    {
        // With function switch 101 off, the activity tab has no red dot whatever its tasks' state.
        // WindowTaskSystem hides that tab under the same switch.
        if (!SingletonTemplate<FunctionService>.Singleton.getFuncSwich(101))
        {
            return false;
        }
        var task = this.GetTask<ActivityTask>(TaskType.Activity);
        foreach (var item in task.getActivityTask().Values)
        {
            if (item.progress == item.allProgress && !item.isRec && item.allProgress != 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 按照可領取,未達成(時間排序),已領取,從上到下
    /// </summary>
    /// <param name="data1"></param>
    /// <param name="data2"></param>
    /// <returns></returns>
    public int sortList(TaskDataItem data1, TaskDataItem data2)
    {
        // Comparison for List.Sort: the lower getTaskState value comes first, and within one state
        // the lower bean.t_index comes first. For example, two tasks in the same state with
        // t_index 3 and 7 return -1, so 3 comes first. Equal state and equal index give 0, and
        // because List.Sort is unstable, those tasks keep no fixed order.
        if (data1.getTaskState() < data2.getTaskState())
        {
            return -1;
        }
        else if (data1.getTaskState() == data2.getTaskState())
        {
            if (data1.bean.t_index < data2.bean.t_index)
            {
                return -1;
            }
            else if (data1.bean.t_index == data2.bean.t_index)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
        return 1;
    }
    #endregion
}

/// <summary>
/// One task's live state. The bean stays fixed, while progress, allProgress and isRec are
/// overwritten by server updates.
/// </summary>
public class TaskDataItem
{
    public t_taskBean bean;
    public int progress;
    public int allProgress;
    public bool isRec;

    public TaskDataItem(t_taskBean bean, int progress, int allPro, bool isRec)
    {
        this.progress = progress;
        this.bean = bean;
        this.isRec = isRec;
        this.allProgress = allPro;
    }

    /// <summary>
    /// Init and UpdateTask assign the same three fields.
    /// </summary>
    public void Init(int pro, int allPro, bool isRec)
    {
        this.progress = pro;
        this.allProgress = allPro;
        this.isRec = isRec;
    }

    public void UpdateTask(int progress, int allPro, bool isRec)
    {
        this.progress = progress;
        this.allProgress = allPro;
        this.isRec = isRec;
    }

    /// <summary>
    /// The checks run in order, so progress below the total reports UNARRIVED even when isRec is
    /// set. For example, 3 of 5 gives UNARRIVED, 5 of 5 unclaimed gives UNRECEIVE, and 5 of 5
    /// claimed gives RECEIVED.
    /// </summary>
    public int getTaskState()
    {
        if (progress != allProgress)
        {
            return (int)TaskUIState.UNARRIVED;
        }
        else if (progress == allProgress && !isRec)
        {
            return (int)TaskUIState.UNRECEIVE;
        }
        else if (isRec)
        {
            return (int)TaskUIState.RECEIVED;
        }
        else
        {
            return 3;
        }
    }
}

/// <summary>
/// One reward line as produced by TaskSystem.getTaskAward. The id is an item id for Item, the money
/// type for Money, and -1 for Point and Exp; num is the amount.
/// </summary>
public class TaskAwardData
{
    public enum TaskAwardType
    {
        Money,//金錢
        Item,//物品
        Point,//點券
        Exp,//经验
    }

    public TaskAwardType type;
    public int id;
    public int num;
    public TaskAwardData(TaskAwardType type, int id, int num)
    {
        this.type = type;
        this.id = id;
        this.num = num;
    }
}
