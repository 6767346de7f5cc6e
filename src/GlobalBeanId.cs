/// <summary>
/// Ids of global table rows (t_global).
/// </summary>
public enum GlobalBeanId
{
    TASK_LEVEL_TOTAL_COUNT = 1011,
}
