/*
 * Holds the client's copy of the current team and handles team network messages. resTeamInfo
 * replaces teamList with the server's member list, records the leader and loads UIScene in the
 * BuildTeam state. Add and delete messages then edit that list in place, keep
 * haveBeenInvitedRoleId in step and raise event 101074 for listeners. Incoming invites open or
 * update an invite window whose accept and decline callbacks call reqIsAgreeInvite, and clear
 * empties both lists but leaves leaderID as it was.
 */
using System.Collections.Generic;
using Data.Beans;

public class TeamService : BaseService<TeamService>
{

    /// <summary>
    /// This starts as null. It is filled by resTeamInfo or addTeam. Handlers that add or remove
    /// members assume it is not null; haveBeenInvitedRoleId starts empty.
    /// </summary>
    public List<Message.TeamMemberInfo> teamList = null;
    /// <summary>
    /// Taken from the first member flagged isLeader in resTeamInfo and updated by changeTeamLeader;
    /// it keeps its previous value if no member is flagged.
    /// </summary>
    public long leaderID = 0L;
    /// <summary>
    /// Holds role ids of members who joined through ResAddTeamMember; members from the initial team
    /// info are not added here.
    /// </summary>
    public List<long> haveBeenInvitedRoleId = new List<long>();

    public TeamService()
    {
 
    }
    public override void initService()
    {
        base.initService();
        removeMsgReceiver<Message.ResTeamInfo>(resTeamInfo);
        addMsgReceiver<Message.ResTeamInfo>(resTeamInfo);
        removeMsgReceiver<Message.ResTeamInvite>(resTeamInvite);
        addMsgReceiver<Message.ResTeamInvite>(resTeamInvite);
        removeMsgReceiver<Message.ResAddTeamMember>(resAddTeamNember);
        addMsgReceiver<Message.ResAddTeamMember>(resAddTeamNember);
        removeMsgReceiver<Message.ResDeleteTeamMember>(resDeleteTeamMember);
        addMsgReceiver<Message.ResDeleteTeamMember>(resDeleteTeamMember);
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        // The lists are emptied rather than set to null, so after clear teamList can be an empty
        // list and isHaveTeam returns false.
        if (teamList != null)
        {
            teamList.Clear();
        }
        if (haveBeenInvitedRoleId != null)
        {
            haveBeenInvitedRoleId.Clear();
        }
    }

