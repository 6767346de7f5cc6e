/*
 * Connects the match-and-battle protocol to the rest of the client. initService registers one
 * handler per server reply. Most handlers deserialize the reply and store it in the matching
 * XProperty field. A few act directly: matched roles are copied into TeamService, added roles go
 * to MapLoder, deleted roles leave PlayerManager during battle, and full map info also raises a
 * scene-name event. The req methods build and send a request, and reqCancelMatch also stores a
 * callback that resCancelMatchRes runs when the cancel reply arrives.
 */
using System;
using Message;
using UnityEngine;

public class MapService : BaseService<MapService>
{
    public XProperty<ResMatchRoles> obs_resMatchRoles;
    public int challengeId;
    public XProperty<ResAddMatchRole> obs_resAddMatchRole;
    public XProperty<ResRemoveMatchRole> obs_resRemoveMatchRole;
    public XProperty<ResMapAllInfo> obs_resMapAllInfo;
    public XProperty<ResLoadMapState> obs_resLoadMapState;
    public XProperty<ResStartBattle> obs_resStartBattle;
    public XProperty<ResSelectHeroRes> obs_resSelectHeroRes;
    public XProperty<ResSelectBattleItemRes> obs_resSelectItemRes;
    public XProperty<ResGameOverRemainTime> obs_resGameOverRemainTime;
    public XProperty<ResSendMatchRemain5> obs_resSendMatchRemain5;
    
    public XProperty<ResReady> obs_resReady;

    /// <summary>
    /// Every XProperty is created up front, so handlers can call setProperty on the first reply and
    /// other code can hold these fields before any reply arrives.
    /// </summary>
    public MapService()
    {
        obs_resMatchRoles = new XProperty<ResMatchRoles>();
        obs_resAddMatchRole = new XProperty<ResAddMatchRole>();
        obs_resRemoveMatchRole = new XProperty<ResRemoveMatchRole>();
        obs_resMapAllInfo = new XProperty<ResMapAllInfo>();
        obs_resLoadMapState = new XProperty<ResLoadMapState>();
        obs_resStartBattle = new XProperty<ResStartBattle>();
        obs_resSelectHeroRes = new XProperty<ResSelectHeroRes>();
        obs_resSelectItemRes = new XProperty<ResSelectBattleItemRes>();
        obs_resGameOverRemainTime = new XProperty<ResGameOverRemainTime>();
        obs_resSendMatchRemain5 = new XProperty<ResSendMatchRemain5>();
        obs_resReady = new XProperty<ResReady>();
    }

    //service接受数据
    public override void initService()
    {
        // Base initialization runs first. Each handler is then removed before it is added, so a
        // second initService call does not register the same handler twice.
        base.initService();

        removeMsgReceiver<ResMatchRoles>(resMatchRoles);
        addMsgReceiver<ResMatchRoles>(resMatchRoles);

        removeMsgReceiver<ResCancelMatchRes>(resCancelMatchRes);
        addMsgReceiver<ResCancelMatchRes>(resCancelMatchRes);

        removeMsgReceiver<ResAddMatchRole>(resAddMatchRole);
        addMsgReceiver<ResAddMatchRole>(resAddMatchRole);

        removeMsgReceiver<ResRemoveMatchRole>(resRemoveMatchRole);
        addMsgReceiver<ResRemoveMatchRole>(resRemoveMatchRole);

        removeMsgReceiver<ResMapAllInfo>(resMapAllInfo);
        addMsgReceiver<ResMapAllInfo>(resMapAllInfo);

        removeMsgReceiver<ResLoadMapState>(resLoadMapState);
        addMsgReceiver<ResLoadMapState>(resLoadMapState);

        removeMsgReceiver<ResStartBattle>(resStartBattle);
        addMsgReceiver<ResStartBattle>(resStartBattle);

        //选择英雄消息返回
        removeMsgReceiver<ResSelectHeroRes>(resSelectHeroRes);
        addMsgReceiver<ResSelectHeroRes>(resSelectHeroRes);

        removeMsgReceiver<ResSelectBattleItemRes>(resSelectBattleItemRes);
        addMsgReceiver<ResSelectBattleItemRes>(resSelectBattleItemRes);

        removeMsgReceiver<ResGameOverRemainTime>(resGameOverRemainTime);
        addMsgReceiver<ResGameOverRemainTime>(resGameOverRemainTime);

        removeMsgReceiver<ResAddRole>(resAddRole);
        addMsgReceiver<ResAddRole>(resAddRole);

        removeMsgReceiver<ResDeleteRole>(resDeleteRole);
        addMsgReceiver<ResDeleteRole>(resDeleteRole);

        //通知倒数开始
        removeMsgReceiver<ResSendMatchRemain5>(resSendMatchRemain5);
        addMsgReceiver<ResSendMatchRemain5>(resSendMatchRemain5);

        removeMsgReceiver<ResReady>(resReady);
        addMsgReceiver<ResReady>(resReady);

        // Registers the MapAllInfo server opcode with WaitData as an end wait; no matching
        // start-up wait is added here.
        SingletonBehaviour<WaitData>.Singleton.AddEndWait((int)OP.S2C.MapAllInfo);
    }

