/*
 * Shows the team lobby: members from TeamService.teamList, friends from FriendService, and a chat
 * panel run by UIChatCompent. Team changes (TEAMER_CHANGED or event 101074) rebuild both lists
 * through refreshTeam, which also hides the start button from anyone but the leader. Listeners and
 * InviteTimeMrg are set up in addListeners and torn down in removeListeners in matching pairs, and
 * onShow then fills everything once. Start and quit go to TeamService, and a finished quit returns
 * to the main scene.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Team lobby (opened by GameBuildTeam): TeamService's members (CellReadyPlayer: the leader can
/// kick, one's own row quits), the friends to invite (CellPlayerFriend, with the invite cool-down of
/// InviteTimeMrg), the team chat preview, and the buttons that start the team fight or quit.
/// </summary>
public class WindowTeamFight : BaseUIWindow
{
    SampleContainer mContainerTeam;
    GameObject mCellReadyPlayer;
    SampleContainer mContainerFriend;
    GameObject mCellPlayerFriend;
    Button mBtnStart;
    Button mBtnQuit;
    UIChatCompent mUIChat;

    protected override void cacheComponents()
    {
        base.cacheComponents();
        mContainerTeam = getComponent<SampleContainer>(0);
        mCellReadyPlayer = getGameobject(1);
        mContainerFriend = getComponent<SampleContainer>(2);
        mCellPlayerFriend = getGameobject(3);
        mBtnStart = getComponent<Button>(4);
        mBtnQuit = getComponent<Button>(5);
        // The chat helper wraps the UIInterface at index 6; addListeners hands its methods to the
        // event system, so it must be set before that.
        mUIChat = new UIChatCompent(getComponent<UIInterface>(6), this);
        mCellReadyPlayer.SetActive(false);
        mCellPlayerFriend.SetActive(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        mContainerTeam = null;
        mCellReadyPlayer = null;
        mContainerFriend = null;
        mCellPlayerFriend = null;
        mBtnStart = null;
        mBtnQuit = null;
        mUIChat = null;
    }

    protected override void addListeners()
    {
        base.addListeners();
        // InviteTimeMrg is set up here and cleaned at the end of removeListeners, so it lives
        // exactly as long as this window's listeners.
        SingletonTemplate<InviteTimeMrg>.Singleton.init();
        addButtonListener(mBtnStart, onBtnStartClick);
        addButtonListener(mBtnQuit, onBtnQuitClick);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)EventId.TEAMER_CHANGED, refreshTeam);
        SingletonTemplate<GED>.Singleton.ED.addListener(101074, refreshTeam);
        SingletonTemplate<GED>.Singleton.ED.addListener((int)EventId.TEAMER_INVITE_TIMER, onInvited);
        SingletonTemplate<GED>.Singleton.ED.addListener(ED.refreshChat, mUIChat.addListenGED);
        SingletonTemplate<GED>.Singleton.ED.addListener(GameEvent.FRIEND_CHAT_MSG, mUIChat.updatePrivateChat);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)EventId.TEAMER_CHANGED, refreshTeam);
        SingletonTemplate<GED>.Singleton.ED.removeListener(101074, refreshTeam);
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)EventId.TEAMER_INVITE_TIMER, onInvited);
        SingletonTemplate<GED>.Singleton.ED.removeListener(ED.refreshChat, mUIChat.addListenGED);
        SingletonTemplate<GED>.Singleton.ED.removeListener(GameEvent.FRIEND_CHAT_MSG, mUIChat.updatePrivateChat);
        SingletonTemplate<InviteTimeMrg>.Singleton.clean();
    }

    protected override void onShow()
    {
        base.onShow();
        TeamService team = SingletonTemplate<TeamService>.Singleton;
        // The invited-id list is created only when absent, so it is not null after onShow; an
        // existing list is kept as it is.
        if (team.haveBeenInvitedRoleId == null)
            team.haveBeenInvitedRoleId = new List<long>();
        mUIChat.Init(UIChatCompentType.MainCity);
        // refreshTeam ignores its event argument, so null is enough here, and it also rebuilds the
        // friend list.
        refreshTeam(null);
        refreshFriends();
    }

    void refreshTeam(BaseEvent e)
    {
        List<SampleCell> cells = new List<SampleCell>();
        List<TeamMemberInfo> members = SingletonTemplate<TeamService>.Singleton.teamList;
        // With no teamList the container is still handed an empty list.
        if (members != null)
        {
            foreach (TeamMemberInfo member in members)
                cells.Add(SampleCell.create<CellReadyPlayer>(mCellReadyPlayer, this, null, member));
        }
        mContainerTeam.setDatas(cells);
        mContainerTeam.display();
        // Start shows only when the player's roleId equals leaderID; every team change checks this
        // again.
        mBtnStart.gameObject.SetActive(SingletonTemplate<TeamService>.Singleton.leaderID == SingletonTemplate<PlayerInfo>.Singleton.roleId);
        refreshFriends();
    }

    void refreshFriends()
    {
        List<SampleCell> cells = new List<SampleCell>();
        List<PlayerForFriendInfo> friends = SingletonTemplate<FriendService>.Singleton.getListSortByOnline(0);
        if (friends != null)
        {
            foreach (PlayerForFriendInfo info in friends)
                cells.Add(SampleCell.create<CellPlayerFriend>(mCellPlayerFriend, this, null, info));
        }
        mContainerFriend.setDatas(cells);
        mContainerFriend.display();
    }

    /// <summary>
    /// An invite (101075, which InviteTimeMrg also takes as TEAMER_INVITE_TIMER) starts the friend's
    /// cool-down; when it runs out the friend's invite button comes back.
    /// </summary>
    void onInvited(BaseEvent e)
    {
        // e.Data must hold a boxed long; any other type makes this cast throw.
        long roleId = (long)e.Data;
        TeamerInviteTimeData data = SingletonTemplate<InviteTimeMrg>.Singleton.getThisData(roleId);
        // With no cool-down record for this friend, nothing is scheduled.
        if (data == null)
            return;
        // After data.time the record leaves teamerList and SET_INVITE_TIMES is sent with the same
        // roleId; the delegate keeps data and roleId from this call.
        delayCall(data.time, delegate
        {
            SingletonTemplate<InviteTimeMrg>.Singleton.teamerList.Remove(data);
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)EventId.SET_INVITE_TIMES, roleId);
        });
    }

    void onBtnStartClick()
    {
        SingletonTemplate<TeamService>.Singleton.reqStartTeam(false);
    }

    void onBtnQuitClick()
    {
        // The scene change runs only inside the callback given to reqQuitTeam, not right after the
        // request is sent.
        SingletonTemplate<TeamService>.Singleton.reqQuitTeam(delegate
        {
            SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
        });
    }
}
