/// <summary>
/// Ids of global table rows (t_global): SKIN holds the hero shown first in the exchange store.
/// </summary>
public class GlobalBean
{
    public const int SKIN = 1010;
}
