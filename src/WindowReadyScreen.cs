/*
 * Drives the pre-battle match lobby: three player slots with model previews, a hero selector, an
 * item list, a hero attribute panel and chat. onShow builds the hero selector, applies any
 * ResMatchRoles passed as the window parameter, starts a one-second tick counter and binds to
 * MapService's match-roles observable. Server responses for added or removed roles, hero and item
 * choices, ready flags and the five-second warning all flow into the slots through SetPlayerInfo,
 * SelectItem and ReadyState. onUpdate lowers the on-screen countdown once per second while
 * countdown is not -1. The close button asks the server to cancel the match and, in the reply,
 * loads a scene chosen from the stored match type.
 */
using UnityEngine;
using System.Collections;
using Message;
using UnityEngine.UI;
using System;
using Data.Beans;

public class WindowReadyScreen : BaseUIWindow
{
    Text mTxt_sStartCountdown;
    GameObject mMacthCountdown;
    GameObject mStartCountdown;
    Button mBtn_ready;
    Button btnClose;
    GameObject obj_lock1;
    GameObject obj_lock2;
    Text txt_countdown;

    UIInterface item1;
    UIInterface item2;
    UIInterface item3;
    /// <summary>
    /// Slot 1 always holds the local player; slot 0 takes the first other player and slot 2 the
    /// next. ReadyState turns slot index i into the suffix i+1 of the "obj_ready" object names.
    /// </summary>
    PlayerItem[] playerItems;
    UISelectHero selectHero;
    MacthFightItemList fightItemList;
    MacthHeroAttribute macthHeroAttribute;
    UIInterface UIchatFace;
    UIChatCompent UIChat;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        mTxt_sStartCountdown = getComponent<Text>("txt_countdown");
        mMacthCountdown = base.getGameobject("obj_macthCountdown");
        mStartCountdown = base.getGameobject("obj_startCountdown");
        mBtn_ready = getComponent<Button>("btn_ready");
        btnClose = getComponent<Button>("btnClose");
        item1 = getComponent<UIInterface>("ins_ModelPreview1");
        item2 = getComponent<UIInterface>("ins_ModelPreview2");
        item3 = getComponent<UIInterface>("ins_ModelPreview3");

        obj_lock1 = base.getGameobject("obj_lock1");
        obj_lock2 = base.getGameobject("obj_lock2");
        txt_countdown = getComponent<Text>("txt_countdown");
        objMask = base.getGameobject("imgBlankMask");
        // The mask starts hidden; it is shown when the local player clicks ready or when the
        // five-second warning arrives.
        objMask.SetActive(false);
        playerItems = new PlayerItem[3];
        playerItems[0] = new PlayerItem(item1);
        playerItems[1] = new PlayerItem(item2);
        playerItems[2] = new PlayerItem(item3);

