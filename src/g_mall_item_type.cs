/// <summary>
/// Values of t_mallBean.t_item_type.
/// </summary>
public static class g_mall_item_type
{
    public const int HERO = 1;
    public const int HERO_SKIN = 2;
    public const int DECORT = 3;
    public const int WING = 4;
}
