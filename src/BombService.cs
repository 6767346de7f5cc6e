/*
 * Keeps the local hero's popo levels in step with the server: the level list sets each listed
 * bomb's level, and a level-up sets one level and also hands it to PopoLevelupData.
 */
using Message;

/// <summary>
/// Bomb (bubble) service: the popo levels the server reports; its battle messages are handled by
/// FightService.
/// </summary>
public class BombService : BaseService<BombService>
{
    public override void initService()
    {
        base.initService();
        // Removing before adding keeps a single binding per message if initService runs again.
        removeMsgReceiver<ResPopoLevelInfo>(resPopoLevelInfo);
        addMsgReceiver<ResPopoLevelInfo>(resPopoLevelInfo);
        removeMsgReceiver<ResPopoLevelUp>(resPopoLevelUp);
        addMsgReceiver<ResPopoLevelUp>(resPopoLevelUp);
    }

    private void resPopoLevelInfo(RMessage rMsg)
    {
        foreach (PopoLevel popo in rMsg.deserialize<ResPopoLevelInfo>().levels)
        {
            PlayerInfo.Singleton.playerHero.SetPopoLevel(popo.bombId, popo.level);
        }
    }

    private void resPopoLevelUp(RMessage rMsg)
    {
        PopoLevel popo = rMsg.deserialize<ResPopoLevelUp>().popo;
        PlayerInfo.Singleton.playerHero.SetPopoLevel(popo.bombId, popo.level);
        // Only a level-up reaches PopoLevelupData; the level list updates the hero alone.
        SingletonTemplate<PopoLevelupData>.Singleton.SetData(popo.bombId, popo.level);
    }
}
