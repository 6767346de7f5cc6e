/*
 * Handles the player-profile protocol: requests that change the local player or look up another
 * player, and the server replies to them. Replies about the local player write into
 * PlayerInfo.Singleton. Lookups of another player (info, hero report, battle report) store the
 * reply in an XProperty and then run the callback that the matching req method registered under
 * the reply type. Voice upload and code redemption results are passed on as events. initService
 * wires the handlers and registers request and reply opcodes with WaitData.
 */
using System;
using Message;
using UnityEngine;

public class PlayerService : BaseService<PlayerService>
{
    /// <summary>
    /// Set by resPlayerInfo before the reqPlayerInfo callback runs, so that callback can read the
    /// looked-up player here.
    /// </summary>
    public XProperty<ResLookPlayerInfo> resLookPlayerInfo;
    public XProperty<ResBattleReport> resBattleReportInfo;
    public XProperty<ResHeroReport> resHeroReportInfo;
    public XProperty<ResSimpleInfo> obs_resSimpleInfo;

    public int chooseHeadId;

    public PlayerService()
    {
        resLookPlayerInfo = new XProperty<ResLookPlayerInfo>();
        resBattleReportInfo = new XProperty<ResBattleReport>();
        resHeroReportInfo = new XProperty<ResHeroReport>();
        obs_resSimpleInfo = new XProperty<ResSimpleInfo>();
    }

    //service接受数据
    public override void initService()
    {
        // Each handler is removed before it is added, so repeated initialization keeps one
        // registration per message type.
        base.initService();

        removeMsgReceiver<ResChangePlayerName>(resChangePlayerName);
        addMsgReceiver<ResChangePlayerName>(resChangePlayerName);

        removeMsgReceiver<ResChangePlayerSignature>(resChangePlayerSignature);
        addMsgReceiver<ResChangePlayerSignature>(resChangePlayerSignature);

        //换性别返回
        removeMsgReceiver<ResChangePlayerSex>(resChangeSex);
        addMsgReceiver<ResChangePlayerSex>(resChangeSex);

        //查看玩家信息
        removeMsgReceiver<ResLookPlayerInfo>(resPlayerInfo);
        addMsgReceiver<ResLookPlayerInfo>(resPlayerInfo);

        //上传语音返回
        removeMsgReceiver<ResUploadVoice>(resUploadVoice);
        addMsgReceiver<ResUploadVoice>(resUploadVoice);

        removeMsgReceiver<ResChangeHeadId>(resChangeHeadId);
        addMsgReceiver<ResChangeHeadId>(resChangeHeadId);

        removeMsgReceiver<ResPveGoldRemain>(resPveGoldRemain);
        addMsgReceiver<ResPveGoldRemain>(resPveGoldRemain);


       
        removeMsgReceiver<ResHeroReport>(resHeroReport);
        addMsgReceiver<ResHeroReport>(resHeroReport);

        removeMsgReceiver<ResBattleReport>(resBattleReport);
        addMsgReceiver<ResBattleReport>(resBattleReport);

        removeMsgReceiver<ResUseCode>(resCDKey);
        addMsgReceiver<ResUseCode>(resCDKey);

        removeMsgReceiver<ResSimpleInfo>(resSimpleInfo);
        addMsgReceiver<ResSimpleInfo>(resSimpleInfo);

        removeMsgReceiver<ResUpdateHeroLevelInfo>(resUpdateHeroLevelInfo);
        addMsgReceiver<ResUpdateHeroLevelInfo>(resUpdateHeroLevelInfo);
        removeMsgReceiver<ResHeroSkinInfo>(resHeroSkinInfo);
        addMsgReceiver<ResHeroSkinInfo>(resHeroSkinInfo);

        removeMsgReceiver<ResPlayerMoney>(resPlayerMoney);
        addMsgReceiver<ResPlayerMoney>(resPlayerMoney);

        removeMsgReceiver<ResPlayerLevel>(resPlayerLevel);
        addMsgReceiver<ResPlayerLevel>(resPlayerLevel);



        // Each lookup registers its client request opcode as a start-up wait and its server reply
        // opcode as an end wait, in pairs.
        SingletonBehaviour<WaitData>.Singleton.AddStartUpWait((int)OP.C2S.Range_LookPlayerInfo);
        SingletonBehaviour<WaitData>.Singleton.AddEndWait((int)OP.S2C.Range_LookPlayerInfo);
        SingletonBehaviour<WaitData>.Singleton.AddStartUpWait((int)OP.C2S.Range_BattleReport);
        SingletonBehaviour<WaitData>.Singleton.AddEndWait((int)OP.S2C.Range_BattleReport);
        SingletonBehaviour<WaitData>.Singleton.AddStartUpWait((int)OP.C2S.Range_HeroReport);
        SingletonBehaviour<WaitData>.Singleton.AddEndWait((int)OP.S2C.Range_HeroReport);
        // The simple-info query and its reply, which OP does not name.
        SingletonBehaviour<WaitData>.Singleton.AddStartUpWait((int)ReqQuerySimpleInfo.MsgID.eMsgID);
        SingletonBehaviour<WaitData>.Singleton.AddEndWait((int)ResSimpleInfo.MsgID.eMsgID);

    }

