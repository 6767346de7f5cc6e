/*
 * Child window for growth tasks, made of a horizontal strip of level-group cells, the level panel,
 * and the task list for the selected level. The selected level comes from TaskService's
 * growupLevel property, and each change re-inits the panel and rebuilds the list. OPENTASKREC
 * rebuilds the panel, the list and the strip, while LEVELUPDATA rebuilds only the strip. Two
 * template objects in the layout are the source for the created cells and are hidden once the
 * cells exist.
 */
using Data.Beans;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WindowGrowupTask : BaseUIChildWindow
{
    private SampleContainer mContainerHorizon;
    private GameObject mCellGrowupTask;
    private SampleContainer mContainerTaskCreat;
    private GameObject mCellLevelTask;
    private UIGrowupTaskLevel UILevelTask;
    public WindowGrowupTask()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerHorizon = getComponent<SampleContainer>("ContainerHorizon");
        mCellGrowupTask = getGameobject("cellGrowupTask");
        var comLevelTask = getComponent<UIInterface>("com_UILevelTask");
        // addListeners and removeListeners both use this instance's Ged, so the same wrapper must
        // still be the current one when the listener is removed.
        UILevelTask = new UIGrowupTaskLevel(comLevelTask);
        mContainerTaskCreat = getComponent<SampleContainer>("ContainerTaskCreat");
        mCellLevelTask = getGameobject("cellLevelTask");
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerHorizon = null;
        mCellGrowupTask = null;
        mContainerTaskCreat = null;
        mCellLevelTask = null;
        UILevelTask = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.OPENTASKREC, UILevelTask.Ged);//领取奖励刷新界面
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.OPENTASKREC, refushTaskList);//领取奖励刷新任务列表
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.OPENTASKREC, initCell);//刷新头部成长任务等级开放
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.LEVELUPDATA, initCell);//等级发生变化,检查成长等级任务是否开放
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.OPENTASKREC, UILevelTask.Ged);//领取奖励刷新界面
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.OPENTASKREC, refushTaskList);//领取奖励刷新任务列表
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.OPENTASKREC, initCell);//刷新头部成长任务等级开放
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.LEVELUPDATA, initCell);//等级发生变化,检查成长等级任务是否开放
    }

    protected override void onShow()
    {
        base.onShow();
        initCell();
        // The level binding drives refushLevelTask on growupLevel changes, while the strip is
        // built here and afterwards only by events.
        bindProperty<int>(SingletonTemplate<TaskService>.Singleton.growupLevel, refushLevelTask, true);
    }

    private void refushLevelTask(int level)
    {
        UILevelTask.Init(level);
        creatTaskList(level);
    }

    /// <summary>
    /// The default null argument lets onShow call this directly, and also lets it serve as an event
    /// handler.
    /// </summary>
    private void initCell(BaseEvent e = null)
    {
        List<SampleCell> list = new List<SampleCell>();
        //创建头部开放等级的格子
        int allGrowupTaskCount = BeanFactory.getGlobalBean((int)GlobalBeanId.TASK_LEVEL_TOTAL_COUNT).t_int_param;
        // Each cell covers five levels. A total that is not a multiple of five hides the template
        // and returns without calling setDatas, so no new strip is built.
        if (allGrowupTaskCount % 5 != 0)
        {
            mCellGrowupTask.SetActive(false);
            return;
        }
        for (int i = 0; i < allGrowupTaskCount / 5; i++)
        {
            // Cell i gets levels i*5+1 to i*5+5. For example, a total of 15 gives the cells
            // [1..5], [6..10] and [11..15].
            int preLevel = (i * 5) + 5;
            int curLevel = i * 5;
            List<int> date = new List<int>();
            for (int j = curLevel + 1; j <= preLevel; j++)
            {
                if (j == 0)
                    continue;
                date.Add(j);
            }
            SampleCell cell = SampleCell.create<CellGrowupTask>(mCellGrowupTask, this, null, date);
            list.Add(cell);
        }
        mCellGrowupTask.SetActive(false);
        mContainerHorizon.setDatas(list);
        mContainerHorizon.display();
    }

    private void creatTaskList(int level)
    {
        //创建成长等级的任务列表
        var tasksys = SingletonTemplate<TaskSystem>.Singleton.GetTask<GrowupTask>(TaskType.Growup);

        // GetTasksList supplies that level's tasks, and each one becomes one CellLevelTask.
        var taskdatas = tasksys.GetTasksList(level);
        List<SampleCell> list = new List<SampleCell>();
        foreach (var item in taskdatas)
        {
            SampleCell cell = SampleCell.create<CellLevelTask>(mCellLevelTask, this, null, item);
            list.Add(cell);
        }
        mCellLevelTask.SetActive(false);
        mContainerTaskCreat.setDatas(list);
        mContainerTaskCreat.display();
    }

    private void refushTaskList(BaseEvent e)
    {
        // Reads the current growupLevel value, so after a claim the list stays on the selected
        // level.
        creatTaskList(SingletonTemplate<TaskService>.Singleton.growupLevel.getProperty());
    }
}