    private void resReady(RMessage rMsg)
    {
        var res = rMsg.deserialize<ResReady>();
        obs_resReady.setProperty(res);
    }

    //通知倒数开始
    private void resSendMatchRemain5( RMessage rMsg)
    {
        var msg = rMsg.deserialize<ResSendMatchRemain5>();
        obs_resSendMatchRemain5.setProperty(msg);
    }

    private void resDeleteRole(RMessage rMsg)
    {
        // Deletions are ignored outside the Battle state, where the message is not even
        // deserialized, so PlayerManager is only changed during battle.
        if (SingletonBehaviour<GameManager>.Singleton.CurrentState != GameManager.GameState.Battle)
        {
            return;
        }
        ResDeleteRole message = rMsg.deserialize<ResDeleteRole>();
        SingletonTemplate<PlayerManager>.Singleton.removePlayer(message.roleId);
    }

    private void resAddRole(RMessage rMsg)
    {
        ResAddRole message = rMsg.deserialize<ResAddRole>();
        // The added role goes straight to MapLoder instead of through an XProperty.
        SingletonBehaviourTemp<MapLoder>.Singleton.LoadSingleMapRole(message.role);
    }
    //结算时的时间消息
    private void resGameOverRemainTime(RMessage rMsg)
    {
        obs_resGameOverRemainTime.setProperty(rMsg.deserialize<ResGameOverRemainTime>());

    }

    //选择战斗道具通知
    private void resSelectBattleItemRes(RMessage rMsg)
    {
        obs_resSelectItemRes.setProperty(rMsg.deserialize<ResSelectBattleItemRes>());
    }

    //其他玩家选择英雄通知
    private void resSelectHeroRes(RMessage rMsg)
    {
        obs_resSelectHeroRes.setProperty(rMsg.deserialize<ResSelectHeroRes>());
    }

    //响应匹配req
    private void resMatchRoles(RMessage rMsg)
    {
        var resMsg = rMsg.deserialize<ResMatchRoles>();
        obs_resMatchRoles.setProperty(resMsg);

        //将队友添加到队伍man里面去
        foreach (var item in resMsg.roles)
        {
            // Each role becomes a new TeamMemberInfo, and fields the reply does not carry get
            // fixed values: isLeader false and rankValue 0.
            Message.TeamMemberInfo memberInfo = new Message.TeamMemberInfo();

            memberInfo.roleId = item.roleId;
            memberInfo.name = item.name;
            memberInfo.isLeader = false; //刚加入房间，还未准备，房主永远是false；
            memberInfo.headIcon = item.headId;
            memberInfo.rankValue = 0;
            memberInfo.userHead = item.headUrl;
            // headType records whether a custom head URL exists. A null or empty headUrl gives 0
            // and any other value gives 1, so a role with a headUrl set and headId 3 gets headType
            // 1 and still keeps headIcon 3.
            memberInfo.headType = item.headUrl.isNullOrEmpty() ? 0 : 1;
            memberInfo.level = item.level;

            SingletonTemplate<TeamService>.Singleton.addTeam(memberInfo);
        }
    }

    //取消匹配响应
    private void resCancelMatchRes(RMessage rMsg)
    {
        // The reply body is not read. executeCallback uses the ReqCancelMatch key, the same type
        // reqCancelMatch passes to addCallback, so the two keys must stay the same.
        executeCallback<ReqCancelMatch>();
    }

    //响应匹配队伍
    private void resAddMatchRole(RMessage rMsg)
    {
        obs_resAddMatchRole.setProperty(rMsg.deserialize<ResAddMatchRole>());
    }

    //响应匹配队伍
    private void resRemoveMatchRole(RMessage rMsg)
    {
        obs_resRemoveMatchRole.setProperty(rMsg.deserialize<ResRemoveMatchRole>());
    }

