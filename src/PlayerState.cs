/// <summary>
/// Friend/team member states as FriendService counts them: 4 offline (shown grey), PLAYER_NOTE the
/// same for a team member.
/// </summary>
public enum PlayerState
{
    Offline = 4,
    PLAYER_NOTE = 4,
}
