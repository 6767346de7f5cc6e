/*
 * Child tab that shows a player's profile and game statistics through two interface wrappers,
 * filled from `PlayerService.resLookPlayerInfo`. Global events for name, signature, head, voice,
 * follow and friend changes are routed straight to methods of the `playerData` wrapper.
 */
using Message;
using UnityEngine.UI;
using Data;
using Data.Beans;
using Data.Containers;


public class WindowPlayerInfo : BaseUIChildWindow
{
    private UIFacePlayerData playerData;
    private UIFaceGameData gameData;

    public WindowPlayerInfo()
    {
    }

    protected override void cacheComponents()
    {
        base.cacheComponents();
        // Each `UIInterface` component is wrapped once here; the wrappers live until
        // `clearComponents`.
        UIInterface playerDataIns = getComponent<UIInterface>("ins_PlyerInofo");
        playerData = new UIFacePlayerData(playerDataIns);
        UIInterface gameDataIns = getComponent<UIInterface>("ins_FightRecord");
        gameData = new UIFaceGameData(gameDataIns);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        playerData = null;
        gameData = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.UpdateNameNSigna, playerData.updateNameAndSigna);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.UpdataHead, playerData.updataHead);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.BroadcastVoice, playerData.setVoice);
        // `CancelFollowPlayerSuc` is subscribed twice, so one event runs both `setIsFollowText`
        // and `deleteFriendRefush`.
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.CancelFollowPlayerSuc, playerData.setIsFollowText);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.DeleteFriendRefushWindow, playerData.deleteFriendRefush);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.CancelFollowPlayerSuc, playerData.deleteFriendRefush);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.UpdatePlayerData, updatePlayerDataWin);

    }

    protected override void removeListeners()
    {
        base.removeListeners();
        // Removal passes method groups of the same `playerData` instance, so `playerData` must not
        // be replaced between `addListeners` and `removeListeners`, or these handlers stay
        // registered.
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.UpdateNameNSigna, playerData.updateNameAndSigna);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.UpdataHead, playerData.updataHead);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.BroadcastVoice, playerData.setVoice);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.CancelFollowPlayerSuc, playerData.setIsFollowText);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.DeleteFriendRefushWindow, playerData.deleteFriendRefush);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.CancelFollowPlayerSuc, playerData.deleteFriendRefush);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.UpdatePlayerData, updatePlayerDataWin);
    }

    protected override void onShow()
    {
        base.onShow();
        bindProperty(SingletonTemplate<PlayerService>.Singleton.resLookPlayerInfo, setData);
    }

    private void setData(ResLookPlayerInfo info)
    {
        // Both wrappers are initialised from the same response, which `WindowPersonalInfo`
        // requests before it opens this window.
        playerData.Init(info);
        gameData.Init(info);
    }

    private void updatePlayerDataWin(BaseEvent e)
    {
        // A player-data update is handled the same way as a friend deletion, by refreshing through
        // `deleteFriendRefush`.
        playerData.deleteFriendRefush(e);
    }


}
