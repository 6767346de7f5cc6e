/// <summary>
/// Ids of GED events of the friend list.
/// </summary>
public static class EventEnum
{
    public const int FriendAddCntChanged = 900401;
    public const int FriendGetAwardSuc = 900402;
    public const int FriendSendGoldChanged = 900403;
}
