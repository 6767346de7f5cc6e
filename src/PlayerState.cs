/// <summary>
/// Friend/team member states: 4 offline (shown grey), as FriendService counts it, PLAYER_NOTE the same for a team member.
/// </summary>
public enum PlayerState
{
    Offline = 4,
    PLAYER_NOTE = 4,
}
