using Data.Beans;

/// <summary>
/// One of the player's heroes: its level and experience, whether it is only lent for a free trial
/// (experiment), and what it carries (no wing or decoration unless one is set).
/// </summary>
public class HeroData
{
    public int heroId;
    public int level;
    public int exp;
    public bool experiment;
    public HeroItem<t_bombBean> bomb;
    public HeroItem<t_wingBean> wing;
    public HeroItem<t_decorateBean> decorate;
}
