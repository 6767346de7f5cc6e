/// <summary>
/// Ids of GED events of chat, hero choice and the guide; cast to uint.
/// </summary>
public enum ENGDEvent
{
    ADD_CHATFACE = 101044,
    HERO_CHANGE = 900902,
    PRIVATE_INFOR = 101047,
    PRIVATE_OPEN_ISALREADY = 101036,
    GUIDE_MACTHSTEP = 80001,
    GUIDE_PVPEND = 80002,
}
