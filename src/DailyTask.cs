using System.Collections.Generic;

/// <summary>
/// Holds the daily tasks keyed by id, in the order the server sent them.
/// </summary>
public class DailyTask : ITask
{
    Dictionary<int, TaskDataItem> taskMap = new Dictionary<int, TaskDataItem>();
    List<TaskDataItem> taskList = new List<TaskDataItem>();

    public void InitTask(int id, int progress, int allPro, bool rec)
    {
        // As for the other task kinds, the first data for an id stays and unknown ids are ignored.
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
        taskList.Add(task);
    }

    public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        TaskDataItem task = null;
        if (taskMap.TryGetValue(id, out task))
        {
            task.UpdateTask(progress, allPro, rec);
        }
    }

    /// <summary>
    /// The live list, for the daily task window.
    /// </summary>
    public List<TaskDataItem> GetTasksList()
    {
        return taskList;
    }

    public Dictionary<int, TaskDataItem> GetDailyTask()
    {
        return taskMap;
    }
}
