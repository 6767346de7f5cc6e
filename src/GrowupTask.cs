using System.Collections.Generic;

/// <summary>
/// Holds the growth tasks, grouped by growth level (the task bean's t_open_level). In each level
/// the task with the lowest t_index is the level's headline task, shown at the top of the growth
/// window; the others make the level's task list.
/// </summary>
public class GrowupTask : ITask
{
    Dictionary<int, TaskDataItem> taskMap = new Dictionary<int, TaskDataItem>();
    Dictionary<int, List<TaskDataItem>> levelTasks = new Dictionary<int, List<TaskDataItem>>();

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
        List<TaskDataItem> list;
        if (!levelTasks.TryGetValue(bean.t_open_level, out list))
        {
            list = new List<TaskDataItem>();
            levelTasks.Add(bean.t_open_level, list);
        }
        list.Add(task);
        list.Sort((a, b) => a.bean.t_index.CompareTo(b.bean.t_index));
    }

    public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        TaskDataItem task = null;
        if (taskMap.TryGetValue(id, out task))
        {
            task.UpdateTask(progress, allPro, rec);
        }
    }

    public Dictionary<int, TaskDataItem> getAllGrowupTask()
    {
        return taskMap;
    }

    public Dictionary<int, List<TaskDataItem>> getLevelTask()
    {
        return levelTasks;
    }

    /// <summary>
    /// The level's headline task, or null when the level has no task.
    /// </summary>
    public TaskDataItem GetSingleTaskTag(int level)
    {
        List<TaskDataItem> list;
        if (!levelTasks.TryGetValue(level, out list) || list.Count == 0)
        {
            return null;
        }
        return list[0];
    }

    /// <summary>
    /// The level's tasks other than its headline task, claimable first, then unfinished, then
    /// claimed (TaskSystem.sortList).
    /// </summary>
    public List<TaskDataItem> GetTasksList(int level)
    {
        List<TaskDataItem> result = new List<TaskDataItem>();
        List<TaskDataItem> list;
        if (levelTasks.TryGetValue(level, out list))
        {
            for (int i = 1; i < list.Count; i++)
            {
                result.Add(list[i]);
            }
        }
        result.Sort(SingletonTemplate<TaskSystem>.Singleton.sortList);
        return result;
    }
}
