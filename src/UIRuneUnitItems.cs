// (parts helper: in progress)
public class UIRuneUnitItems
{
}
