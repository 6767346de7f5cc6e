// (parts helper: in progress)
public class UIRuneChange
{
}
