// (parts helper: in progress)
public class UIRunePageInfo
{
}
