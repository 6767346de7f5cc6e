// (parts helper: in progress)
public class UISelectRuneList
{
}
