/// <summary>
/// 头像数据
/// </summary>
public class HeadData
{
    /// <summary>
    /// Sprite name that CellPushHead passes to Res.SetImageSprite.
    /// </summary>
    public string sprieName;
    public HeadType type;
    /// <summary>
    /// Also serves as the selection index; 0 and -1 mark self heads.
    /// </summary>
    public int id;

    public HeadData(string name, HeadType type, int id)
    {
        sprieName = name;
        this.type = type;
        this.id = id;
    }
}
