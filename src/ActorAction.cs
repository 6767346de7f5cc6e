/// <summary>
/// Hero actions; a skin's clips take consecutive ids in this order from its start id (AngelaBaby.registerActorAction).
/// </summary>
public enum ActorAction
{
    Idle = 0,
    Run = 1,
    FloatingDuring = 2,
    Die = 3,
    Win = 4,
    Lose = 5,
    Entry = 6,
    Hurt = 7,
    Revive = 8,
}
