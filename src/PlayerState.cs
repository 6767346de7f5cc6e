/// <summary>
/// Friend/team member states: 0 offline (shown grey), PLAYER_NOTE the same for a team member.
/// </summary>
public enum PlayerState
{
    Offline = 0,
    PLAYER_NOTE = 0,
}
