// (parts helper: in progress)
public class CellLevelTask
{
}
