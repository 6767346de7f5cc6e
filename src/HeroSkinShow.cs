/// <summary>
/// What the hero/skin reward window shows; passed to it as the "type" entry of its parameters.
/// </summary>
public enum HeroSkinShow
{
    Hero,
    Skin,
}
