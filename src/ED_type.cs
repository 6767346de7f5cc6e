/// <summary>
/// Ids of GED events of the player face and the mood post.
/// </summary>
public static class ED_type
{
    public const int Refresh_Head = EventDefine.PLAYER_HEAD_CHANGE;
    public const int DoubleBuff = EventDefine.DOUBLE_TIME_CHANGE;
    public const int NameChanged = EventDefine.PLAYER_DATA_CHANGE;
    public const int downLoadheadIconRefush = 101037;
    public const int PlayerExp = EventDefine.PLAYER_EXP_CHANGE;
    public const int AlbumResp = (int)SDKHandler.SDKEvent.SelectImg;
    public const int SelectBiaoQingResp = 901107;
    public const int PostCommunityMood = 901108;
}
