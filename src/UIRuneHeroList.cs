// (parts helper: in progress)
public class UIRuneHeroList
{
}