    //匹配响应
    private void resMapAllInfo(RMessage rMsg)
    {

        var resMsg = rMsg.deserialize<ResMapAllInfo>();
        // The reply is stored before the event fires, so the map id reaches both the XProperty and
        // the ChangeMapLoadSceneName listeners from the same reply.
        obs_resMapAllInfo.setProperty(resMsg);

        var mapEvents = SingletonTemplate<GED>.Singleton.ED;
        mapEvents.dispatchEvent((int)E.EVENT_NOTICE.ChangeMapLoadSceneName, resMsg.mapId);
    }

    //加载进度通知
    private void resLoadMapState(RMessage rMsg)
    {
        obs_resLoadMapState.setProperty(rMsg.deserialize<ResLoadMapState>());
    }

    //开始战斗通知
    private void resStartBattle(RMessage rMsg)
    {
        obs_resStartBattle.setProperty(rMsg.deserialize<ResStartBattle>());
    }

    /// <summary>
    /// 发起匹配
    /// </summary>
    public void reqMatch(ReqFightType type)
    {
        ReqMatch reqMsg = new ReqMatch();
        // The enum is sent as its int value; getFightTypeChinese casts the same int back to
        // ReqFightType.
        reqMsg.type = (int)type ;

        sendMessage(reqMsg);
    }


    /// <summary>
    /// 选择英雄通知
    /// </summary>
    public void reqSelectHero(int heroId,int skinId)
    {
        ReqSelectHero reqMsg = new ReqSelectHero();
        reqMsg.heroId = heroId;
        reqMsg.skinId = skinId;
        sendMessage(reqMsg);
    }

    
    /// <summary>
    /// 是否准备
    /// </summary>
    public void reqReady(bool isok)
    {
        Message.ReqReady reqReady = new Message.ReqReady();
        reqReady.ready = isok;
        sendMessage(reqReady);
    }

	/// <summary>
	/// 请求取消匹配
	/// </summary>
	public void reqCancelMatch(Action action) 
    {
        ReqCancelMatch reqCancelMatch = new ReqCancelMatch();
        // The callback is registered before the request is sent, so it is in place when
        // resCancelMatchRes runs it under the ReqCancelMatch key.
        addCallback<ReqCancelMatch>(action);
		sendMessage(reqCancelMatch);
	}

    /// <summary>
    /// 请求进度
    /// </summary>
    public void reqLoadMapState(int amount)
    {
        ReqLoadMapState reqloadmapstat = new ReqLoadMapState();
        // amount is sent unchanged as the load progress; no range check is made here.
        reqloadmapstat.amount = amount;

        sendMessage(reqloadmapstat);
    }

    /// <summary>
    /// 选择战斗道具
    /// </summary>
    /// <param name="itemId"></param>
    public void reqSelectBattleItem(int itemId)
    {
        ReqSelectBattleItem message = new ReqSelectBattleItem();
        // The item id goes into the message's modelId field.
        message.modelId = itemId;
        sendMessage(message);
    }

    public string getFightTypeChinese(int typeIndex)
    {
        // Turns a fight type number into a language-table string by casting it to ReqFightType.
        // Each named type has its own entry from 1020 to 1030. Any other number, including ints
        // with no enum name, falls to 1031. For example, (int)ReqFightType.Rank returns entry
        // 1028.
        switch ((ReqFightType)typeIndex)
        {
            case ReqFightType.Random:
                return BeanFactory.getLanguageContent(1020);
            case ReqFightType.Solo:
                return BeanFactory.getLanguageContent(1021);
            case ReqFightType.Team:
                return BeanFactory.getLanguageContent(1022);
            case ReqFightType.ChaosFight:
                return BeanFactory.getLanguageContent(1023);
            case ReqFightType.SoloRobot:
                return BeanFactory.getLanguageContent(1024);
            case ReqFightType.TeamRobot:
                return BeanFactory.getLanguageContent(1025);
            case ReqFightType.ChaosFightRobot:
                return BeanFactory.getLanguageContent(1026);
            case ReqFightType.KOF:
                return BeanFactory.getLanguageContent(1027);
            case ReqFightType.Rank:
                return BeanFactory.getLanguageContent(1028);
            case ReqFightType.Challenge:
                return BeanFactory.getLanguageContent(1029);
            case ReqFightType.GuideMap:
                return BeanFactory.getLanguageContent(1030);
            default:
                return BeanFactory.getLanguageContent(1031);

        }
    }
}
