/// <summary>
/// Ids of GED events of the player face and the mood post.
/// </summary>
public static class ED_type
{
    public const int Refresh_Head = 901101;
    public const int DoubleBuff = 901102;
    public const int NameChanged = 901103;
    public const int downLoadheadIconRefush = 901104;
    public const int PlayerExp = 901105;
    public const int AlbumResp = 901106;
    public const int SelectBiaoQingResp = 901107;
    public const int PostCommunityMood = 901108;
}
