/*
 * Keeps the client's copy of the friend, hidden-lover, blacklist and pending-request lists, plus
 * invite data, and turns friend-related server messages into list edits and UI events. initService
 * registers one handler per response type. resFriendInfo loads all the lists at once, and the
 * other handlers then add or remove single entries by roleId. The public req methods build request
 * messages for sendMessage, and some of them also fire events or edit lists locally straight away.
 * The query helpers scan the lists linearly by roleId, so they rely on resFriendInfo having
 * assigned those lists first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Message;


/// <summary>
/// Apart from sendItemRoles, every list field starts null: the four player lists and
/// getFreeGoldRole are set by resFriendInfo, and awardList is set by resInviteInfo.
/// </summary>
public class FriendService : BaseService<FriendService>
{
    //好友列表
    private List<Message.PlayerForFriendInfo> friendList;
    //隐世好友列表
    private List<Message.PlayerForFriendInfo> hiddenLover;
    //黑名单
    private List<Message.PlayerForFriendInfo> blackList;
    //请求列表
    public List<Message.PlayerForFriendInfo> reqAddList;
    //介绍人ID
    public long introducerId;
    //邀请到的人数
    public int inviteNum;
    //领取状态列表
    public List<int> awardList;
    //领取过金币的玩家
    public List<long> getFreeGoldRole;
    //赠送过的历史记录
    public List<int> sendItemRoles = new List<int>();

    public override void initService()
    {
        base.initService();
        // 好友相关
        // 好友信息
        removeMsgReceiver<ResFriendInfo>(resFriendInfo);
        addMsgReceiver<ResFriendInfo>(resFriendInfo);
        // 修改黑名单
        removeMsgReceiver<ResBlackPeopleData>(resBlackPeopleData);
        addMsgReceiver<ResBlackPeopleData>(resBlackPeopleData);
        // 修改好友
        removeMsgReceiver<ResFriendData>(resFriendData);
        addMsgReceiver<ResFriendData>(resFriendData);
        // 修改隐侣好友
        removeMsgReceiver<ResHiddenLoverData>(resHiddenLoverData);
        addMsgReceiver<ResHiddenLoverData>(resHiddenLoverData);
        // 修改玩家状态
        removeMsgReceiver<ResUpdatePlayerState>(resUpdatePlayerState);
        addMsgReceiver<ResUpdatePlayerState>(resUpdatePlayerState);
        // 增加好友请求
        removeMsgReceiver<ResFriendAddData>(resFriendAddData);
        addMsgReceiver<ResFriendAddData>(resFriendAddData);
        //赠送金币
        removeMsgReceiver<ResSendGoldResult>(resSendGoldResult);
        addMsgReceiver<ResSendGoldResult>(resSendGoldResult);
        //邀请信息返回
        removeMsgReceiver<ResInviteInfo>(resInviteInfo);
        addMsgReceiver<ResInviteInfo>(resInviteInfo);
        //邀请奖励返回
        removeMsgReceiver<ResInviteReward>(resInviteReward);
        addMsgReceiver<ResInviteReward>(resInviteReward);
        //介绍人返回
        removeMsgReceiver<ResAddInviter>(resAddInviter);
        addMsgReceiver<ResAddInviter>(resAddInviter);
    }

    public override void clear(BaseEvent evt)
    {
        base.clear(evt);
        // Only the four player lists are emptied, and the null checks cover a clear that happens
        // before any resFriendInfo; introducerId, inviteNum, awardList, getFreeGoldRole and
        // sendItemRoles keep their values.
        if (friendList != null)
        {
            friendList.Clear();
        }
        if (blackList != null)
        {
            blackList.Clear();
        }
        if (hiddenLover != null)
        {
            hiddenLover.Clear();
        }
        if (reqAddList != null)
        {
            reqAddList.Clear();
        }
        
    }
    //------------------------------------------------------------------------------------
    private void resFriendInfo(RMessage rMsg)
    {
        ResFriendInfo msg = rMsg.deserialize<ResFriendInfo>();
        // The message's lists are stored as they are, so the later Add and Remove calls in the
        // incremental handlers edit these same list objects.
        this.friendList = msg.friends;
        this.hiddenLover = msg.hiddenLovers;
        this.reqAddList = msg.reqAdds;
        this.getFreeGoldRole = msg.sendGoldRoleId;
        // disFriendUrlHead reads friendList, hiddenLover and reqAddList, all assigned just above;
        // blackList is set afterwards and its head images are not registered.
        disFriendUrlHead();
        this.blackList = msg.blackPeoples;
    }

    private void resBlackPeopleData(RMessage rMsg)
    {
        ResBlackPeopleData msg = rMsg.deserialize<ResBlackPeopleData>();
        // order 1 appends the entry, and any other value removes the first entry with the same
        // roleId. Adding does not look for an existing entry, so a repeated order-1 message leaves
        // two copies.
        if(msg.order == 1)
        {
            this.blackList.Add(msg.blackPeoples);
        }else
        {
            removeFromFriendList(msg.blackPeoples.roleId,this.blackList);
        }
        GED.Singleton.ED.dispatchEvent(101054);
    }

    private void resFriendData(RMessage rMsg)
    {
        ResFriendData msg = rMsg.deserialize<ResFriendData>();
        if(msg.order == 1)
        {
            // Adding also reports collect event 70102, while removing also drops the player's chat
            // tag; both paths fire the same refresh event afterwards.
            this.friendList.Add(msg.friend);
            GED.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 70102);
        }
        else
        {
            removeFromFriendList(msg.friend.roleId, this.friendList);
            ChatService.Singleton.removeChatTagData(msg.friend.roleId);
        }
        GED.Singleton.ED.dispatchEvent(ED.DeleteFriendRefushWindow);
    }

    private void resHiddenLoverData(RMessage rMsg)
    {
        ResHiddenLoverData msg = rMsg.deserialize<ResHiddenLoverData>();
        if(msg.order == 1)
        {
            this.hiddenLover.Add(msg.hiddenLover);
        }else
        {
            removeFromFriendList(msg.hiddenLover.roleId,this.hiddenLover);
        }
        GED.Singleton.ED.dispatchEvent(ED.CancelFollowPlayerSuc);
    }

    private void resUpdatePlayerState(RMessage rMsg)
    {
        ResUpdatePlayerState msg = rMsg.deserialize<ResUpdatePlayerState>();
        // The new state goes into friendList if the player is a friend, otherwise into
        // hiddenLover, never both; each check scans its list and the loop below scans it again to
        // find the entry.
        if(getPlayerIsMyFriend(msg.roleId))
        {
            foreach(PlayerForFriendInfo seeker in this.friendList)
            {
                if(seeker.roleId == msg.roleId)
                {
                    seeker.state = msg.state;
                    break;
                }
            }
        }else if(getPlayerIsMyHidden(msg.roleId))
        {
            foreach(PlayerForFriendInfo seeker in this.hiddenLover)
            {
                if(seeker.roleId == msg.roleId)
                {
                    seeker.state = msg.state;
                    break;
                }
            }
        }
        // The chat tag is updated whichever list matched, even when neither did, and only the
        // first tag with that id changes.
        foreach( ChatTagData data in ChatService.Singleton.chatTagList )
        {
            if(data.id == msg.roleId)
            {
                data.state = msg.state;
                break;
            }
        }
        // Listeners receive the roleId and state together as one FriendGameState payload.
        FriendGameState friendGameState = new FriendGameState(msg.roleId,msg.state);
        GED.Singleton.ED.dispatchEvent(101055,friendGameState);
    }

    private void resFriendAddData(RMessage rMsg)
    {
        ResFriendAddData msg = rMsg.deserialize<ResFriendAddData>();
        // A request from a roleId that is already pending is ignored entirely, so a duplicate
        // causes no head registration and no event.
        foreach(PlayerForFriendInfo data in this.reqAddList)
        {
            if(data.roleId == msg.addData.roleId)
            {
                return;
            }
        }
        // The head image is registered before the entry joins reqAddList, without the
        // empty-userHead check that disFriendUrlHead applies.
        HeadImgManager.Singleton.addDataToList(msg.addData.roleId,msg.addData.userHead);
        this.reqAddList.Add(msg.addData);
        GED.Singleton.ED.dispatchEvent(EventEnum.FriendAddCntChanged);
    }

    private void resInviteInfo(RMessage msg)
    {
        ResInviteInfo m = msg.deserialize<ResInviteInfo>();
        // Overwrites the inviter and count with the server's values; resAddInviter can later
        // replace introducerId on its own.
        this.introducerId = m.otherId;
        this.inviteNum = m.inviteCount;
        this.awardList = m.awardList;
        GED.Singleton.ED.dispatchEvent(101058);
    }

    private void resInviteReward(RMessage msg)
    {
        ResInviteReward m = msg.deserialize<ResInviteReward>();
        // Only forwards the reward id; awardList is not updated here.
        GED.Singleton.ED.dispatchEvent(EventEnum.FriendGetAwardSuc,m.rewardId);
    }

    private void resAddInviter(RMessage msg)
    {
        ResAddInviter m = msg.deserialize<ResAddInviter>();
        // Only introducerId changes, and inviteNum and awardList keep their last ResInviteInfo
        // values.
        this.introducerId = m.referrerId;
        
        GED.Singleton.ED.dispatchEvent(101060,m.referrerId);
    }

    private void resSendGoldResult(RMessage msg)
    {
        ResSendGoldResult m = msg.deserialize<ResSendGoldResult>();
        // Each confirmed gold gift appends the recipient without filtering repeats; the list must
        // already exist from resFriendInfo.
        this.getFreeGoldRole.Add(m.toRoleId);
        GED.Singleton.ED.dispatchEvent(EventEnum.FriendSendGoldChanged,m.toRoleId);
     
    }

    //发送请求
    public void reqAddFriend(long roleId,string content = "")
    {
        ReqAddFriend req = new ReqAddFriend();
        req.roleId = roleId;
        req.description = content;
        sendMessage(req);
        // The tip opens as soon as the request is sent, before any server reply.
        PublicWindowManager.Singleton.openTipWindow(1014,2f);
    }

    public void reqAddHiddenLover(long roleId, int order)
    {
        ReqAddHiddenLover req = new ReqAddHiddenLover();
        req.roleId = roleId;
        req.order = order;
        sendMessage(req);
        // The collect event is sent for any order value, before the server answers.
        GED.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 70101);
    }

    public void reqSetBlackPeople(long roleId ,int order)
    {
        ReqSetBlackPeople req = new ReqSetBlackPeople();
        req.roleId = roleId;
        req.order = order;
        sendMessage(req);
    }

    public void reqDeleteFriend(long roleId)
    {
        ReqDeleteFriend req = new ReqDeleteFriend();
        req.roleId = roleId;
        sendMessage(req);
    }

    public void reqAccepetFriendOnekey(long roleId,bool isAcceprt)
    {
        ReqAcceptFriendOneKey req = new ReqAcceptFriendOneKey();
        req.roleId = roleId;
        req.isAccept = isAcceprt;
        sendMessage(req);
        // The request is removed from reqAddList right after sending, for both accept and reject,
        // without waiting for a reply; a roleId that is not pending leaves the list unchanged.
        removeFromFriendList(roleId,reqAddList);
        GED.Singleton.ED.dispatchEvent(EventEnum.FriendAddCntChanged);
    }

    public void reqInviteReward(int id)
    {
        ReqInviteReward req = new ReqInviteReward();
        req.rewardId = id;
        sendMessage(req);
    }

    //输入介绍人id
    public void reqAddInviter(long toRoleId)
    {
        ReqAddInviter req = new ReqAddInviter();
        req.roleId = toRoleId;
        sendMessage(req);
    }

    //好友赠送物品
    public void reqSendGift(long toRoleId , int mallId , MoneyType type)
    {
        ReqSendGift req = new ReqSendGift();
        req.toRoleId = toRoleId;
        // sendType 0 marks an item gift carrying mallId and the currency as an int; reqSendGold
        // below uses sendType 1 and sets only the recipient.
        req.sendType = 0;
        req.mallId = mallId;
        req.currencyType = (int)type;
        
        sendMessage(req);
        // sendItemRoles receives the mallId, not the recipient, on every call and before any
        // reply.
        sendItemRoles.Add(mallId);
        GED.Singleton.ED.dispatchEvent(101051);
        GED.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 70103);
        
    }
    //赠送金币
    public void reqSendGold(long toRoleId)
    {
        ReqSendGift req = new ReqSendGift();
        req.sendType = 1;
        req.toRoleId = toRoleId;
        // Nothing changes locally here; the recipient is recorded in getFreeGoldRole only when
        // ResSendGoldResult arrives.
        sendMessage(req);
        GED.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 70104);
    }

    

    public bool getPlayerIsMyFriend(long roleId)
    {
        foreach(PlayerForFriendInfo friend in this.friendList)
        {
            if(friend.roleId == roleId)
            {
                return true;
            }
        }
        return false;
    }

    public bool getPlayerIsMyHidden(long roleId)
    {
        foreach(PlayerForFriendInfo friend in this.hiddenLover)
        {
            if(friend.roleId == roleId)
            {
                return true;
            }
        }
        return false;
    }

    public bool getPlayerIsMyBlack(long roleId)
    {
        foreach(PlayerForFriendInfo black in this.blackList)
        {
            if(black.roleId == roleId)
            {
                return true;
            }
        }
        return false;
    }

    public bool getPlayerIsOnMyAddList(long roleId)
    {
        foreach(PlayerForFriendInfo requestFri in this.reqAddList)
        {
            if(requestFri.roleId == roleId)
            {
                return true;
            }
        }
        return false;
    }

    public bool getMyFriendIsOnline(long roleId)
    {
        // Only the first friend entry with this roleId is checked: it gives true when its state
        // differs from FriendStatus.OFFLINE and false otherwise. A player missing from friendList
        // gives false, because hiddenLover is not searched.
        foreach(PlayerForFriendInfo friend in this.friendList)
        {
            if(friend.roleId == roleId)
            {
                if(friend.state != FriendStatus.OFFLINE)
                {
                    return true;
                }else
                {
                    return false;
                }
            }
        }
        return false;
    }

    public void removeFromFriendList(long roleId , List<Message.PlayerForFriendInfo> list)
    {
        // Removes at most the first entry whose roleId matches and then stops, so later duplicates
        // stay; an unmatched roleId leaves the list unchanged.
        for(int i = 0 ; i < list.Count ; i++)
        {
            if(list[i].roleId == roleId)
            {
                list.Remove(list[i]);
                i--;
                break;
            }
        }
    }

    public string getPlayerState(int state)
    {
        // States 1 to 4 each map to their own language entry, and every other value, including 0
        // and negatives, shares the default entry.
        switch(state)
        {
            case 1:
                return BeanFactory.getLanguageContent(1015);
            case 2:
                return BeanFactory.getLanguageContent(1016);
            case 3:
                return BeanFactory.getLanguageContent(1017);
            case 4:
                return BeanFactory.getLanguageContent(1018);
            default:
                return BeanFactory.getLanguageContent(1019);
        }
        
    }

    public bool getAwardListIsGet(int id)
    {
        // awardList is null until resInviteInfo has run.
        foreach(int seeker in this.awardList)
        {
            if(seeker == id)
            {
                return true;
            }
        }
        return false;
    }

    public List<Message.PlayerForFriendInfo> getListSortByOnline(int type)
    {
        // type 0 sorts and returns friendList, 1 sorts and returns hiddenLover, and any other
        // value returns blackList unsorted. Sorting is done in place, so callers get the service's
        // own list in its new order; List.Sort is not stable, so entries that compare equal may
        // swap between calls.
        if(type == 0)
        {
            //好友
            this.friendList.Sort(SortByOnline);
            return this.friendList;
        }
        else if(type == 1)
        {
            this.hiddenLover.Sort(SortByOnline);
            return this.hiddenLover;
        }
        return this.blackList;
    }


    public string getFriendListToHashToJson()
    {
        // A null or empty friend list yields the fixed text "无" instead of "[]".
        if(this.friendList == null || this.friendList.Count == 0)
        {
            return "无";
        }
        
        // Builds the JSON array by hand, and i is 0 only for the first friend, so two friends give
        // "[" + json1 + "," + json2 + "]". Each object holds the roleId plus constant intimacy,
        // nexusid and nexusname values.
        string result = "[";
        int i = 0;
        foreach(PlayerForFriendInfo fri in this.friendList)
        {
            Hashtable param = new Hashtable();
            param.Add("roleid",fri.roleId);
            param.Add("intimacy",0);
            param.Add("nexusid",6);
            param.Add("nexusname","好友");
            if(i == 0)
            {
                result += param.toJson();
            }else
            {
                result = result + "," + param.toJson();
            }
            i++;
        }
        return result + "]";
    }

    private int SortByOnline(PlayerForFriendInfo data1 , PlayerForFriendInfo data2)
    {
        // Comparison for List.Sort, where a null on either side counts as equal. A lower state
        // sorts first; when both states are 1 the higher level comes first, so levels 30 and 12
        // return -1 and the level-30 entry leads. Equal states other than 1 compare as equal.
        if(data1 == null || data2 == null)
        {
            return 0;
        }
        if(data1.state < data2.state)
        {
            return -1;
        }else if(data1.state == data2.state)
        {
            if(data1.state == 1 && data2.state == 1)
            {
                if(data1.level > data2.level)
                {
                    return -1;
                }else
                {
                    return data1.level < data2.level ? 1 : 0;
                }
            }
            return 0;
        }else
        {
            return 1;
        }
    }

    private void disFriendUrlHead()
    {
        // Registers head images for entries with a non-empty userHead in three lists; all three
        // must be non-null, which holds because resFriendInfo assigns them just before calling
        // this.
        if(this.friendList.Count != 0)
        {
            foreach(PlayerForFriendInfo fri in this.friendList)
            {
                if(!fri.userHead.isNullOrEmpty())
                {
                    HeadImgManager.Singleton.addDataToList(fri.roleId,fri.userHead);
                }
            }
        }

        if(this.hiddenLover.Count != 0)
        {
            foreach(PlayerForFriendInfo hiddenLover in this.hiddenLover)
            {
                if(!hiddenLover.userHead.isNullOrEmpty())
                {
                    HeadImgManager.Singleton.addDataToList(hiddenLover.roleId,hiddenLover.userHead);
                }
            }
        }

        if(this.reqAddList.Count != 0)
        {
            foreach(PlayerForFriendInfo fri in this.reqAddList)
            {
                if(!fri.userHead.isNullOrEmpty())
                {
                    HeadImgManager.Singleton.addDataToList(fri.roleId,fri.userHead);
                }
            }
        }
    }


}

/// <summary>
/// Payload for event 101055, pairing a roleId with its new state.
/// </summary>
public class FriendGameState
{
    public long roleId;
    public int state;
    public FriendGameState(long roleId , int state)
    {
        this.roleId = roleId;
        this.state = state;
    }
}
