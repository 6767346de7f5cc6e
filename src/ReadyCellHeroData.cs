using Data.Beans;

/// <summary>
/// Data of one hero cell of the ready screen (CellHeroListItem): the hero's table row, the
/// player's data of the hero, and whether it is only on trial (usable but not owned).
/// </summary>
public class ReadyCellHeroData
{
    public int heroId;
    public t_heroBean bean;
    public HeroData heroData;
    public bool isProbation;
}
