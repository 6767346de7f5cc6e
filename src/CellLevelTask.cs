/// <summary>
/// One task row of a growth level (mDatas[0] a TaskDataItem); it shows and acts as a daily task row.
/// </summary>
public class CellLevelTask : CellDailyTask
{
}
