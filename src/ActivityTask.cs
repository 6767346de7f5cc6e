/*
 * Keeps activity tasks by id and splits them into two lists by the bean's show type, so windows
 * can read them. InitTask registers a task, and UpdateTask changes only tasks that are already
 * registered. GetTaskBox sorts the box list lazily: each box added clears the sorted flag, so the
 * next read sorts again.
 */
using System.Collections.Generic;

public class ActivityTask : ITask
{
    Dictionary<int, TaskDataItem> taskMap;  //所有任务信息
    List<TaskDataItem> taskList;            //活跃度任务list
    List<TaskDataItem> taskBoxList;         //活跃度宝箱list
    bool isSortBox;                         //活跃度宝箱排序

    public ActivityTask() : base()
    {
        taskMap = new Dictionary<int, TaskDataItem>();
        taskList = new List<TaskDataItem>();
        taskBoxList = new List<TaskDataItem>();
    }

    public void RemoveTask(int id)
    {
    }

    /// <summary>
    /// A repeated id is ignored, and so is an id for which BeanFactory returns no bean, so each
    /// task is created at most once and always has a bean.
    /// </summary>
    public void InitTask(int id, int progress, int allPro, bool rec)
    {
        if (taskMap.ContainsKey(id))
        {
            return;
        }
        var bean = BeanFactory.getTaskBean(id);
        if (bean == null)
        {
            return;
        }

        TaskDataItem task = new TaskDataItem(bean, progress, allPro, rec);
        taskMap.Add(id, task);

        // Only show type 4 goes to the box list and marks it unsorted; every other type goes to
        // the task list.
        if (bean.t_showType == 4)
        {
            taskBoxList.Add(task);
            isSortBox = false;
        }
        else
        {
            taskList.Add(task);
        }
    }

    /// <summary>
    /// An id never passed to InitTask is ignored; this method never creates a task.
    /// </summary>
    public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        TaskDataItem task = null;
        taskMap.TryGetValue(id, out task);
        if (task == null)
        {
            return;
        }
        task.UpdateTask(progress, allPro, rec);
    }

    /// <summary>
    /// Returns the live list, not a copy; WindowActivityTask sorts it in place.
    /// </summary>
    public List<TaskDataItem> GetTasksList()
    {
        return taskList;
    }

    public List<TaskDataItem> GetTaskBox()
    {
        if (!isSortBox)
        {
            // Sorted on the first call after a chest is added, ascending by t_finish_param_1, e.g. 20, 50, 100.
            taskBoxList.Sort((i1, i2) => i1.bean.t_finish_param_1.CompareTo(i2.bean.t_finish_param_1));
            isSortBox = true;
        }
        return taskBoxList;
    }

    /// <summary>
    /// 获取全部活动任务数据
    /// </summary>
    public Dictionary<int, TaskDataItem> getActivityTask()
    {
        return taskMap;
    }
}
