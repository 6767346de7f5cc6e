/// <summary>
/// Side of an actor: the local player's camp, the enemy camp, or neither (map objects, effects).
/// </summary>
public enum ActorCamp
{
    CampPlayer = 0,
    CampEnemy = 1,
    CampOther = 2,
}
