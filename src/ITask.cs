/// <summary>
/// One kind of task (growth, daily, activity, new user) that TaskSystem fills from the server's
/// task messages.
/// </summary>
public interface ITask
{
    void InitTask(int id, int progress, int allPro, bool rec);
    void UpdateTask(int id, int progress, int allPro, bool rec);
}