    /*
    * 接受消息进入战斗大厅
    */ 
    private void resTeamInfo(RMessage msg)
    {
        Message.ResTeamInfo res = msg.deserialize<Message.ResTeamInfo>();
        // The message's own list object is kept rather than copied, and the loop stops at the
        // first member flagged as leader.
        teamList = res.members;
        foreach (var item in teamList)
        {
            if (item.isLeader)
            {
                leaderID = item.roleId;
                break;
            }
        }
        SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.BuildTeam);
    }

    /*
    * 收到邀请
    */ 
    private void resTeamInvite(RMessage msg)
    {
        Message.ResTeamInvite res = msg.deserialize<Message.ResTeamInvite>();
        // While the invite window is already open, a new invite opens no second window; its data
        // is dispatched as event 101077 instead.
        if (SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowFightInvite) == false)
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowFightInvite, creatInviteOrDeleteData(res.inviter), UILayout.Center, UILayer.Popup);
        }
        else
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101077, creatInviteOrDeleteData(res.inviter));

        }
    }

    /*
    * 增加teammember
    */
    private void resAddTeamNember(RMessage msg)
    {
        Message.ResAddTeamMember res = msg.deserialize<Message.ResAddTeamMember>();
        // Relies on teamList having been set by resTeamInfo or addTeam. If InviteTimeMrg still
        // holds a timer entry for the new member, it is removed once that member has joined.
        teamList.Add(res.member);
        haveBeenInvitedRoleId.Add(res.member.roleId);
        TeamerInviteTimeData data = SingletonTemplate<InviteTimeMrg>.Singleton.getThisData(res.member.roleId);
        if (data != null)
        {
            SingletonTemplate<InviteTimeMrg>.Singleton.teamerList.Remove(data);
        }

        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101074, null);
    }

    /*
    * 退出团队
    */
    private void resDeleteTeamMember(RMessage msg)
    {
        Message.ResDeleteTeamMember res = msg.deserialize<Message.ResDeleteTeamMember>();
        removeTeamList(res.roleId);
        // A leaderId of 0 means the leader did not change; any other value promotes that member
        // after the leaver has been removed.
        if (res.leaderId != 0L)
        {
            changeTeamLeader(res.leaderId);
        }
    }
    /*
    * 此处发送发起组队战询问
    */
    public void reqStartTeam(bool isAgain)
    {
        Message.ReqStartTeam msg = new Message.ReqStartTeam();
        msg.again = isAgain;
        sendMessage<Message.ReqStartTeam>(msg);
    }

    /*
    * 邀请好友
    */
    public void reqTeamInvite(long roleId)
    {
        Message.ReqTeamInvite msg = new Message.ReqTeamInvite();
        msg.roleId = roleId;
        sendMessage<Message.ReqTeamInvite>(msg);
        // After sending, a timer event carrying the invited role id is raised; resAddTeamNember
        // later drops that role's InviteTimeMrg entry when it joins.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)EventId.TEAMER_INVITE_TIMER, roleId);
    }

    /*
    * 同意成员邀请
    */
    public void reqIsAgreeInvite(long roleId, bool agree)
    {
        Message.ReqIsAgreeInvite msg = new Message.ReqIsAgreeInvite();
        msg.inviteId = roleId;
        msg.agree = agree;
        sendMessage<Message.ReqIsAgreeInvite>(msg);
    }

    /*
    * 退出战斗大厅
    */ 
    public void reqQuitTeam(System.Action callback)
    {
        Message.ReqQuitTeam msg = new Message.ReqQuitTeam();
        // The callback is registered before the message is sent.
        addCallback<Message.ReqQuitTeam>(callback);
        sendMessage<Message.ReqQuitTeam>(msg);
    }

    /*
    * 踢出好友
    */ 
    public void reqKickTeamMember(long roleId)
    {
        Message.ReqKickTeamMember msg = new Message.ReqKickTeamMember();
        msg.roleId = roleId;
        sendMessage<Message.ReqKickTeamMember>(msg);
    }

    /*
    * 被踢出队伍,
    * 退出队伍
    */ 
    private void removeTeamList(long roleId)
    {
        // When the removed id is the local player, the whole team state is reset, including the
        // team chat list, and the Main state is loaded. Otherwise only that member is removed and
        // event 101074 is raised.
        if (roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            //被踢出队伍的时候
            SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
            teamList.Clear();
            haveBeenInvitedRoleId.Clear();
            SingletonTemplate<ChatService>.Singleton.getChatListByOnlyId(ChatService.TEAM_ID).Clear();
        }
        else
        {
            // Only the first member with a matching roleId is removed.
            for (int i = 0; i < teamList.Count; i++)
            {
                if (roleId == teamList[i].roleId)
                {
                    teamList.Remove(teamList[i]);
                    i--;
                    break;
                }
            }
            haveBeenInvitedRoleId.Remove(roleId);
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101074, null);
        }
    }

    /*
    * 转换
    * 队长退出队伍导致队长转换启动
    */ 
    private void changeTeamLeader(long newLeaderId)
    {
        // One pass demotes whoever holds the leader flag and promotes the member matching
        // newLeaderId; because of the else-if, the member holding the old flag is only demoted in
        // this pass.
        foreach (Message.TeamMemberInfo item in teamList)
        {
            if (item.isLeader)
            {
                item.isLeader = false;
            }
            else if (item.roleId == newLeaderId)
            {
                item.isLeader = true;
            }
        }
        leaderID = newLeaderId;
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)EventId.TEAMER_CHANGED, newLeaderId);
    }
    /*
    * 创造邀请数据
    */
    private InviteOrDeleteData creatInviteOrDeleteData(Message.TeamMemberInfo info)
    {
        //被XXX邀请加入队伍
        string init = BeanFactory.getLanguageContent(1004);
        // The text from language entry 1004 is formatted with the inviter's name.
        string rePo = string.Format(init, info.name);
        return new InviteOrDeleteData(
            info.roleId,
            info.name,
            info.headIcon,
            info.userHead,
            info.headType,
            info.level,
            "邀请加入", rePo,
            getInviteCallBack(info.roleId,true),
            getInviteCallBack(info.roleId, false));
    }

    /// <summary>
    /// Each closure captures roleId, so the window's buttons answer the inviter they were built for
    /// even if more invites arrive later.
    /// </summary>
    private System.Action getInviteCallBack(long roleId,bool isAgree)
    {
        if (isAgree)
        {
            return () =>
            {
                reqIsAgreeInvite(roleId, true);
            };
        }
        else
        {
            return ()=>
            {
                reqIsAgreeInvite(roleId, false);
            };
        }
    }

    /*
    * 判断是否在队伍里面
    */ 
    public bool isHaveTeam()
    {
        if (teamList == null || teamList.Count == 0)
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /*
    * 添加到队伍里面
    */
    public void addTeam(Message.TeamMemberInfo info)
    {
        // The list is created on first use, making addTeam a second way for teamList to stop being
        // null; duplicate members are not checked.
        if (teamList == null)
        {
            teamList = new List<Message.TeamMemberInfo>();
        }
        teamList.Add(info);
    }
}
