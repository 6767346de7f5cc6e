/*
 * Bridges battle network messages and the scene. Request methods build Message.Req* objects and
 * send them, and initService registers one handler for each incoming Res* type. Each handler
 * deserializes its message and finds the affected actor through the PlayerManager singleton or a
 * map object through MapManager. It converts server coordinates with ServerPointToPosition and
 * then calls into that object. Results that other code reads rather than acts on (score,
 * end-of-map info, item use, quitting, the carried bubble count) are stored in the public
 * XProperty fields, and most handlers return quietly when no actor matches the role id.
 */
using UnityEngine;
using System.Collections.Generic;
using Message;
using Data.Beans;

public class FightService : BaseService<FightService>
{
    /// <summary>
    /// Carried bubble count for the local player, set from ResSynPopoCount; it mirrors the PopNum
    /// property written onto the local actor.
    /// </summary>
    public XProperty<int> popNum;
    public XProperty<ResUpdateBattleInfo> scoreData;
    public XProperty<ResMapBattleInfo> mapBattleInfo;
    public XProperty<ResBattleUseItemRes> battleItemInfo;
    public XProperty<ResQuitFightRes> quitFight;

    /// <summary>
    /// All five properties are created here, and handlers only call setProperty on them without
    /// reassigning the fields, so references taken by other code stay valid.
    /// </summary>
    public FightService()
    {
        popNum = new XProperty<int>();
        scoreData = new XProperty<ResUpdateBattleInfo>();
        mapBattleInfo = new XProperty<ResMapBattleInfo>();
        battleItemInfo = new XProperty<ResBattleUseItemRes>();
        quitFight = new XProperty<ResQuitFightRes>();
    }

    public override void initService()
    {
        // Every registration is preceded by a removal of the same handler, so a repeated
        // initService call re-registers rather than stacking a second copy; a new message type
        // should follow the same remove-then-add pairing.
        base.initService();
        removeMsgReceiver<ResMove>(resActorMove);
        addMsgReceiver<ResMove>(resActorMove);

        removeMsgReceiver<ResStopMove>(resStopMove);
        addMsgReceiver<ResStopMove>(resStopMove);

        removeMsgReceiver<ResCreateItem>(resCreatItem);
        addMsgReceiver<ResCreateItem>(resCreatItem);

        removeMsgReceiver<ResUseSkill>(resUseSkill);
        addMsgReceiver<ResUseSkill>(resUseSkill);

        removeMsgReceiver<ResCreatePop>(resCreatPop);
        addMsgReceiver<ResCreatePop>(resCreatPop);

        removeMsgReceiver<ResBombDame>(resBoomSakalaka);
        addMsgReceiver<ResBombDame>(resBoomSakalaka);

        removeMsgReceiver<ResBeSaved>(resBeSaved);
        addMsgReceiver<ResBeSaved>(resBeSaved);

        removeMsgReceiver<ResBeAttact>(resBeAttact);
        addMsgReceiver<ResBeAttact>(resBeAttact);

        removeMsgReceiver<ResBattleUseItemRes>(resBattleUseItem);
        addMsgReceiver<ResBattleUseItemRes>(resBattleUseItem);

        removeMsgReceiver<ResQuitFightRes>(resQuitFight);
        addMsgReceiver<ResQuitFightRes>(resQuitFight);

        removeMsgReceiver<ResSynHP>(resSynHp);
        addMsgReceiver<ResSynHP>(resSynHp);

        removeMsgReceiver<ResSynMP>(resSynMp);
        addMsgReceiver<ResSynMP>(resSynMp);

        removeMsgReceiver<ResSynRoleSpeed>(resSynRoleSpeed);
        addMsgReceiver<ResSynRoleSpeed>(resSynRoleSpeed);

        removeMsgReceiver<ResSynPopoCount>(resSynPopoCount);
        addMsgReceiver<ResSynPopoCount>(resSynPopoCount);

        removeMsgReceiver<ResRelive>(resRelive);
        addMsgReceiver<ResRelive>(resRelive);

        removeMsgReceiver<ResAddBuff>(resAddBuff);
        addMsgReceiver<ResAddBuff>(resAddBuff);

        removeMsgReceiver<ResRemoveBuff>(resRemoveBuff);
        addMsgReceiver<ResRemoveBuff>(resRemoveBuff);

        removeMsgReceiver<ResCreateEffect>(resCreatEffect);
        addMsgReceiver<ResCreateEffect>(resCreatEffect);

        removeMsgReceiver<ResRemoveObject>(resRemoveObject);
        addMsgReceiver<ResRemoveObject>(resRemoveObject);

        removeMsgReceiver<ResUseThrowSkill>(resUseThrowSkill);
        addMsgReceiver<ResUseThrowSkill>(resUseThrowSkill);

        removeMsgReceiver<ResSkillBumpTarget>(resSkillBumpTarget);
        addMsgReceiver<ResSkillBumpTarget>(resSkillBumpTarget);

        removeMsgReceiver<ResDropItem>(resDropItem);
        addMsgReceiver<ResDropItem>(resDropItem);

        removeMsgReceiver<ResPickDropItem>(resPickDropItem);
        addMsgReceiver<ResPickDropItem>(resPickDropItem);

        removeMsgReceiver<ResUpdateBattleInfo>(resUpdateBattleInfo);
        addMsgReceiver<ResUpdateBattleInfo>(resUpdateBattleInfo);

        removeMsgReceiver<ResMapBattleInfo>(resMapBattleInfo);
        addMsgReceiver<ResMapBattleInfo>(resMapBattleInfo);

        removeMsgReceiver<ResNoticePorpertyMax>(resNoticePorpertyMax);
        addMsgReceiver<ResNoticePorpertyMax>(resNoticePorpertyMax);

        // ResNoticeRandomDrop is routed to resNotice, whose name does not mirror the message type.
        removeMsgReceiver<ResNoticeRandomDrop>(resNotice);
        addMsgReceiver<ResNoticeRandomDrop>(resNotice);
    }