    private void resUpdateHeroLevelInfo(RMessage rMsg)
    {
        var message = rMsg.deserialize<Message.ResUpdateHeroLevelInfo>();

        // One hero's level and exp are updated together from the reply.
        PlayerInfo.Singleton.playerHero.UpdateHeroLevel(message.heroId, message.level, message.exp);
    }

    private void resPlayerMoney(RMessage msg)
    {
        ResPlayerMoney message = msg.deserialize<ResPlayerMoney>();
        // All four currency totals are replaced from one message.
        PlayerInfo.Singleton.setPlayerGolds(message.gold, message.diamond, message.rmb, message.mwsp);
    }

    /// <summary>
    /// A higher level than the one held is a level-up, which opens WindowPlayerLevelUp.
    /// </summary>
    private void resPlayerLevel(RMessage msg)
    {
        ResPlayerLevel message = msg.deserialize<ResPlayerLevel>();
        // Only a higher level counts. With a held level of 5, a reply of level 6 and exp 20 sets
        // level 6, passes 6 to PlayerLevelUpData and sets exp 20. A reply of level 5 or lower
        // leaves the level alone and only sets exp.
        if (message.level > PlayerInfo.Singleton.level)
        {
            PlayerInfo.Singleton.setPlayerLevel(message.level);
            SingletonTemplate<PlayerLevelUpData>.Singleton.SetData(message.level);
        }
        // Exp is written on every reply, whether or not the level changed.
        PlayerInfo.Singleton.setPlayerExp(message.exp);
    }

    /// <summary>
    /// The skins the player owns, all of them each time.
    /// </summary>
    private void resHeroSkinInfo(RMessage rMsg)
    {
        PlayerInfo.Singleton.playerHero.SetHeroSkins(rMsg.deserialize<ResHeroSkinInfo>().skinIds);
    }

    private void resSimpleInfo(RMessage msg)
    {
        obs_resSimpleInfo.setProperty(msg.deserialize<ResSimpleInfo>());
    }

    private void resPveGoldRemain(RMessage msg)
    {
        ResPveGoldRemain message = msg.deserialize<ResPveGoldRemain>();
		// The remaining PVE gold goes into a static field on WindowPVE, so it is kept even when no
		// such window instance exists.
		WindowPVE.moneyCount = message.gold;
    }


    #region 查看一个玩家的信息
    private void resPlayerInfo(RMessage msg)
    {
        ResLookPlayerInfo message = msg.deserialize<ResLookPlayerInfo>();
        // The reply is stored before the callback runs, so the callback sees the new value. The
        // ResLookPlayerInfo key matches the one reqPlayerInfo passes to addCallback.
        resLookPlayerInfo.setProperty(message);
        executeCallback<ResLookPlayerInfo>();

    }
    #endregion

    #region 更改性别
    private void resChangeSex(RMessage msg)
    {
        ResChangePlayerSex message = msg.deserialize<ResChangePlayerSex>();
        // reqChangeSex sets no field, so the value written here is whatever the reply carries.
        PlayerInfo.Singleton.setPlayerSex(message.sex);
    }
    #endregion

    #region 更改姓名
    private void resChangePlayerName(RMessage msg)
    {
        ResChangePlayerName message = msg.deserialize<ResChangePlayerName>();
        // The name changes locally only when the reply arrives; reqChangePlayerName itself does
        // not touch PlayerInfo.
        PlayerInfo.Singleton.setPlayerName(message.name);
    }
    #endregion

    #region 更改个性签名
    private void resChangePlayerSignature(RMessage msg) 
    {
        ResChangePlayerSignature message = msg.deserialize<ResChangePlayerSignature>();
        PlayerInfo.Singleton.setPlayerSignature(message.content);
    }
    #region 上传语音
    private void resUploadVoice(RMessage msg)
    {
        ResUploadVoice message = msg.deserialize<ResUploadVoice>();
        // The upload result is handed to UploadVoice listeners instead of being stored.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)E.EVENT_NOTICE.UploadVoice, message.result);
    }
    #endregion
    #endregion

    #region 英雄报告
    private void resHeroReport(RMessage msg) 
    {
        ResHeroReport message = msg.deserialize<ResHeroReport>();
        // Uses the same store-then-callback order as resPlayerInfo, keyed by ResHeroReport as in
        // reqHeroReport.
        resHeroReportInfo.setProperty(message);
        executeCallback<ResHeroReport>();
    }
    #endregion

    #region 战斗报告
    private void resBattleReport(RMessage msg) 
    {
        ResBattleReport message = msg.deserialize<ResBattleReport>();
        resBattleReportInfo.setProperty(message);
        executeCallback<ResBattleReport>();
    }
    #endregion

    #region 自定义头像
    private void resUploadHeadIcon(RMessage msg) 
    {
    }
    #endregion

