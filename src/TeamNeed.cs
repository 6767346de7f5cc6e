/*
 * Two list cells for the team screens and a singleton that keeps per-role invite entries. The
 * friend cell sends a team invite on click and disables its button, and a SET_INVITE_TIMES event
 * carrying that role id enables it again. InviteTimeMrg adds or resets an entry for each
 * TEAMER_INVITE_TIMER event. The friend cell reads these entries with isHave when drawn, so a role
 * that still has an entry shows a disabled button. Each cell looks up its widgets inside
 * addListeners, so that call must come before onShow draws anything.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Message;
using Data.Beans;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 组队玩家好友资料Cell
/// </summary>
public class CellPlayerFriend : SampleUICell
{
    private Image mImgHeadFrame;
    private Image mImgHeadIcon;
    private Text mTxtPlayerName;
    private Text mTxtLevel;
    private Text mTxtGameState;
    Button mBtnInvite;
    private PlayerForFriendInfo info;

    /// <summary>
    /// Widgets are fetched by position: 0 and 1 are images, 2 to 4 are texts and 5 is the invite
    /// button, so these indexes must match the order of the cell's bound components.
    /// </summary>
    void initComponents()
    {
        mImgHeadFrame = getComponent<Image>(0);
        mImgHeadIcon = getComponent<Image>(1);
        mTxtPlayerName = getComponent<Text>(2);
        mTxtLevel = getComponent<Text>(3);
        mTxtGameState = getComponent<Text>(4);
        mBtnInvite=getComponent<Button>(5);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(mBtnInvite,onBtnInviteClick);

        // Every cell subscribes on its own, so each event reaches all of them and setBtnState
        // picks out the one matching cell by role id.
        GED.Singleton.ED.addListener((int)EventId.SET_INVITE_TIMES, setBtnState);

        
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener((int)EventId.SET_INVITE_TIMES, setBtnState);
    }

    /// <summary>
    /// Hidden cells and null events are ignored. Only the cell whose info.roleId equals the event's
    /// role id gets its invite button enabled.
    /// </summary>
    void setBtnState(BaseEvent e)
    {
        if (!getDisplayState())
        {
            return;
        }

        if (e == null)
        {
            return;
        }

        long roleId = (long)e.Data;
        if (roleId == info.roleId)
        {
            mBtnInvite.interactable = true;
        }

    }
    /// <summary>
    /// The invite is sent only when info.state is 1, the same state that makes the button visible
    /// in initCell.
    /// </summary>
    void onBtnInviteClick()
    {
        if (info.state == 1)
        {
            TeamService.Singleton.reqTeamInvite(info.roleId);
            mBtnInvite.interactable=false;
           
        }
    }
    protected override void onShow()
    {
        base.onShow();

        // If the first data item is not a PlayerForFriendInfo, info keeps whatever an earlier show
        // set, and initCell draws that.
        if (mDatas != null && mDatas[0] is PlayerForFriendInfo)
        {
            info = mDatas[0] as PlayerForFriendInfo;
        }
        initCell();
    }

    void initCell()
    {
        setText(mTxtPlayerName, info.name);
        
        setText(mTxtLevel, string.Format(BeanFactory.getLanguageContent(1050), info.level));
        setText(mTxtGameState, FriendService.Singleton.getPlayerState(info.state));
        Res.Singleton.setFriendHead(mImgHeadIcon, info.roleId, info.headIcon, info.userHead,info.headType);
        // Interactable only while InviteTimeMrg has no entry for this role. For example, role 42
        // with an entry and state 1 is visible but disabled.
        mBtnInvite.interactable=!InviteTimeMrg.Singleton.isHave(info.roleId);

        List<long> invitedRoleIds = TeamService.Singleton.haveBeenInvitedRoleId;
        mBtnInvite.gameObject.SetActive(!invitedRoleIds.Contains(info.roleId) && info.state == 1);
        // The head icon turns grey only when the state equals PlayerState.PLAYER_NOTE.
        Tools.ImageGreyToggle(mImgHeadIcon, info.state ==(int) PlayerState.PLAYER_NOTE);
    }

    public override void onDestroy()
    {
        base.onDestroy();
        mImgHeadFrame = null;
        mImgHeadIcon = null;
        mTxtPlayerName = null;
        mTxtLevel = null;
        mTxtGameState = null;
        mBtnInvite = null;

    }
}
/// <summary>
/// 组队准备界面Cell
/// </summary>
public class CellReadyPlayer : SampleUICell
{
    private Image mImgHeadFrame;
    private Image mImgHeadIcon;
    private Text mTxtPlayerName;
    private Text mTxtLevel;
    Button btnDelete;
    TeamMemberInfo data;
    static Action fg;
    void initComponents()
    {
        mImgHeadFrame = getComponent<Image>(0);
        mImgHeadIcon = getComponent<Image>(1);
        mTxtPlayerName = getComponent<Text>(2);
        mTxtLevel = getComponent<Text>(3);
        btnDelete = getComponent<Button>(4);
    }

    protected override void addListeners()
    {
        base.addListeners();
        initComponents();
        addButtonListener(btnDelete, deleteMember);

        GED.Singleton.ED.addListener((int)EventId.TEAMER_CHANGED, setBtnDelete);
        

    }

    protected override void removeListeners()
    {
        base.removeListeners();
        GED.Singleton.ED.removeListener((int)EventId.TEAMER_CHANGED, setBtnDelete);

    }
    #region 删除队员响应

    /// <summary>
    /// On the local player's own row, the button leaves the team and the callback loads UIScene in
    /// the Main state. On any other row it asks the server to kick that member.
    /// </summary>
    void deleteMember()
    {
        //队长删除             

        if (data.roleId == PlayerInfo.Singleton.roleId)
        {
            //队长退出
            TeamService.Singleton.reqQuitTeam(()=> {
                GameManager.Singleton.loadScene("UIScene", GameManager.GameState.Main);
            } );
        }
        else
        {
            //请求踢出玩家
            TeamService.Singleton.reqKickTeamMember(data.roleId);
        }

        


    }
    #endregion
    protected override void onShow()
    {
        base.onShow();
        if (mDatas != null && mDatas[0] is TeamMemberInfo)
        {
            data = mDatas[0] as TeamMemberInfo;
        }

        initCell();
    }
    void initCell()
    {
        setText(mTxtPlayerName, data.name);
        setText(mTxtLevel, string.Format(BeanFactory.getLanguageContent(1050), data.level));
        Res.Singleton.setFriendHead(mImgHeadIcon, data.roleId, data.headIcon, data.userHead,data.headType);
        //自己不是队长不显示删除按钮，其他玩家是不是队长不影响删除按钮显示
        btnDelete.gameObject.SetActive(TeamService.Singleton.leaderID == PlayerInfo.Singleton.roleId);
    }
    /// <summary>
    /// Runs on TEAMER_CHANGED so the button appears or hides when leadership moves. The null check
    /// skips a cell whose button onDestroy has already cleared.
    /// </summary>
    void setBtnDelete(BaseEvent e)
    {
        if (btnDelete != null)
            btnDelete.gameObject.SetActive(TeamService.Singleton.leaderID == PlayerInfo.Singleton.roleId);
    }
    public override void onDestroy()
    {
        base.onDestroy();
        mImgHeadFrame = null;
        mImgHeadIcon = null;
        mTxtPlayerName = null;
        mTxtLevel = null;
        btnDelete = null;
    }
}

/// <summary>
/// 管理队员的邀请
/// </summary>
public class InviteTimeMrg : SingletonTemplate<InviteTimeMrg>
{
    /// <summary>
    /// Each role id appears at most once, because addTeam updates an existing entry instead of
    /// adding a second one. All lookups are linear scans.
    /// </summary>
    public List<TeamerInviteTimeData> teamerList = new List<TeamerInviteTimeData>();

    int time;
  
    long corId;

    public InviteTimeMrg()
    {
       
    }
    /// <summary>
    /// Starts a fresh list and subscribes addTeam. clean unsubscribes it. The reset value comes
    /// from global bean 1116, and a value of 0 falls back to 10, so a param of 0 gives 10 and a
    /// param of 30 gives 30.
    /// </summary>
    public void init()
    {
        teamerList = new List<TeamerInviteTimeData>();
        GED.Singleton.ED.addListener((int)EventId.TEAMER_INVITE_TIMER, addTeam);

        t_globalBean bean = BeanFactory.getGlobalBean(1116);
        if (bean.t_int_param == 0)
        {
            
            time = 10;
        }
        else
        {
            time = bean.t_int_param;
        }
    }
    public void clean()
    {
        teamerList.Clear();
        GED.Singleton.ED.removeListener((int)EventId.TEAMER_INVITE_TIMER, addTeam);
        
    }
    /// <summary>
    /// 加入队员
    /// </summary>
    /// <param name="e"></param>
    void addTeam(BaseEvent e)
    {
        if (e == null)
        {
            return;
        }
        if (!(e.Data is long))
        {
            return;
        }
        long roleId = (long)e.Data;
        TeamerInviteTimeData data = getThisData(roleId);
        if (data != null)
        {
            //重新设置时间
            data.time = time;
        }
        else
        {
            TeamerInviteTimeData newData = new TeamerInviteTimeData(roleId, time);
            teamerList.Add(newData);
        }
    }
    /// <summary>
    /// 判断是否存在,没过时间不可再邀请
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    public bool isHave(long roleId)
    {
        foreach (TeamerInviteTimeData t in teamerList)
        {
            if (t.roleId == roleId)
            {
                return true;
            }
        }
        return false;
    }
    public TeamerInviteTimeData getThisData(long roleId)
    {
        foreach (TeamerInviteTimeData t in teamerList)
        {
            if (t.roleId == roleId)
            {
                return t;
            }
        }
        return null;
    }
   

}
/// <summary>
/// 队员数据
/// </summary>
public class TeamerInviteTimeData
{
    public long roleId;
    public float time;
    public TeamerInviteTimeData(long roleId,float time)
    {
        this.roleId = roleId;
        this.time = time;
    }
}
