/// <summary>
/// Ids of GED events of the player's data and of the level.
/// </summary>
public static class EventDefine
{
    public const int PLAYER_CREATE_SUCCESS = 900701;
    public const int PLAYER_GET__GOLD = 900702;
    public const int PLAYER_DATA_CHANGE = 900703;
    public const int PLAYER_LEVEL_UP = 900704;
    public const int PLAYER_EXP_CHANGE = 900705;
    public const int PLAYER_HEAD_CHANGE = 900706;
    public const int DOUBLE_TIME_CHANGE = 900707;
    public const int LEVEL_OVER = 101085;
}
