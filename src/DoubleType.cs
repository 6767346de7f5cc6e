/// <summary>
/// Kinds of double-reward time (PlayerInfo.setDoubleTime).
/// </summary>
public static class DoubleType
{
    public const int EXP = 1;
    public const int GOLD = 2;
}
