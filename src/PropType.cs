public enum PropType
{
    SoulBone = 6,
}
