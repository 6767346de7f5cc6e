public enum MallType
{
    HeroStore = 1,
}
