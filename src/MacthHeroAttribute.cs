// (parts helper: in progress)
public class MacthHeroAttribute
{
}