        fightItemList = new MacthFightItemList(getComponent<UIInterface>("ins_items"), this);
        macthHeroAttribute = new MacthHeroAttribute(getComponent<UIInterface>("ins_property"));
        UIchatFace = getComponent<UIInterface>("ins_UIChatCompent");
        UIChat = new UIChatCompent(UIchatFace, this);
    }

    /// <summary>
    /// Resets countdown, readyStart and isok along with the references, so a later show starts with
    /// no countdown and in the not-ready state.
    /// </summary>
    protected override void clearComponents()
    {
        base.clearComponents();
        mTxt_sStartCountdown = null;
        mMacthCountdown = null;
        mStartCountdown = null;
        mBtn_ready = null;

        item1 = null;
        item2 = null;
        item3 = null;

        playerItems = null;
        btnClose = null;

        selectHero = null;
        fightItemList = null;
        macthHeroAttribute = null;

        obj_lock1 = null;
        obj_lock2 = null;
        txt_countdown = null;
        countdown = -1;
        readyStart = false;
        isok = false;
        objMask = null;

        UIchatFace = null;
        UIChat = null;
    }

    /// <summary>
    /// isok mirrors the server-reported ready flag of the local player and is only written in
    /// ReadyState; readyStart turns true once the five-second warning arrives and from then on
    /// blocks the ready button; countdown -1 means no countdown is running.
    /// </summary>
    bool isok = false;
    bool fristClickReadyBtn = true;
    bool readyStart = false;
    GameObject objMask;
    int countdown = -1;
    protected override void onShow()
    {
        base.onShow();
        // The hero selector is created before resMatchRoles runs, because resMatchRoles calls
        // selectHero.SelectHero for the local player.
        var ins = getComponent<UIInterface>("ins_HeroList");
        selectHero = new UISelectHero();
        selectHero.Init(ins, this);
        fightItemList.Init(null);
        if (mWinParam == null)
        {
        }
        else if (mWinParam is ResMatchRoles)
        {
            var res = mWinParam as ResMatchRoles;
            resMatchRoles(res);
        }
        // Begins counting whole seconds in nowTime; ChangeStartState stops the count and reports
        // it once the match reaches the start phase.
        startCoding();

        bindProperty<ResMatchRoles>(MapService.Singleton.obs_resMatchRoles, resMatchRoles, true);
        GED.Singleton.ED.dispatchEvent((uint)ENGDEvent.GUIDE_MACTHSTEP, null);
        UIChat.Init(UIChatCompentType.MainScene);
    }

    /// <summary>
    /// Seconds since the window was shown, advanced by a delayed call that schedules itself again
    /// each second.
    /// </summary>
    private int nowTime = 0;
    /// <summary>
    /// Overwritten on every tick, so it always identifies the call still pending, which is the one
    /// ChangeStartState stops.
    /// </summary>
    long callId;
    void startCoding()
    {
        callId = delayCall(1, codingReadyTime);
    }

    void codingReadyTime()
    {
        nowTime++;
        startCoding();
    }

    void resReady(ResReady res)
    {
        ReadyState(res.roleId, res.ready);
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener(this.mBtn_ready, onBtn_readyClick);
        MapService.Singleton.obs_resAddMatchRole.addListener(resAddMatchRole);
        MapService.Singleton.obs_resRemoveMatchRole.addListener(resRemoveMatchRole);
        MapService.Singleton.obs_resSelectHeroRes.addListener(resSelectHeroRes);
        MapService.Singleton.obs_resSelectHeroRes.addListener(resSelectHeroRes);
        bindProperty<ResSelectBattleItemRes>(MapService.Singleton.obs_resSelectItemRes, SelectItem);
        bindProperty<ResSendMatchRemain5>(MapService.Singleton.obs_resSendMatchRemain5, resSendMatchRemain5);
        bindProperty<ResReady>(MapService.Singleton.obs_resReady, resReady);
        addButtonListener(btnClose, reqCancelMatch);
        GED.Singleton.ED.addListener((uint)ENGDEvent.HERO_CHANGE, OnHeroChange);
        GED.Singleton.ED.addListener((uint)ENGDEvent.ADD_CHATFACE, UIChat.addListenGED);
        GED.Singleton.ED.addListener((uint)ENGDEvent.PRIVATE_INFOR, UIChat.updatePrivateChat);
        GED.Singleton.ED.addListener((uint)ENGDEvent.PRIVATE_OPEN_ISALREADY, UIChat.checkChatFuncIsOpen);
    }

    protected override void removeListeners()
    {
        base.removeListeners();
        MapService.Singleton.obs_resAddMatchRole.removeListener(resAddMatchRole);
        MapService.Singleton.obs_resRemoveMatchRole.removeListener(resRemoveMatchRole);
        MapService.Singleton.obs_resSelectHeroRes.removeListener(resSelectHeroRes);
        MapService.Singleton.obs_resSendMatchRemain5.clearProperty();
        GED.Singleton.ED.removeListener((uint)ENGDEvent.HERO_CHANGE, OnHeroChange);
        GED.Singleton.ED.removeListener((uint)ENGDEvent.ADD_CHATFACE, UIChat.addListenGED);
        GED.Singleton.ED.removeListener((uint)ENGDEvent.PRIVATE_INFOR, UIChat.updatePrivateChat);
        GED.Singleton.ED.removeListener((uint)ENGDEvent.PRIVATE_OPEN_ISALREADY, UIChat.checkChatFuncIsOpen);
    }

    void OnHeroChange(BaseEvent e)
    {
        // The event data is expected to be a Hashtable; any other type reaches the selector as
        // null.
        var h = e.Data as Hashtable;
        selectHero.OnHeroChange(h);
    }
    /// <summary>
    /// 人满了后开始的5秒倒计时
    /// </summary>
    /// <param name="obj"></param>
    void resSendMatchRemain5(Message.ResSendMatchRemain5 obj)
    {
        // Resetting tempTime makes onUpdate wait a full second before the first step: the label
        // shows 5, then 4 a second later, and stops at 0. The mask with raycastTarget on blocks
        // clicks on the controls behind it.
        tempTime = Time.time;
        countdown = 5;
        playUIAudio(UIResConfigType.Sound_countDown);
        readyStart = true;
        txt_countdown.text = countdown.ToString();
        objMask.SetActive(true);
        objMask.GetComponent<Image>().raycastTarget = true;
    }

    void resSelectHeroRes(ResSelectHeroRes res)
    {
        SetPlayerInfo(res.data);
    }

    void resMatchRoles(ResMatchRoles res)
    {
        // A null message leaves the slots unchanged.
        if (res == null)
        {
            return;
        }
        var selfRoleId = PlayerInfo.Singleton.roleId;
        foreach (var data in res.roles)
        {
            SetPlayerInfo(data);
            if (data.roleId == selfRoleId)
            {
                // Only the local player's entry drives the hero selector and the attribute panel.
                selectHero.SelectHero(data.heroId, data.skinId);
                SetSelfAttribute(data);
            }
        }
        SetMacthType(res.type);
        // Runs after the slots are filled, and stores the match type through SetMacthType.
        ChangeStartState(res);
        playUIAudio(UIResConfigType.Sound_Start);
    }

    void resAddMatchRole(ResAddMatchRole rMsg)
    {
        MatchRole role = rMsg.role;
        SetPlayerInfo(role);
    }

    void resRemoveMatchRole(ResRemoveMatchRole rMsg)
    {
        long roleId = rMsg.roleId;
        // Clears only the first slot holding that role id; an unknown id changes nothing.
        foreach (var item in playerItems)
        {
            if (item.role != null && roleId == item.role.roleId)
            {
                item.RemoveItem();
                break;
            }
        }
    }

    void ChangeStartState(ResMatchRoles res)
    {
        // Phase 1 swaps the match-wait panel for the start panel; every other value shows the
        // match-wait panel.
        mMacthCountdown.gameObject.SetActive(!(res.pross == 1));
        mStartCountdown.gameObject.SetActive(res.pross == 1);
        if (res.pross == 1)
        {
            //发送选人时间
            var type = getFightType((ReqFightType)res.type);
            // Stopping the pending call freezes nowTime, which is then reported in buckets: for
            // example nowTime 25 falls in the 20–30 branch and is reported as 30. At 90 or more no
            // branch matches and nothing is reported.
            CoroutineManager.Singleton.stopCoroutine(callId);
            if (nowTime < 10)
            {
                TalkingDataMrg.Singleton.codingFightTime(type, 1,10);
            }
            else if (nowTime >= 10 && nowTime < 20)
            {
                TalkingDataMrg.Singleton.codingFightTime(type, 1, 20);
            }
            else if (nowTime >= 20 && nowTime < 30)
            {
                TalkingDataMrg.Singleton.codingFightTime(type, 1, 30);
            }
            else if (nowTime >= 30 && nowTime < 60)
            {
                TalkingDataMrg.Singleton.codingFightTime(type, 1, 60);
            }
            else if (nowTime >= 60 && nowTime < 90)
            {
                TalkingDataMrg.Singleton.codingFightTime(type, 1, 90);
            }
        }
        // A map id of 0 skips preloading.
        if (res.mapId != 0)
        {
            MapPreLoading.Singleton.Load(res.mapId, null, null, null);
        }
        // Hands the server's remaining time to onUpdate; a value of -1 leaves the countdown
        // stopped.
        countdown = res.remainTime;
    }

    /// <summary>
    /// Maps the match type to the code passed to codingFightTime: Solo gives 1, Team 3, ChaosFight
    /// 4 and any other type 0.
    /// </summary>
    private int getFightType(ReqFightType type)
    {
        if (type == ReqFightType.Solo)
        {
            return 1;
        }
        else if (type == ReqFightType.Team)
        {
            return 3;
        }
        else if (type == ReqFightType.ChaosFight)
        {
            return 4;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// 选择道具后
    /// </summary>
    /// <param name="res"></param>
    void SelectItem(ResSelectBattleItemRes res)
    {
        long id = res.roleID;
        // Every slot holding that role id is updated, not only the first.
        foreach (var item in playerItems)
        {
            if (item.role != null && item.role.roleId == id)
            {
                item.SetItem(res.modelId);
            }
        }
    }

    /// <summary>
    /// Time.time at the last countdown step.
    /// </summary>
    float tempTime;
    public override void onUpdate(float deltaTime)
    {
        base.onUpdate(deltaTime);
        // The elapsed time is measured against tempTime rather than by adding up deltaTime, and at
        // most one step happens per frame. Example: countdown 3 and tempTime 10.0; at Time.time
        // 11.02 it drops to 2 and tempTime becomes 11.02.
        if (countdown != -1)
        {
            if (Time.time - tempTime >= 1)
            {
                tempTime = Time.time;
                countdown--;
                // The clamp holds the display at 0; countdown never returns to -1, so the check
                // keeps running.
                if (countdown < 0)
                {
                    countdown = 0;
                }
                txt_countdown.text = countdown.ToString();
            }
        }
    }

    void onBtn_readyClick()
    {
        // Once the five-second warning has arrived, ready can no longer be toggled.
        if (readyStart)
        {
            return;
        }
        // The request asks for the opposite of the current ready flag. isok is not changed here;
        // it only changes when the server's ResReady reaches ReadyState. The mask is shown when
        // becoming ready, but with raycastTarget off, so the button stays clickable for
        // un-readying.
        objMask.SetActive(!isok);
        objMask.GetComponent<Image>().raycastTarget = false;
        if (!isok)
        {
            playUIAudio(UIResConfigType.Sound_ReadyToFight);
            // The guide event is sent on the first ready click only.
            if (fristClickReadyBtn)
            {
                GED.Singleton.ED.dispatchEvent((uint)ENGDEvent.GUIDE_PVPEND, null);
            }
            fristClickReadyBtn = false;
        }
        MapService.Singleton.reqReady(!isok);
    }
    #region show info
    /// <summary>
    /// Makes sure the guide step for item selection is dispatched at most once per window instance.
    /// </summary>
    bool isFinishedStep;
    /// <summary>
    /// 设置选择道具
    /// </summary>
    /// <param name="itemId"></param>
    public void SetSelfItemInfo(int itemId)
    {
        // Updates the local slot at once, without waiting for the server's reply; SetItem ignores
        // the repeat when the reply carries the same id.
        playerItems[1].SetItem(itemId);
        MapService.Singleton.reqSelectBattleItem(itemId);
        // An id of 0 is not checked against the item data, so it never finishes the guide step;
        // the guide advances only for an id that getItemBean resolves.
        if (itemId != 0)
        {
            if (!isFinishedStep)
            {
                var itemBean = BeanFactory.getItemBean(itemId);
                if (itemBean != null)
                {
                    isFinishedStep = true;
                    GED.Singleton.ED.dispatchEvent((uint)ENGDEvent.GUIDE_MACTHSTEP, null);
                }
            }
        }
    }

    public void SetSelfSelectHero(int heroId, int skinId)
    {
        // Only sends the request; the slot and attributes change when ResSelectHeroRes comes back
        // through SetPlayerInfo.
        MapService.Singleton.reqSelectHero(heroId, skinId);
    }

    MatchRole GetSelfRoleInfo(int heroId, int skinId)
    {
        // An unknown hero id falls back to the player's first hero, so level, exp and bomb come
        // from that hero, while skinId is still the one passed in.
        var hero = PlayerInfo.Singleton.playerHero.GetHeroInfo(heroId);
        if (hero == null)
        {
            hero = PlayerInfo.Singleton.playerHero.GetFristHeroInfo();
        }
        var role = new MatchRole();
        role.roleId = PlayerInfo.Singleton.roleId;
        role.level = hero.level;
        role.name = PlayerInfo.Singleton.name;
        role.heroId = hero.heroId;
        role.skinId = skinId;
        role.exp = hero.exp;
        role.bombId = hero.bomb.bean.t_id;
        // A missing wing or decorate is stored as 0, which SetSelfAttribute treats as none.
        if (hero.wing != null)
        {
            role.wingId = hero.wing.bean.t_id;
        }
        else
        {
            role.wingId = 0;
        }
        if (hero.decorate != null)
        {
            role.decorateId = hero.decorate.bean.t_id;
        }
        else
        {
            role.decorateId = 0;
        }
        return role;
    }

    void SetPlayerInfo(MatchRole role)
    {
        PlayerItem p = null;
        // Slot choice: self goes to 1; another role goes to 0 if slot 0 is empty or already holds
        // it, else to 2. Example: A (self), B and C arrive, so A goes to 1, B to 0 and C to 2; a
        // later update for C goes to 2 again because slot 0 still holds B.
        if (role.roleId == PlayerInfo.Singleton.roleId)
        {
            p = playerItems[1];
            SetSelfAttribute(role);
        }
        else if (playerItems[0].role == null)
        {
            p = playerItems[0];
        }
        else if (playerItems[0].role.roleId == role.roleId)
        {
            p = playerItems[0];
        }
        else
        {
            p = playerItems[2];
        }
        p.SetInfo(role);

        // Applies the role's ready flag right after the slot is filled, so ReadyState can find the
        // role by id.
        ReadyState(role.roleId, role.isReady);
    }

    void SetSelfAttribute(MatchRole role)
    {
        // Gathers attribute ids from hero level, skin, bomb level, wing and decorate, and hands
        // them to the panel in one call.
        var attributeIds = new System.Collections.Generic.List<int>();
        var levelBean = BeanFactory.getHeroLevelBean(role.heroId, role.level);
        // Without a level entry the method returns early and the panel keeps its previous
        // contents.
        if (levelBean == null)
        {
            return;
        }
        attributeIds.Add(levelBean.t_attributeId);

        var skinBean = BeanFactory.getSkinBean(role.skinId);
        if (skinBean != null)
        {
            attributeIds.Add(skinBean.t_attributeId);
        }

        var bombBean = BeanFactory.getBombBean(role.bombId);
        if (bombBean != null)
        {
            // The bomb level is looked up from the local player's own data, not from the role.
            var level = PlayerInfo.Singleton.playerHero.GetPopoLevel(bombBean.t_id);
            var bombLevelBean = BeanFactory.getBombLevelBean(bombBean.t_id, level);
            if (bombLevelBean != null)
            {
                attributeIds.Add(bombLevelBean.t_attributeId);
            }
        }
        if (role.wingId != 0)
        {
            var wingBean = BeanFactory.getWingBean(role.wingId);
            if (wingBean != null)
            {
                attributeIds.Add(wingBean.t_attributeId);
            }
        }
        if (role.decorateId != 0)
        {
            var decorateBean = BeanFactory.getDecorateBean(role.decorateId);
            if (decorateBean != null)
            {
                attributeIds.Add(decorateBean.t_attributeId);
            }
        }

        macthHeroAttribute.SetInfo(attributeIds);
    }

    void SetMacthType(int type)
    {
        // The stored match id is read later by reqCancelMatch to pick the scene to return to.
        BattingData.matchId = type;
        switch ((ReqFightType)type)
        {
            case ReqFightType.Solo:
            case ReqFightType.ChaosFight:
            case ReqFightType.SoloRobot:
            case ReqFightType.ChaosFightRobot:
            case ReqFightType.KOF:
            case ReqFightType.Challenge:
                // These modes show both lock overlays; other modes leave them as they are.
                obj_lock1.SetActive(true);
                obj_lock2.SetActive(true);
                break;
            default:
                break;
        }
     }

    #endregion

    void reqCancelMatch()
    {
        // Cancelling is ignored until guideOver is set.
        if (!PlayerInfo.Singleton.guideOver)
        {
            return;
        }
        MapService.Singleton.reqCancelMatch(() =>
        {
            // Robot and Challenge modes go back to the UI scene with WindowPVE requested; every
            // other mode goes to the main state. BattingData is cleared after the load call in
            // both cases.
            switch ((ReqFightType)BattingData.matchId)
            {
                case ReqFightType.SoloRobot:
                case ReqFightType.TeamRobot:
                case ReqFightType.ChaosFightRobot:
                case ReqFightType.Challenge:
                    Hashtable ht = new Hashtable();
                    ht.Add("ui", WinNames.WindowPVE);
                    GameManager.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, ht);
                    break;
                default:
                    GameManager.Singleton.loadScene("UIScene", GameManager.GameState.Main);
                    break;
            }
            BattingData.Clear();
        });
    }

    void ReadyState(long roleId, bool isReady)
    {
        // Index stays 0 when no slot holds the role, and then nothing changes; a match gives the
        // 1-based number for "obj_ready" + index.
        int index = 0;
        for (int i = 0; i < playerItems.Length; i++)
        {
            PlayerItem p = playerItems[i];
            if (p.role != null && p.role.roleId == roleId)
            {
                index = i + 1;
                break;
            }
        }
        if (index == 0)
        {
            return;
        }
        setGameobjectActive("obj_ready" + index, isReady);
        // For the local player, isok is set here so the next ready click sends the opposite value,
        // and the button image switches between its two states.
        if (roleId == PlayerInfo.Singleton.roleId)
        {
            isok = isReady;
            if (isReady)
            {
                setImage("btn_ready", "zb-an03");
            }
            else
            {
                setImage("btn_ready", "zb-an01");
            }
        }
    }

    public override void onClose()
    {
        base.onClose();
        // Turns window events back on through windowEvtToggle(true) when the lobby closes.
        SingletonTemplate<WindowManager>.Singleton.windowEvtToggle(true);
    }

    /// <summary>
    /// One player slot: a model preview plus the role shown in it, where a null role means the slot
    /// is empty.
    /// </summary>
    class PlayerItem
    {
        private UIModelPreview view;
        private UIInterface ins;
        public PlayerItem(UIInterface inf)
        {
            ins = inf;
            view = new UIModelPreview(inf);
        }
        public MatchRole role { get; private set; }

        /// <summary>
        /// Starting at -1 makes the first SetItem apply any id, including 0.
        /// </summary>
        int curItemId = -1;
        public void SetInfo(MatchRole role)
        {
            // When the skin matches the current role, only the carried item is updated and the
            // stored role object is kept, so the other fields of the new role are not applied.
            if (this.role != null && this.role.skinId == role.skinId)
            {
                SetItem(role.carryItemId);
                return;
            }
            
            view.setBelongToRole(role.roleId);
            view.SetHeroLevel(role.heroId, role.exp, role.level);
            view.SetPlayerName(role.name);
            view.SetPlayerHead(role.roleId, role.headId, role.headType, role.headUrl);
            view.SetHeroSkill(role.heroId);
            view.SetPopoModel(role.bombId);
            view.ShowHeroModel(role.skinId, true);
            view.SetWingModel(role.wingId);
            view.SetDecorateModel(role.decorateId);
            view.SetPropsItem(role.carryItemId);
            this.role = role;

            SetItem(role.carryItemId);

            // Two seconds later, ResetModelView rebuilds the models if their materials were
            // released in the meantime.
            CoroutineManager.Singleton.delayedCall(2f, (System.Action)ResetModelView);
        }

        /// <summary>
        /// 根据数据检查是否有材质已被回收
        /// </summary>
        void ResetModelView()
        {
            if (view.CheckMaterialIsNull())
            {
                // A slot cleared during the delay is left empty.
                if (role == null)
                {
                    return;
                }
                view.SetPopoModel(role.bombId);
                view.ShowHeroModel(role.skinId, true);
                view.SetWingModel(role.wingId);
                view.SetDecorateModel(role.decorateId);
            }
        }

        public void RemoveItem()
        {
            role = null;
            view.RemovePreview();
        }

        public void SetItem(int itemId)
        {
            // Repeating the current item id does not rebuild the item preview.
            if (curItemId == itemId)
            {
                return;
            }
            curItemId = itemId;
            view.SetPropsItem(itemId);
        }
    }
}
