/// <summary>
/// States of a battle actor's state machine (ActorPlayer registers one State per value).
/// </summary>
public enum ActorState
{
    Idle = 0,
    Move = 1,
    Floating = 2,
    Dead = 3,
    Hurt = 4,
    Skill = 5,
    BeControl = 6,
    Revive = 7,
}
