/// <summary>
/// Kinds of mall; the hero store, numbered 0, is the only one.
/// </summary>
public enum MallType
{
    HeroStore = 0,
}
