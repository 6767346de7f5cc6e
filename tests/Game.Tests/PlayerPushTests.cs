/*
 * Drives the main screen with server pushes sent through the loopback peer, then checks what the
 * money bar, the popups and the switched buttons show. The constructor gives every test the same
 * start: a GameManager in its main state, the player's own info, a new peer, the login's friend
 * and task replies, and the UIScene loaded in the Main state, which waits until the main screen is
 * open. Each test replies a message, pumps frames until the UI has caught up, and then asserts.
 * Requests from the game are read back in order with peer.expect, and Dispose closes the peer so
 * the next test's constructor gets its own.
 */
using System;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestSupport;

// The server's pushes of the player's balances, level and function switches, the heartbeat's ping,
// and the state changes from matchmaking to the settlement and back, through a GameManager on the
// main screen and the loopback game peer.
[Collection("engine")]
public class PlayerPushTests : IDisposable
{
    /// <summary>
    /// The own role id, used for PlayerInfo and again for the matched and battle roles, so those
    /// roles are the same player as the one on the main screen.
    /// </summary>
    const long Me = 7;
    GameManager gm;
    WindowManager wm;
    GamePeer peer;

    public PlayerPushTests()
    {
        gm = mainState();
        wm = WindowManager.Singleton;
        PlayerInfo.Singleton.Init(new ResPlayerInfo { roleId = Me, name = "me", level = 1, headId = 1, gold = 500, diamond = 20, guideOver = true });
        peer = new GamePeer();
        // The login's friend list and tasks, which the main screen and a level-up read.
        peer.reply(new ResFriendInfo());
        peer.reply(new ResAllTaskInfo());
        // The scene is loaded only once FriendService's reqAddList is set, so the main screen
        // opens with the friend reply already handled.
        pumpUntil(() => FriendService.Singleton.reqAddList != null);
        gm.loadScene("UIScene", GameManager.GameState.Main);
        pumpUntil(() => wm.isWindowOpen(WinNames.WindowMainScrene));
    }

    public void Dispose()
    {
        peer.Dispose();
    }

    /// <summary>
    /// Looks only among the direct children of the layer's panel, so a window that isn't open there
    /// gives null.
    /// </summary>
    Transform view(UILayer layer, string name)
    {
        return wm.getPanel(layer).Find(name);
    }

    Transform bar()
    {
        // The money bar lives inside the main screen window, so it can only be found while that
        // window is open on the HUD layer.
        return view(UILayer.HUD, WinNames.WindowMainScrene).Find("WindowPlayerMoneyData");
    }

    [Fact]
    public void BalancePushShowsOnTheMoneyBar()
    {
        peer.reply(new ResPlayerMoney { gold = 4321, diamond = 9, rmb = 3, mwsp = 8 });
        // The push is handled on a later frame, so the test pumps until the gold text has changed
        // before it asserts.
        pumpUntil(() => shown(bar(), "txt_count1")[0] == "4321");
        Assert.Equal("4321", shown(bar(), "txt_count1")[0]);
        Assert.Equal("9", shown(bar(), "txt_count2")[0]);
        // The push's mwsp ends up as PlayerInfo.rune (8 in, 8 read back), while rmb is sent but
        // not checked.
        Assert.Equal(8, PlayerInfo.Singleton.rune);
    }

    [Fact]
    public void LevelPushOpensLevelUpAndMovesTheExperienceBar()
    {
        peer.reply(new ResPlayerLevel { level = 2, exp = 50 });
        pumpUntil(() => wm.isWindowOpen("WindowPlayerLevelUp"));
        Transform up = view(UILayer.Popup, "WindowPlayerLevelUp");
        // The level-up popup shows the new level through the sprite on img_level1, which is
        // checked by its name.
        Assert.Equal("zhsj-sz02", up.Find("img_level1").GetComponent<Image>().sprite.name);
        Assert.Equal("Lv.2", shown(bar(), "txt_level")[0]);
        // With exp 50 at level 2 the bar's text is given with one decimal place, as 25.0%.
        Assert.Equal("25.0%", shown(bar(), "txtExpPro")[0]);
    }

    [Fact]
    public void SwitchPushShowsOrHidesMail()
    {
        GameObject mail = view(UILayer.HUD, WinNames.WindowMainScrene).Find("btn_mail").gameObject;
        // Each push carries only the mail button's switch. The hide sets type 0 explicitly, and
        // the show leaves it at its default.
        peer.reply(new ResFunctionSwitch { funcs = { new FuncSwitchInfo { id = (int)SysFuncDef.mail_btn, open = false, type = 0 } } });
        // The button's GameObject is held from before the first push, so the same object is seen
        // going hidden and then shown again.
        pumpUntil(() => !mail.activeSelf);
        Assert.False(mail.activeSelf);
        peer.reply(new ResFunctionSwitch { funcs = { new FuncSwitchInfo { id = (int)SysFuncDef.mail_btn, open = true } } });
        pumpUntil(() => mail.activeSelf);
        Assert.True(mail.activeSelf);
    }

    // The heartbeat's reply is the ping that the money bar shows as its signal icon.
    [Fact]
    public void HeartbeatReplySetsTheMoneyBarsPing()
    {
        Image ping = bar().Find("img_ping").GetComponent<Image>();
        heartbeat();
        pumpUntil(() => ping.sprite != null);
        // Only the prefix of the ping sprite's name is checked, not which signal level it stands
        // for.
        Assert.StartsWith("dt-wf", ping.sprite.name);
    }

