// (parts helper: in progress)
public class CellGrowupTask
{
}