    private void resChangeHeadId(RMessage msg) 
    {
        ResChangeHeadId message = msg.deserialize<ResChangeHeadId>();
        // The local head changes only when this reply arrives, not when reqLocalHead sends the
        // request.
        PlayerInfo.Singleton.setLocalHead(message.headId);
    }
    private void resCDKey(RMessage msg)
    {
        ResUseCode message = msg.deserialize<ResUseCode>();
        // The redemption result is passed on through the CDResultBack event and is not kept here.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent((int)E.EVENT_NOTICE.CDResultBack, message.result);
    }

    /// <summary>
    /// 请求取得一个玩家的信息
    /// </summary>
    /// <param name="roleId">目标玩家的ID</param>
    public void reqPlayerInfo(long roleId,Action callback)
    {
        ReqPlayerInfo reqMsg = new ReqPlayerInfo();
        reqMsg.roleId = roleId;
        // The callback is keyed by the reply type ResLookPlayerInfo, not the request type, because
        // resPlayerInfo runs it under that key.
        addCallback<ResLookPlayerInfo>(callback);
        sendMessage(reqMsg);
    }

    /// <summary>
    /// 请求更改玩家的昵称
    /// </summary>
    /// <param name="newName">新的昵称</param>
    public void reqChangePlayerName(string newName)
    {
        ReqChangePlayerName reqMsg = new ReqChangePlayerName()
        { 
            name = newName
        };
        sendMessage(reqMsg);
    }

    public void reqChangePlayerSignature(String content)
    {
        ReqChangePlayerSignature reqMsg = new ReqChangePlayerSignature()
        { 
            content = content
        };

        sendMessage(reqMsg);
    }

    /// <summary>
    /// 请求更改自己的角色性别
    /// </summary>
    public void reqChangeSex()
    {
        ReqChangePlayerSex reqMsg = new ReqChangePlayerSex();
        sendMessage(reqMsg);
    }

    #region 上传语音
    public void reqPushVoiceData(byte[] voice) 
    {
        ReqUploadVoice reqMsg = new ReqUploadVoice();
        reqMsg.voice = voice;
        sendMessage(reqMsg);
    }

    #endregion

    /// <summary>
    /// 请求英雄盅报告
    /// </summary>
    /// <param name="roleId">对方的玩家ID</param>
    public void reqHeroReport(long roleId, Action callBack)
    {
        ReqHeroReport reqMsg = new ReqHeroReport();
        
        reqMsg.roleId = roleId;
        // Keyed by ResHeroReport, so resHeroReport runs it once the report is stored.
        addCallback<ResHeroReport>(callBack);
        sendMessage(reqMsg);
    }

    /// <summary>
    /// 请求战斗报告
    /// </summary>
    /// <param name="roleId">对方玩家的ID</param>
    public void reqBattleReport(long roleId,Action callBack)
    {
        ReqBattleReport reqMsg = new ReqBattleReport();
       
        reqMsg.roleId = roleId;
        // Keyed by ResBattleReport, the type that resBattleReport executes.
        addCallback<Message.ResBattleReport>(callBack);
        sendMessage(reqMsg);
    }

    //上传自定义头像
    public void reqUploadHeadIcon(String url)
    {
        ReqUploadHeadIcon reqMsg = new ReqUploadHeadIcon();
        reqMsg.headUrl = url;
        sendMessage(reqMsg);
    }

    /// <summary>
    /// 请求更改为本地头像
    /// </summary>
    /// <param name="headId">新的头像ID</param>
    public void reqLocalHead(int headId)
    {
        ReqChangeHeadId reqMsg = new ReqChangeHeadId();
        reqMsg.headId = headId;
        sendMessage(reqMsg);
    }

    public void reqCDKey(String key)
    {
        ReqUseCode reqMsg = new ReqUseCode();
        reqMsg.code = key;
        sendMessage(reqMsg);
    }

    //简化请求玩家信息
    public void reqQuerySimpleInfo(long roleId)
    {
        ReqQuerySimpleInfo reqMsg = new ReqQuerySimpleInfo()
        { 
            roleId = roleId
        };
        // No callback is registered; the reply only reaches obs_resSimpleInfo through
        // resSimpleInfo.
        sendMessage(reqMsg);
    }

    //上传地图玩家位置
    public void reqUpdateMapPosition(string region,double longitude,double latitude)
    {
        // Region, longitude and latitude are sent as given, with no range check here.
        ReqUpdateMapPosition reqMsg = new ReqUpdateMapPosition()
        {
            latitude = latitude,
            longitude = longitude,
            region = region
        };
        sendMessage(reqMsg);
    }

    //返回主界面
    public void reqEnterBackPage()
    {
        ReqEnterBackPage reqMsg = new ReqEnterBackPage();
        sendMessage(reqMsg);
    }

    //分享通知
    public void reqShareSuc(int type)
    {
        ReqShareSuc reqMsg = new ReqShareSuc();
        sendMessage(reqMsg);
    }
}
