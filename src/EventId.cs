/// <summary>
/// Ids of GED events of login, binding and team invitation; cast to int when dispatched.
/// </summary>
public enum EventId
{
    LoginServerSucess = 101010,
    LoginServerError = 101011,
    WeiXinBindSuccess = 101014,
    SET_INVITE_TIMES = 900104,
    TEAMER_CHANGED = 101073,
    TEAMER_INVITE_TIMER = 101075,
}

// EventID lives in this file: a file EventID.cs beside EventId.cs differs only in case, which
// MSBuild and case-insensitive file systems take for one file.
/// <summary>
/// Ids of GED events of tasks and activities; cast to uint when listened for.
/// </summary>
public enum EventID
{
    LEVELUPDATA = EventDefine.PLAYER_LEVEL_UP,
    OPENTASKREC = 200001,
    TASKUPDATE = OPENTASKREC,
    ACTIVITYOPEN = 900204,
}
