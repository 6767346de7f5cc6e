/// <summary>
/// Content text ids of the help window (PublicWindowManager.openHelpExplainWin(titleID, contentID)).
/// </summary>
public enum HELP_TYPE
{
    MAIN_1V1 = 2,
    MAIN_1V1_ROBOT = 3,
}
