/// <summary>
/// What an actor is: the local player (MainCityPlayer), a team mate (Player), an enemy, or a map object (Normal).
/// </summary>
public enum ActorType
{
    Normal = 0,
    MainCityPlayer = 1,
    Player = 2,
    EnemyPlayer = 3,
}
