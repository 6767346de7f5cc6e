/// <summary>
/// Id sets named E.xxx.
/// </summary>
public static class E
{
    /// <summary>
    /// Ids of GED events sent by services; cast to int.
    /// </summary>
    public enum EVENT_NOTICE
    {
        signChange = 101065,
        signChangeAward = 101066,
        signChangeNewUser = 101067,
        UploadVoice = 901204,
        CDResultBack = 101034,
        ChangeMapLoadSceneName = 901206,
    }
}
