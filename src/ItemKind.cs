/// <summary>
/// Item kinds in the mall (t_mallBean.t_main_type).
/// </summary>
public enum ItemKind
{
    Hero = 1,
    Skin = 2,
    Orna = 3,
    Package = 4,
    Dirac = 5,
}
