/// <summary>
/// Ids of GED events of the store, boxes, VIP cards and friend chat.
/// </summary>
public static class GameEvent
{
    public const int COLLECT_GAME_EVENT = 70000;
    public const int STORE_UPDATE_PREF = 900302;
    public const int STORE_UPDATE_HERO_DEBRIS = 900303;
    public const int BOX_UPDATE_CELL = ED.refreshExStoreWindow;
    public const int BOX_UPDATE_CELL_PREF = 900305;
    public const int BUY_VIP_CARD_SUCCEED = 900306;
    public const int GET_VIP_CARD_AWARD_SUCCEED = 900307;
    public const int INIT_VIP_CARD_SUCCEED = 900308;
    public const int FRIEND_CHAT_MSG = 101047;
}
