/// <summary>
/// Prop kinds by number: SoulBone, the only one listed, is 4.
/// </summary>
public enum PropType
{
    SoulBone = 4,
}