    void heartbeat()
    {
        // Init followed by an update of exactly INTERVAL makes the manager send one ReqHeartBeat,
        // which expect takes. The ResHeartBeat reply is what sets the ping, both on the main
        // screen and in battle.
        HeartBeatManager.Singleton.Init();
        HeartBeatManager.Singleton.update(HeartBeatManager.INTERVAL);
        peer.expect<ReqHeartBeat>();
        peer.reply(new ResHeartBeat());
    }

    // Twice in a row: the mode picker goes with the main screen, the battle windows with the battle,
    // the settlement with its state; nothing of the first battle is replayed into the second.
    [Fact]
    public void MatchToSettlementAndBackTwiceKeepsOnlyTheCurrentStatesWindows()
    {
        // A 3:1 win and then a 0:2 loss, so the second settlement must show its own score rather
        // than the first one's.
        round(true, 3, 1);
        round(false, 0, 2);
    }

    void round(bool win, int mine, int theirs)
    {
        // A whole round: main screen, mode picker, ready screen, map load, battle, settlement and
        // back again. It has to end on the main screen because the next round starts by clicking
        // btn_match there.
        button(view(UILayer.HUD, WinNames.WindowMainScrene), "btn_match").onClick.Invoke();
        Assert.True(wm.isWindowOpen("WindowModelSelect"));
        button(view(UILayer.Popup, "WindowModelSelect"), "btn_1v1").onClick.Invoke();
        peer.expect<ReqMatch>();
        // Only the player is matched. This reply closes the mode picker and the main screen and
        // opens the ready screen.
        peer.reply(new ResMatchRoles { type = (int)ReqFightType.Solo, mapId = 1, roles = { new MatchRole { roleId = Me, name = "me", heroId = 101, skinId = 1011, headId = 1 } } });
        pumpUntil(() => wm.isWindowOpen("WindowReadyScreen"));
        Assert.False(wm.isWindowOpen("WindowModelSelect"));
        Assert.False(wm.isWindowOpen(WinNames.WindowMainScrene));
        Transform ready = view(UILayer.HUD, "WindowReadyScreen");
        Assert.False(ready.Find("imgBlankMask").gameObject.activeSelf);

        button(ready, "btn_ready").onClick.Invoke();
        peer.expect<ReqReady>();
        peer.reply(new ResSendMatchRemain5());
        ResMapAllInfo map = new ResMapAllInfo { type = (int)ReqFightType.Solo, mapId = 1 };
        // Two roles in opposite camps. Only the player's own role has mana and curPopCount 2, the
        // number that txtBoomNum shows once the battle starts.
        map.roles.Add(new MapRole { roleId = Me, heroId = 101, skinId = 1011, camp = 1, x = 1.5f, y = 1.5f, maxHp = 100, curHp = 100, maxMp = 10, curMp = 10, curPopCount = 2 });
        map.roles.Add(new MapRole { roleId = 9002, heroId = 101, skinId = 1011, camp = 2, x = 5.5f, y = 5.5f, maxHp = 100, curHp = 100 });
        peer.reply(map);
        // The load progress of 100 is expected only after the preparation state has been reached
        // and the map has finished loading.
        pumpUntil(() => gm.CurrentState == GameManager.GameState.InPreparation && MapLoder.Singleton.loadFinished);
        peer.expect<ReqLoadMapState>(m => m.amount == 100);
        Assert.False(wm.isWindowOpen("WindowReadyScreen"));
        peer.reply(new ResStartBattle());
        pumpUntil(() => wm.isWindowOpen("WindowBattling"));
        Transform battle = view(UILayer.HUD, "WindowBattling");
        Assert.Equal("2", shown(battle, "txtBoomNum")[0]);
        Assert.False(wm.isWindowOpen("WindowPlayEnd"));
        heartbeat();
        // The Count check comes first because indexing an empty list with [0] would throw while
        // the ping text isn't there yet.
        pumpUntil(() => shown(battle, "txt_ping").Count > 0 && shown(battle, "txt_ping")[0].StartsWith("ping:"));
        Assert.StartsWith("ping:", shown(battle, "txt_ping")[0]);
        peer.reply(new ResSynPopoCount { popoCount = 3 });

        // The settlement's txt_score is built as "mine:theirs" from the own camp and the other
        // camp, for example 3:1 in the first round.
        ResMapBattleInfo end = new ResMapBattleInfo { type = (int)ReqFightType.Solo, isWin = win, selfCamp = new BattleCampInfo { camp = 1, score = mine } };
        end.selfCamp.members.Add(new BattleRoleInfo { roleId = Me, heroId = 101, skinId = 1011, headId = 1 });
        end.otherCamps.Add(new BattleCampInfo { camp = 2, score = theirs });
        peer.reply(end);
        pumpUntil(() => wm.isWindowOpen("WindowJiesuan"));
        Assert.False(wm.isWindowOpen("WindowBattling"));
        Assert.False(wm.isWindowOpen("WindowPlayEnd"));
        Transform settlement = view(UILayer.HUD, "WindowJiesuan");
        Assert.Equal(mine + ":" + theirs, shown(settlement, "txt_score")[0]);
        // The map name is given for the mapId 1 that both the match reply and the map reply
        // carried.
        Assert.Equal("map1", shown(settlement, "txt_mapName")[0]);

        // Returning to the hall must close the settlement and open the main screen again, because
        // the second round starts from there.
        button(settlement, "btn_returnHall").onClick.Invoke();
        pumpUntil(() => wm.isWindowOpen(WinNames.WindowMainScrene));
        Assert.False(wm.isWindowOpen("WindowJiesuan"));
    }
}
