/// <summary>
/// Ids of the connection's own notices, queued through CrossThreadQueue like server messages. They
/// are below 1000, so they never meet a protocol eMsgID.
/// </summary>
public enum MHeroMsgID
{
    M_CONNECT_SUCCESS = 1,
    M_CONNECT_FAILED = 2,
    M_CONNECT_TIMEOUT = 3,
    M_DISCONNECT = 4,
}