    private void resNotice(RMessage rMsg)
    {
        // The whole drops collection is handed to mapPropsManager in one call, unlike resDropItem,
        // which creates a single prop per message.
        ResNoticeRandomDrop res = rMsg.deserialize<ResNoticeRandomDrop>();
        SingletonTemplate<MapManager>.Singleton.mapPropsManager.BatchCreateProps(res.drops);
    }

    private void resNoticePorpertyMax(RMessage rMsg)
    {
        Message.ResNoticePorpertyMax res = rMsg.deserialize<Message.ResNoticePorpertyMax>();
        // No role id is read from this message; the main player is the only actor notified.
        SingletonTemplate<PlayerManager>.Singleton.MainPlayer.NoticePorpertyMax(res.type);
    }

    private void resMapBattleInfo(RMessage rMsg)
    {
        // Receiving end-of-map info raises the shared BattingData.macthOver flag before the
        // payload is even deserialized, then publishes the result through mapBattleInfo.
        BattingData.macthOver = true;
        ResMapBattleInfo res = rMsg.deserialize<ResMapBattleInfo>();
        mapBattleInfo.setProperty(res);
    }

    private void resUpdateBattleInfo(RMessage rMsg)
    {
        ResUpdateBattleInfo res = rMsg.deserialize<ResUpdateBattleInfo>();
        // Score updates are not applied to any actor here; they are only stored in scoreData.
        scoreData.setProperty(res);
    }

    /// <summary>
    /// 请求角色移动
    /// </summary>
    /// <param name="nowVer">当前位置</param>
    /// <param name="dir">移动方向</param>
    public void reqActorMove(Vec3 nowVer, Vec3 dir)
    { 
        // nowVer and dir are message-type Vec3 values forwarded unchanged, so any conversion from
        // scene coordinates is the caller's job.
        Message.ReqMove msg = new Message.ReqMove();
        msg.curVec = nowVer;
        msg.dir = dir;
        sendMessage(msg);
    }

    /// <summary>
    /// 响应角色移动广播
    /// </summary>
    /// <param name="msg">rMsg</param>
    private void resActorMove(RMessage msg)
    {
        ResMove res = msg.deserialize<ResMove>();
        if (res == null)
        {
            Debug.LogError("resActorMove is null");
            return;
        }
        
        if (res.roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId) return;//如果是本人，则不移动
        // The as cast yields null for an actor that is not a NetPlayer, so such a role id falls
        // into the null check below and is ignored.
        NetPlayer netPlayer = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId) as NetPlayer;
        if (netPlayer == null)
        {
            return;
        }

