/// <summary>
/// Actor stats; 1..18 are the stats a number can name (ActorPropertyManager.canBeProperty), 1 being speed.
/// </summary>
public enum ActorPropertyType
{
    Speed = 1,
    MaxHP = 2,
    HP = 3,
    MaxMP = 4,
    MP = 5,
    PopNum = 6,
    Attack_Double_odds = 7,
}
