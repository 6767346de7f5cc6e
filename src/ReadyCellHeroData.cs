// (parts helper: in progress)
public class ReadyCellHeroData
{
}
