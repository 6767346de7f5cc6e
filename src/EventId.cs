/// <summary>
/// Ids of GED events of login, binding and team invitation; cast to int when dispatched.
/// </summary>
public enum EventId
{
    LoginServerSucess = 900101,
    LoginServerError = 900102,
    WeiXinBindSuccess = 900103,
    SET_INVITE_TIMES = 900104,
    TEAMER_CHANGED = 900105,
    TEAMER_INVITE_TIMER = 900106,
}
