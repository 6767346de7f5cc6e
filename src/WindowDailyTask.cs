/*
 * Lists the daily tasks in TaskSystem's sort order and rebuilds every row on show and on each
 * OPENTASKREC event. The event is heard only between addListeners and removeListeners.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Daily task tab of WindowTaskSystem: TaskService's daily tasks (DailyTask) as CellDailyTask rows,
/// rebuilt when a task changes or its award is claimed.
/// </summary>
public class WindowDailyTask : BaseUIChildWindow
{
    SampleContainer mContainerVertical;
    GameObject mCellDailyTask;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerVertical = getComponent<SampleContainer>(0);
        mCellDailyTask = getGameobject(1);
        // The template stays hidden so that only the created rows show.
        mCellDailyTask.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerVertical = null;
        mCellDailyTask = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener((uint)EventID.OPENTASKREC, initWindow);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((uint)EventID.OPENTASKREC, initWindow);
    }

    protected override void onShow()
    {
        base.onShow();
        initWindow();
    }

    void initWindow(BaseEvent e = null)
    {
        List<TaskDataItem> list = SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily).GetTasksList();
        // The list is sorted in place with TaskSystem.sortList before rows are made, so the rows
        // follow that order.
        list.Sort(SingletonTemplate<TaskSystem>.Singleton.sortList);
        List<SampleCell> cells = new List<SampleCell>();
        foreach (TaskDataItem data in list)
            cells.Add(SampleCell.create<CellDailyTask>(mCellDailyTask, this, null, data));
        mContainerVertical.setDatas(cells);
        mContainerVertical.display();
    }
}