        Vector3 vec3 = Vector3.zero;
        // ServerPointToPosition fills vec3 through the ref argument, overwriting the zero start
        // value. Only x and z of the direction are passed on, so the move direction is planar.
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(res.curVec,ref vec3);

        netPlayer.StartMove(new ActroMoveDir(res.dir.x,res.dir.z), vec3);
    }

    /// <summary>
    /// 请求主角停下
    /// </summary>
    /// <param name="stopV3">停下的位置</param>
    public void reqStopMove(Vec3 stopV3)
    {
        Message.ReqStopMove msg = new ReqStopMove();
        msg.vec = stopV3;
        sendMessage(msg);
    }
    /// <summary>
    /// 响应角色停下广播
    /// </summary>
    private void resStopMove(RMessage msg)
    {
        Message.ResStopMove res = msg.deserialize<ResStopMove>();
        // Unlike resActorMove, the local player's own stop broadcast is not skipped and any Actor
        // type is accepted, so the main player is also placed at the server's stop position.
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null) return;

        Vector3 vec3 = Vector3.zero;
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(res.curVec, ref vec3);
        actor.stopMove(vec3);
    }
    /// <summary>
    /// 请求创建炸弹
    /// </summary>
    public void reqCreatBomm()
    {
        // No position or bomb data is set; the request is sent with no fields filled in.
        ReqCreateBomB msg = new ReqCreateBomB();
        this.sendMessage<ReqCreateBomB>(msg);
    }
    /// <summary>
    /// 响应炸弹爆炸
    /// 如果是目标受到伤害的res则胖变身
    /// </summary>
    /// <param name="msg"></param>
    private void resBoomSakalaka(RMessage msg)
    {
        ResBombDame res = msg.deserialize<ResBombDame>();
        if (res == null)
        {
            Debug.LogError("resBoomSakalaka is null");
            return;
        }
        // All bombs listed in bombIds are popped first, then each damage entry is applied. A
        // damaged id is looked up as a player first and, only when no player matches, as a map
        // obstacle.
        SingletonTemplate<MapManager>.Singleton.popoManager.PopoBomb(res.bombIds);
        foreach (var d in res.damages)
        {
            if (d == null)
            {
                Debug.LogError("DamageData is null");
                continue;
            }
            Actor target = SingletonTemplate<PlayerManager>.Singleton.getPlayer(d.id);
            if (target != null)
            {
                // A lethal hit goes through PlayerDie, with destroy choosing the selfKill variant;
                // a non-lethal hit passes belock and the x, y values to PopoAttack.
                if (d.die)
                {
                    PlayerDie(d.id, d.destroy);
                }
                else
                {
                    target.PopoAttack(d.belock, d.x, d.y);
                }
            }
            else
            {
                // Non-player objects are removed only on a lethal hit, so a non-lethal hit on one
                // has no effect. ObstacleBase instances leave MapManager through RemoveObstacle,
                // other ActorBase objects leave through RemoveActorObject, and both are then
                // destroyed.
                ActorBase obs = SingletonTemplate<MapManager>.Singleton.GetObstacleById<ActorBase>(d.id);
                if (obs != null && d.die)
                {
                    if (obs is ObstacleBase)
                        SingletonTemplate<MapManager>.Singleton.RemoveObstacle(obs as ObstacleBase);
                    else
                        SingletonTemplate<MapManager>.Singleton.RemoveActorObject(obs);
                    obs.destoryMe();
                }
            }
        }
    }
    /// <summary>
    /// 响应道具生成
    /// </summary>
    /// <param name="msg"></param>
    private void resCreatItem(RMessage msg)
    {
        ResCreateItem res = msg.deserialize<ResCreateItem>();
    }
    private void resCreatPop(RMessage msg)
    {
        ResCreatePop res = msg.deserialize<ResCreatePop>();

        if (res == null)
        {
            Debug.LogError("ResCreatePop is null");
            return;
        }
        Vector3 vec3 = new Vector3();

        // res.vec is checked before conversion because it is passed straight to
        // ServerPointToPosition.
        if (res.vec == null)
        {
            Debug.LogError("ResCreatePop res.vec is null");
            return;
        }

        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(res.vec, ref vec3);

        // resid stays 0 when decorateId is 0 or has no t_mapObsBean entry; otherwise it takes the
        // bean's resId. For example, decorateId 0 sends 0 to CreatePopo with no table lookup.
        int resid = 0;
        if(res.decorateId != 0)
        {
            t_mapObsBean bean = BeanFactory.getMapObsBean(res.decorateId);
            if (bean != null)
            {
                resid = bean.resId;
            }
        }
        SingletonTemplate<MapManager>.Singleton.popoManager.CreatePopo(vec3, res.id, res.itemId, res.power, resid);
    }

    /// <summary>
    /// 请求是技能命中目标
    /// </summary>
    /// <param name="skillId">技能ID</param>
    /// <param name="targetId">目标玩家ID</param>
    /// <param name="targetPos">目标玩家位置</param>
    public void reqSkillBumpTarget(int skillId, long targetId, Vec3 targetPos)
    {
        Message.ReqSkillBumpTarget msg = new ReqSkillBumpTarget();
        msg.skillId = skillId;
        msg.targetId = targetId;
        msg.targetPos = targetPos;

        sendMessage<Message.ReqSkillBumpTarget>(msg);
    }
    /// <summary>
    /// 响应技能命中目标
    /// </summary>
    /// <param name="msg"></param>
    private void resSkillBumpTarget(RMessage msg)
    {
        Message.ResSkillBumpTarget res = msg.deserialize<ResSkillBumpTarget>();
        // The reply is routed by res.roleId, and that actor's skillManager receives the whole
        // message.
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null) return;
        actor.skillManager.SkillBumpTarget(res);
    }

    /// <summary>
    /// 请求使用技能
    /// </summary>
    /// <param name="dir">技能方向</param>
    /// <param name="skillId">技能ID</param>
    public void reqUseSkill(int skillId, Vec3 dir, Vec3 startPos, List<Vec3> movePos = null)
    {
        Message.ReqUseSkill msg = new ReqUseSkill();
        msg.skillId = skillId;
        msg.dir = dir;
        msg.startPos = startPos;
        // A null movePos leaves msg.movePos as it is; otherwise all points are appended in their
        // given order.
        if(movePos != null)
        {
            msg.movePos.AddRange(movePos);
        }
        sendMessage(msg);
    }

    /// <summary>
    /// 响应使用技能广播
    /// 如果是目标受到伤害的res则人变泡泡
    /// </summary>
    /// <param name="msg"></param>
    private void resUseSkill(RMessage msg)
    {
        ResUseSkill res = msg.deserialize<ResUseSkill>();
        if (res == null)
        {
            Debug.LogError("resUseSkill");
            return;
        }
        // Deaths are applied before the caster's skill plays. Each lethal entry whose id resolves
        // to a player goes through PlayerDie, while non-lethal entries and ids with no player are
        // ignored here.
        foreach (var id in res.damages)
        {
            if (id.die)
            {
                Actor target = SingletonTemplate<PlayerManager>.Singleton.getPlayer(id.id);
                if(target != null)
                PlayerDie(id.id, id.destroy);
            }
        }
        changeActorState(res);
    }

    /// <summary>
    /// 改变角色状态
    /// </summary>
    /// <param name="res"></param>
    private void changeActorState(ResUseSkill res)
    {
        // A missing caster is logged with its role id rather than ignored silently. After the
        // skill runs on its skillManager, event 101024 is dispatched with the skill id, but only
        // when the caster is the local player.
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null)
        {
            Debug.LogError("changeActorState player is null" + res.roleId);
            return;
        }
        actor.skillManager.UseSkill(res.skillId, res);
        if (res.roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101024, res.skillId);
        }
    }

    private void resBeSaved(RMessage rMsg)
    {
        ResBeSaved res = rMsg.deserialize<ResBeSaved>();
        // A save for an unknown role id is dropped without logging.
        Actor player = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (player != null)
        {
            player.BeSaved();
        }
    }

    private void resBeAttact(RMessage rMsg)
    {
        ResBeAttact res = rMsg.deserialize<ResBeAttact>();
        Actor player = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (player == null)
        {
            return;
        }
        // A lethal attack takes the same PlayerDie path as bomb and skill deaths; otherwise
        // targetPos is converted to scene space and handed to BeAttact.
        if (res.die)
        {
            PlayerDie(res.roleId, res.destroy);
        }
        else
        {
            Vector3 vec3 = new Vector3();
            SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(res.targetPos, ref vec3);
            player.BeAttact(vec3);
        }
    }

    /// <summary>
    /// 人变泡泡
    /// </summary>
    /// <param name="roleId">角色ID</param>
    /// <param name="isDestroy">是否消失</param>
    private void PlayerDie(long roleId,bool isDestroy)
    {
        // Shared by resBoomSakalaka, resUseSkill and resBeAttact. It looks the actor up again
        // itself, so a caller's earlier lookup is not relied on. isDestroy false calls selfKill()
        // with no argument, and true calls selfKill(true).
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(roleId);
        if (actor == null) return;
        if (!isDestroy)
            actor.selfKill();
        else
            actor.selfKill(true);
    }

    /// <summary>
    /// 同步角色血量
    /// </summary>
    /// <param name="msg"></param>
    private void resSynHp(RMessage msg)
    {
        ResSynHP res = msg.deserialize<ResSynHP>();
        // Max HP is written before current HP. Both go through setPlayerProperty, which skips
        // unknown role ids.
        setPlayerProperty(res.roleId, ActorPropertyType.MaxHP, res.maxHp);
        setPlayerProperty(res.roleId, ActorPropertyType.HP, res.curHp);
    }
    /// <summary>
    /// 同步角色MP值
    /// </summary>
    /// <param name="msg"></param>
    private void resSynMp(RMessage msg)
    {
        ResSynMP res = msg.deserialize<ResSynMP>();
        setPlayerProperty(res.roleId, ActorPropertyType.MaxMP, res.maxMp);
        setPlayerProperty(res.roleId, ActorPropertyType.MP, res.curMp);
        // Unlike an HP sync, an MP sync also raises event 101026 with the current MP, but only for
        // the local player.
        if (res.roleId == SingletonTemplate<PlayerInfo>.Singleton.roleId)
        {
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101026, res.curMp);
        }
    }
    /// <summary>
    /// 同步角色带泡数量
    /// </summary>
    /// <param name="msg"></param>
    private void resSynPopoCount(RMessage msg)
    {
        ResSynPopoCount res = msg.deserialize<ResSynPopoCount>();
        // The message carries no role id, so the count is treated as the local player's and goes
        // both to popNum and to that actor's PopNum property.
        popNum.setProperty(res.popoCount);
        setPlayerProperty(SingletonTemplate<PlayerInfo>.Singleton.roleId, ActorPropertyType.PopNum, res.popoCount);
    }
    /// <summary>
    /// 同步泡泡速度
    /// </summary>
    /// <param name="msg"></param>
    private void resSynRoleSpeed(RMessage msg)
    {
        ResSynRoleSpeed res = msg.deserialize<ResSynRoleSpeed>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null) return;
        // Speed is applied straight to the actor's current speed; nothing is stored in this
        // service.
        actor.SetCurSpeed(res.speed);
    }

    /// <summary>
    /// 复活
    /// </summary>
    /// <param name="msg"></param>
    private void resRelive(RMessage msg)
    {
        ResRelive res = msg.deserialize<ResRelive>();
        // HP and max HP are set before the Revive state change, so the actor already holds its
        // restored values when it revives.
        setPlayerProperty(res.roleId, ActorPropertyType.MaxHP, res.maxHp);
        setPlayerProperty(res.roleId, ActorPropertyType.HP, res.curHp);

        Actor player = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (player == null) return;
        player.changeState(ActorState.Revive, null);
        player.playVoice(2007, false);
        Vector3 vec3 = Vector3.zero;
        // The relive point arrives as separate x and y fields. It is rebuilt as a Vec3 with height
        // 0 and the server y in z, matching the x/z plane the other handlers use. For example, x 3
        // and y 5 become (3, 0, 5).
        SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(new Message.Vec3() {x = res.x,y = 0, z = res.y }, ref vec3);
        player.moveToTarget(vec3);
    }

    /// <summary>
    /// 给玩家赋值通用函数
    /// </summary>
    /// <param name="roleID">角色ID</param>
    /// <param name="type">类型</param>
    /// <param name="value">值</param>
    private void setPlayerProperty(long roleID, ActorPropertyType type, int value)
    {
        // Every HP, MP and bubble-count sync goes through here; an unknown role id is dropped
        // without logging.
        Actor player = SingletonTemplate<PlayerManager>.Singleton.getPlayer(roleID);
        if (player == null) return;
        player.setProperty(type, value);
    }

    //~~~~~~~~~~~~~全局方法处理~~~~~~~~~~~~~
    private void resAddBuff(RMessage msg)
    {
        ResAddBuff res = msg.deserialize<ResAddBuff>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null) return;
        // Buffs are added and removed by buffId on the actor's buffManager; messages for actors
        // that are not present are ignored.
        actor.buffManager.AddBuff(res.buffId);
    }

    private void resRemoveBuff(RMessage msg)
    {
        ResRemoveBuff res = msg.deserialize<ResRemoveBuff>();
        Actor actor = SingletonTemplate<PlayerManager>.Singleton.getPlayer(res.roleId);
        if (actor == null) return;
        actor.buffManager.RemoveBuff(res.buffId);
    }

    private void resCreatEffect(RMessage msg)
    {
        ResCreateEffect res = msg.deserialize<ResCreateEffect>();
        // Uses the returning overload of ServerPointToPosition instead of the ref form used
        // elsewhere; the effect is placed at a fixed point and no actor is involved.
        Vector3 pos = SingletonTemplate<MapManager>.Singleton.ServerPointToPosition(res.pos);
        SingletonBehaviourTemp<EffectCreatorManager>.Singleton.CreateSingleFixedEffect(res.id, res.resourceId, pos);
    }

    private void resRemoveObject(RMessage msg)
    {
        ResRemoveObject res = msg.deserialize<ResRemoveObject>();
        // Removal is by map-object id through MapManager alone; PlayerManager is not consulted.
        SingletonTemplate<MapManager>.Singleton.DestroyMapObject(res.id);
    }

    public void reqUseThrowSkill(int skillid, Vec3 target, int itemid = -1)
    {

    }

    private void resUseThrowSkill(RMessage msg)
    {
        ResUseThrowSkill res = msg.deserialize<ResUseThrowSkill>();

    }

    #region 游戏内使用道具
    public void reqBattleUesItem(int itemId)
    {
        Message.ReqBattleUseItem msg = new ReqBattleUseItem();
        msg.itemId = itemId;
        this.sendMessage<Message.ReqBattleUseItem>(msg);
    }

    /// <summary>
    /// 游戏内使用道具
    /// </summary>
    /// <param name="rMsg"></param>
    private void resBattleUseItem(RMessage rMsg)
    {
        // The result is only published through battleItemInfo; no actor or map state is changed
        // here.
        ResBattleUseItemRes res = rMsg.deserialize<ResBattleUseItemRes>();

        battleItemInfo.setProperty(res);
    }
    #endregion

    /// <summary>
    /// 道具掉落
    /// </summary>
    /// <param name="msg"></param>
    private void resDropItem(RMessage msg)
    {
        ResDropItem res = msg.deserialize<ResDropItem>();
        if (res == null)
        {
            Debug.LogError("ResDropItem is null");
            return;
        }

        // Each single drop is created from its point and pos with a false flag; batched drops
        // arrive through resNotice instead.
        SingletonTemplate<MapManager>.Singleton.mapPropsManager.CreatorMapProp(res.id, res.itemId, res.point, res.pos, false);
    }
    /// <summary>
    /// 拾取道具
    /// </summary>
    /// <param name="msg"></param>
    private void resPickDropItem(RMessage msg)
    {
        ResPickDropItem res = msg.deserialize<ResPickDropItem>();
        if (res == null)
        {
            Debug.LogError("ResPickDropItem is null");
            return;
        }
        // Both the drop id and the picking role id go to PickDrop; no actor lookup happens in this
        // service.
        SingletonTemplate<MapManager>.Singleton.mapPropsManager.PickDrop(res.id, res.roleId);
    }
    #region QuitFight
    public void reqQuitFight()
    {
        // The quit request carries no fields. The ResQuitFightRes reply is only published through
        // quitFight, and no scene change happens here.
        Message.ReqQuitFight msg = new ReqQuitFight();
        sendMessage(msg);
    }

    private void resQuitFight(RMessage rMsg)
    {
        Message.ResQuitFightRes res = rMsg.deserialize<ResQuitFightRes>();
        quitFight.setProperty(res);
    }
    #endregion

    public void reqQuitGuide()
    {
        // Sends an empty ReqQuitGuide; initService registers no handler for a reply to it.
        Message.ReqQuitGuide msg = new ReqQuitGuide();
        sendMessage(msg);
    }

}
