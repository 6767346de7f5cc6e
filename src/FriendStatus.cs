/// <summary>
/// Player states as FriendService.getPlayerState shows them (1-3 online kinds, 4 offline, as
/// PlayerState.Offline).
/// </summary>
public static class FriendStatus
{
    public const int OFFLINE = 4;
}
