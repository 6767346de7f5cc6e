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
        signChange = 901201,
        signChangeAward = 901202,
        signChangeNewUser = 901203,
        UploadVoice = 901204,
        CDResultBack = 901205,
        ChangeMapLoadSceneName = 901206,
    }
}
