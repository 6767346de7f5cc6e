/// <summary>
/// Function switch ids of the personal info tabs.
/// </summary>
public enum funcIdType : byte
{
    Personal = 121,
    Zone = 122,
    Hero = 123,
    FightRecord = 124,
}
