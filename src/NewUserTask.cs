/*
 * Holds tasks of one type in two places, a map keyed by task id and a list kept in arrival order.
 * InitTask adds each id only once, and UpdateTask changes only ids that were already added.
 */
using System.Collections.Generic;
using Data.Beans;

public class NewUserTask : ITask
{
    Dictionary<int, TaskDataItem> taskMap;
    List<TaskDataItem> tasks;
    public NewUserTask()
    {
        taskMap = new Dictionary<int, TaskDataItem>();
        tasks = new List<TaskDataItem>();
    }

    public void RemoveTask(int id) { }

    public void InitTask(int id, int progress, int allPro, bool rec)
    {
        // A repeated id is ignored, so the list never holds duplicates and keeps the first values
        // it was given.
        if (taskMap.ContainsKey(id))
        {
            return;
        }

        t_taskBean bean = BeanFactory.getTaskBean(id);
        if (bean == null)
        {
            return;
        }

        TaskDataItem task = new TaskDataItem(bean, progress, allPro, rec);

        taskMap.Add(id, task);
        tasks.Add(task);
    }

    public void UpdateTask(int id, int progress, int allPro, bool rec)
    {
        TaskDataItem task = null;
        // An unknown id is dropped without an error.
        taskMap.TryGetValue(id, out task);
        if (task == null)
        {
            return;
        }
        task.UpdateTask(progress, allPro, rec);
    }

    public List<TaskDataItem> GetTasks()
    {
        return tasks;
    }
}
