/// <summary>
/// Player states as FriendService.getPlayerState shows them (1-4 online kinds, 0 offline).
/// </summary>
public static class FriendStatus
{
    public const int OFFLINE = 0;
}
