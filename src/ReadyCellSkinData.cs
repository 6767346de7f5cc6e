using Data.Beans;

/// <summary>
/// Data of one skin cell of the ready screen (CellSkinListItem).
/// </summary>
public class ReadyCellSkinData
{
    public int skinId;
    public t_skinBean bean;
    public bool isProbation;
}
