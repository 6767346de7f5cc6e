/// <summary>
/// Ids of GED events of chat, hero choice and the guide; cast to uint.
/// </summary>
public enum ENGDEvent
{
    ADD_CHATFACE = 900901,
    HERO_CHANGE = 900902,
    PRIVATE_INFOR = 900903,
    PRIVATE_OPEN_ISALREADY = 900904,
    GUIDE_MACTHSTEP = 900905,
    GUIDE_PVPEND = 900906,
}
