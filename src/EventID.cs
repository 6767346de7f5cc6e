/// <summary>
/// Ids of GED events of tasks and activities; cast to uint when listened for.
/// </summary>
public enum EventID
{
    LEVELUPDATA = 900201,
    OPENTASKREC = 900202,
    TASKUPDATE = 900203,
    ACTIVITYOPEN = 900204,
}
