/// <summary>
/// Ids of GED events of the friend list.
/// </summary>
public static class EventEnum
{
    public const int FriendAddCntChanged = 101056;
    public const int FriendGetAwardSuc = 101059;
    public const int FriendSendGoldChanged = 101057;
}
