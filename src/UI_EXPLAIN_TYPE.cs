/// <summary>
/// Title text ids of the help window (PublicWindowManager.openHelpExplainWin(titleID, contentID)).
/// </summary>
public enum UI_EXPLAIN_TYPE
{
    PK_MODE = 1,
}
