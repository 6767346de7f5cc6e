// (parts helper: in progress)
public class UISelectHero
{
}
