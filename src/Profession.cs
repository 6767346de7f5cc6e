/// <summary>
/// Hero professions by number: PunkBoy, the only one listed, is 1.
/// </summary>
public enum Profession
{
    PunkBoy = 1,
}
