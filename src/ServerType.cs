namespace NetWork
{
    /// <summary>
    /// Which server a socket talks to: the game server (TCP) or the battle server (UDP).
    /// </summary>
    public enum ServerType
    {
        GameServer,
        FightServer,
    }
}
