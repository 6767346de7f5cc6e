/// <summary>
/// Server list "serviceState" values the client tests (the state images run 0-4).
/// </summary>
public enum EServiceState
{
    BuJiu = 3,
}
