/// <summary>
/// Ids of GED events of the money bar.
/// </summary>
public static class EventType
{
    public const int PlayerMoney_Change = EventDefine.PLAYER_GET__GOLD;
    public const int Set_MoneyInfo = 901302;
    public const int Change_NetPing_Info = 901303;
}
