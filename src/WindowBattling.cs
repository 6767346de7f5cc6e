/*
 * In-battle HUD window. cacheComponents builds the option and score sub-panels. onShow plays the
 * start voice, starts a self-rescheduling countdown on txtTimeOver and places the option panel on
 * the side stored in PlayerPrefs. addListeners binds service properties and global events, and
 * removeListeners drops those events and clears the score and pop-number properties. When map
 * battle info arrives, every actor is stopped and marked fight-over, isOverFight turns true to
 * trigger the elapsed-time report, and the end window opens.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Message;
using DG.Tweening;
using System.Collections.Generic;

public class WindowBattling : BaseUIWindow
{
    private UIBattlingOpt battlingOpt;
    private UIBattlingScore scoreSetting;

    private int gameCountdown;
    private Text txtTimeOver;
    private ReqFightType battleType;

    /// <summary>
    /// This holds mWinParam when it is a Hashtable; the as cast leaves it null otherwise. playBGM
    /// reads its BGM key.
    /// </summary>
    private Hashtable data = null;
    public GameObject timeEffect;
    private XProperty<bool> isOverFight;
    protected override void cacheComponents()
    {
        base.cacheComponents();
        txtTimeOver = getComponent<Text>("txtTimeOver");
        UIInterface optIns = getComponent<UIInterface>("ins_opt");

        battlingOpt = new UIBattlingOpt(optIns, this);
        battlingOpt.Init(null);

        UIInterface scoreIns = getComponent<UIInterface>("ins_Score");

        scoreSetting = new UIBattlingScore(scoreIns);

        isOverFight = new XProperty<bool>(false);
    }

    protected override void clearComponents()
    {
        base.clearComponents();
        // Cancels the pending Countdown call keyed on txtTimeOver before the reference is dropped,
        // so the loop stops with the window.
        CoroutineManager.Singleton.RemoveSingleAutoDelayedCall(txtTimeOver);
        battlingOpt = null;
        scoreSetting = null;
        txtTimeOver = null;

        isOverFight = null;
    }

    protected override void onShow()
    {
        base.onShow();
        if (mWinParam != null)
        {
            data = mWinParam as Hashtable;
        }
        battleType = (ReqFightType)BattingData.matchId;
        playStatrVoice();
        SetInfo();
        bool bLeft = false;

        // A stored useLeft of 1 selects the left layout; a missing key or any other value keeps
        // the right one.
        if (PlayerPrefs.HasKey("useLeft"))
        {
            bLeft = PlayerPrefs.GetInt("useLeft") == 1;
        }
        SetOptPos(bLeft);
    }
    protected override void addListeners()
    {
        base.addListeners();
        bindProperty(FightService.Inst.popNum, popNumShow);
        bindProperty(FightService.Inst.scoreData, ScoreData, true);
        bindProperty(FightService.Inst.mapBattleInfo, MapBattleInfo);
        bindProperty(MapService.Inst.obs_resGameOverRemainTime, GameOverRemainTime, true);
        bindProperty(FightService.Inst.battleItemInfo, battlingOpt.refushItemNum);
        bindProperty(isOverFight, codingCountDown, true);
        addButtonListener("btnSeting", openGamingSetting, true);

        // These global events use numeric ids, and each addListener has a matching removeListener
        // with the same handler in removeListeners; the two lists must stay in step.
        GED.Inst.ED.addListener(101078, HideOpt);
        GED.Inst.ED.addListener(101082, SetPing);
        GED.Inst.ED.addListener(101024, battlingOpt.setSkillCDAndState);
        GED.Inst.ED.addListener(101026, battlingOpt.setSkillMpState);
    }

    protected override void removeListeners()
    {
        base.removeListeners();

        GED.Inst.ED.removeListener(101078, HideOpt);
        GED.Inst.ED.removeListener(101082, SetPing);
        GED.Inst.ED.removeListener(101024, battlingOpt.setSkillCDAndState);
        GED.Inst.ED.removeListener(101026, battlingOpt.setSkillMpState);
        FightService.Inst.scoreData.clearProperty();
        FightService.Inst.popNum.clearProperty();
    }

    private void popNumShow(int i)
    {
        battlingOpt.popNumShow(i);
    }

    private void GameOverRemainTime(ResGameOverRemainTime res)
    {
        if (res == null)
            return;
        // Overwrites the running countdown with the server's remaining time; a type of 1 also adds
        // the extra-time effect.
        gameCountdown = res.remainTime;
        if (res.type == 1)
        {
            SetAddTimeEffect();
        }
    }

    private void ScoreData(ResUpdateBattleInfo res)
    {

        if (BattingData.MacthBean == null)
        {
            return;
        }

        if (res == null)
        {
            return;
        }
        // Matches whose bean id is 9 or 10 skip the score panel, as do a missing match bean or a
        // null response.
        if (BattingData.MacthBean.id == 9 || BattingData.MacthBean.id == 10)
        {
            return;
        }
        scoreSetting.SetInfo(res);
    }

    private void MapBattleInfo(ResMapBattleInfo res)
    {
        List<Actor> actors = PlayerManager.Inst.getAllActor();

        foreach (var item in actors)
        {

            // Moving actors are put back to Idle before IsFightOver is set, so none is left in the
            // Move state once the result arrives.
            if (item.getCurState() == ActorState.Move)
            {
                item.changeState(ActorState.Idle);
            }
            item.IsFightOver = true;
        }

        // Set before isOverFight turns true so that codingCountDown, bound to that property,
        // reports with the matching fight type.
        tdFightType = getFightType((ReqFightType)res.type);
        isOverFight.setProperty(true);
        WindowManager.Inst.open(WinNames.WindowPlayEnd, res, UILayout.Center, UILayer.Popup);
        // Challenge results are reported against res.challengeId: a win sends a completion and a
        // fight event, and a loss sends a failure.
        if (res.type == (int)ReqFightType.Challenge)
        {
            if (res.isWin)
            {
                TalkingDataMrg.Singleton.onCompleted(res.challengeId, 1);
                TalkingDataMrg.Singleton.codingFightEvent(2, res.challengeId);
            }
            else
            {
                TalkingDataMrg.Singleton.onFailed(res.challengeId, 1);
            }
        }
    }
    private void SetInfo()
    {
        // Snapshots the starting countdown so codingCountDown can compute elapsed seconds as
        // gameAllTime minus gameCountdown.
        gameAllTime = gameCountdown;
        Countdown();
        setText("txtTip", BattingData.MacthBean.desc);

    }
    private void Countdown()
    {
        // Decrements before display and clamps at zero, so a start of 3 shows 2, 1, 0, 0 and so
        // on. It keeps rescheduling itself with delay 1 until the call keyed on txtTimeOver is
        // removed.
        gameCountdown--;
        if (gameCountdown < 0)
        {
            gameCountdown = 0;
        }
        txtTimeOver.text = gameCountdown.ToString();
        CoroutineManager.Singleton.SingleAutoDelayedCall(1, Countdown, txtTimeOver);
    }
    private int gameAllTime = 0;
    private int tdFightType;
    void codingCountDown(bool isOver)
    {
        if (isOver == false)
            return;
        // Rounds elapsed time up to a bucket bound: for example, 45 falls in 30..60 and reports
        // 60, and 240 or more reports nothing.
        int time = gameAllTime - gameCountdown;
        if (time < 10)
        {
            TalkingDataMrg.Singleton.codingFightTime(tdFightType, 2, 10);
        }
        else if (time >= 10 && time < 30)
        {
            TalkingDataMrg.Singleton.codingFightTime(tdFightType, 2, 30);
        }
        else if (time >= 30 && time < 60)
        {
            TalkingDataMrg.Singleton.codingFightTime(tdFightType, 2, 60);
        }
        else if (time >= 60 && time < 90)
        {
            TalkingDataMrg.Singleton.codingFightTime(tdFightType, 2, 90);
        }
        else if (time >= 90 && time < 120)
        {
            TalkingDataMrg.Singleton.codingFightTime(tdFightType, 2, 120);
        }
        else if (time >= 120 && time < 150)
        {
            TalkingDataMrg.Singleton.codingFightTime(tdFightType, 2, 150);
        }
        else if (time >= 150 && time < 180)
        {
            TalkingDataMrg.Singleton.codingFightTime(tdFightType, 2, 180);
        }
        else if (time >= 180 && time < 240)
        {
            TalkingDataMrg.Singleton.codingFightTime(tdFightType, 2, 240);
        }
    }


    /// <summary>
    /// Maps the server fight type to the analytics code: Solo gives 1, Team 3, ChaosFight 4, and
    /// anything else 0.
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

    private void HideOpt(BaseEvent v)
    {
        bool isHide = (bool)v.Data;
        battlingOpt.Hide(isHide);
    }

    void playStatrVoice()
    {
        AudioManager.Inst.stopBgmVoice();
        AudioManager.Inst.playVoice(2010, false, null, null, playBGM);
    }

    void playBGM()
    {
        int BGM = data.HashToInt("BGM");
        AudioManager.Inst.playBgmVoice(BGM);
    }

    void SetPing(BaseEvent v)
    {
        // The payload is unboxed as an int and shown with a prefix; for example, 48 shows ping:48.
        int ping = (int)v.Data;
        setText("txt_ping", "ping:" + ping);
    }

    void openGamingSetting()
    {
        SystemSetWindow st;
        // Robot matches and challenges open the settings in Robot mode, and every other type opens
        // Fight mode; an already open settings window is left as is.
        if (battleType == ReqFightType.SoloRobot || battleType == ReqFightType.TeamRobot || battleType == ReqFightType.ChaosFightRobot || battleType == ReqFightType.Challenge)
        {
            st = SystemSetWindow.Robot;
        }
        else
        {
            st = SystemSetWindow.Fight;
        }
        if (!WindowManager.Inst.isWindowOpen(WinNames.WindowSystemSetting))
        {
            WindowManager.Inst.open(WinNames.WindowSystemSetting, st, UILayout.Center, UILayer.Popup);
        }
    }

    void SetAddTimeEffect()
    {
        // Only one extra-time effect is created per window; later type 1 updates keep it, parented
        // under the countdown text.
        if (timeEffect != null)
            return;
        timeEffect = Res.Inst.InstantiateModel("extra_time_effect");
        timeEffect.transform.setParentReset(txtTimeOver.transform, true);
    }

    void SetOptPos(bool isLeft)
    {
        Transform trans = null;
        Vector3 angle = Vector3.zero;
        if (isLeft)
        {
            trans = getComponent<Transform>("obj_Left");
            // The left layout also rotates the group 180 degrees about Y, while the right keeps
            // zero rotation. A missing anchor or GroupRotateSetting leaves the layout untouched.
            angle = new Vector3(0, 180, 0);
        }
        else
        {
            trans = getComponent<Transform>("obj_Right");
        }
        if (trans == null)
        {
            return;
        }
        GroupRotateSetting com = mInterface.GetComponent<GroupRotateSetting>();
        if (com == null)
        {
            return;
        }
        battlingOpt.SetOptPos(trans);
        com.SetAngle(angle);
    }
}
