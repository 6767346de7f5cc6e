// (parts helper: in progress)
public class UIRunePageInfoItem
{
}
