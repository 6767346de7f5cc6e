// (parts helper: in progress)
public class CellDailyTask
{
}
