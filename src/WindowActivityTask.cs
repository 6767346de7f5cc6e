/*
 * Child window that lists the activity tasks and hosts the activity point box panel. On show, and
 * whenever OPENTASKREC fires, initWindow fetches the ActivityTask from TaskSystem and sorts its
 * task list with TaskSystem.sortList. It then builds one CellDailyTask per task from the template
 * object and hands the cells to the vertical container. The same event also calls the panel's
 * initUi.
 */
using System;
using System.Collections.Generic;
using Data.Beans;

public class WindowActivityTask : BaseUIChildWindow
{
    SampleContainer mContainerVertical;
    UnityEngine.GameObject mCellDailyTask;
    UIActivityPointBox UIActivity;

    public WindowActivityTask() : base() { }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerVertical = getComponent<SampleContainer>(0);
        mCellDailyTask = getGameobject(1);
        UIInterface activityIns = getComponent<UIInterface>(2);
        // The panel is built here so that addListeners can subscribe its initUi. UIActivity must
        // still be set when removeListeners runs, because the delegate to remove is taken from it.
        UIActivity = new UIActivityPointBox(activityIns, this);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerVertical = null;
        mCellDailyTask = null;
        UIActivity = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.OPENTASKREC, initWindow);
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.OPENTASKREC, UIActivity.initUi);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.OPENTASKREC, initWindow);
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.OPENTASKREC, UIActivity.initUi);
    }

    protected override void onShow()
    {
        base.onShow();
        initWindow();
        UIActivity.Init(null);
    }

    /// <summary>
    /// 初始化窗口
    /// </summary>
    void initWindow(BaseEvent e = null)
    {
        var task = SingletonTemplate<TaskSystem>.Singleton.GetTask<ActivityTask>(TaskType.Activity);
        List<TaskDataItem> list = task.GetTasksList();
        // This reorders the list held inside ActivityTask itself, because GetTasksList returns it
        // without copying.
        list.Sort(SingletonTemplate<TaskSystem>.Singleton.sortList);
        List<SampleCell> cells = new List<SampleCell>();
        foreach (var data in list)
        {
            SampleCell cell = SampleCell.create<CellDailyTask>(mCellDailyTask, this, null, data);
            cells.Add(cell);
        }
        // The template object is hidden once the cells have been built from it.
        mCellDailyTask.SetActive(false);
        mContainerVertical.setDatas(cells);
        mContainerVertical.display();
    }
}
