// (parts helper: in progress)
public class ReadyCellSkinData
{
}
