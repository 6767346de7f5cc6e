using System;
using System.IO;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The battle through FightService's message handlers: actors made by ActorManager on a 10x10 map,
// server messages pumped through CrossThreadQueue, frames run by EngineLoop with PlayerManager updates.
[Collection("engine")]
public class BattleTests
{
    const long Other = 9002;

    public BattleTests()
    {
        TestSupport.reset();
        TestSupport.loadTables();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        GameObject cam = new GameObject("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        PlayerManager.Singleton.clear();
        MapManager.Singleton.Init(10, 10, 56);
        FightService.Singleton.initService();
    }

    static NetPlayer makePlayer(long roleId, int x, int y)
    {
        GameObject model = new GameObject("hero");
        model.AddComponent<HeroAnimation>();
        new GameObject("Point").transform.SetParent(model.transform);
        model.transform.position = MapManager.Singleton.PointToPosition(x, y);
        ActorParam param = new ActorParam();
        param.skinId = 1011;
        return (NetPlayer)ActorManager.Singleton.create(101, ActorType.EnemyPlayer, ActorCamp.CampEnemy, model, param, roleId, true);
    }

    static void receive<M>(M msg) where M : ProtoBuf.IExtensible
    {
        MemoryStream ms = new MemoryStream();
        ProtoBuf.Serializer.Serialize(ms, msg);
        CrossThreadQueue.Singleton.sendMsg(BaseService<FightService>.getMsgId<M>(), ms.ToArray());
        CrossThreadQueue.Singleton.Update();
    }

    static void run(Func<bool> until, int maxFrames = 600)
    {
        for (int i = 0; i < maxFrames && !until(); i++)
        {
            EngineLoop.Frame();
            PlayerManager.Singleton.update();
        }
    }

    [Fact]
    public void ResMoveWalksTheOtherPlayerUntilResStopMove()
    {
        NetPlayer p = makePlayer(Other, 1, 1);
        Assert.Equal(ActorState.Idle, p.getCurState());

        receive(new ResMove { roleId = Other, curVec = new Vec3 { x = 1.5f, z = 1.5f }, dir = new Vec3 { x = 1, z = 0 } });
        Assert.Equal(ActorState.Move, p.getCurState());
        float x0 = p.TransformExt.position.x;
        run(() => false, 10);
        Assert.True(p.TransformExt.position.x > x0);
        // He faces the way he walks.
        Assert.True(p.TransformExt.forward.x > 0.99f);

        receive(new ResStopMove { roleId = Other, curVec = new Vec3 { x = 3.5f, z = 1.5f } });
        Assert.Equal(ActorState.Idle, p.getCurState());
    }

    [Fact]
    public void BombIsPlacedAndItsBlastFloatsTheHero()
    {
        NetPlayer p = makePlayer(Other, 4, 4);
        receive(new ResCreatePop { id = 501, itemId = 1, power = 2, vec = new Vec3 { x = 4.5f, z = 5.5f } });
        PopoObstacle popo = MapManager.Singleton.GetObstacle(4, 5) as PopoObstacle;
        Assert.NotNull(popo);
        Assert.Contains(popo.attackArea, c => c.Equals(4, 3));
        Assert.False(MapManager.Singleton.IsCanMove(4.5f, 5.5f));

        ResBombDame dame = new ResBombDame();
        dame.bombIds.Add(501);
        dame.damages.Add(new DamageData { id = Other, belock = true, x = 4.5f, y = 4.5f });
        receive(dame);
        Assert.Null(MapManager.Singleton.GetObstacle(4, 5));
        Assert.Equal(ActorState.Floating, p.getCurState());

        // A bomb kicked by a Common skill stays on the map at its new cell; the server's removal
        // frees that cell.
        receive(new ResCreatePop { id = 502, itemId = 1, power = 2, vec = new Vec3 { x = 1.5f, z = 1.5f } });
        receive(new ResSkillBumpTarget { roleId = Other, skillId = 1001, damage = new SkillEffect { id = 502, targetPos = new Vec3 { x = 3.5f, z = 1.5f } } });
        Assert.NotNull(MapManager.Singleton.GetObstacle(3, 1));
        receive(new ResRemoveObject { id = 502 });
        Assert.Null(MapManager.Singleton.GetObstacle(3, 1));
    }

    // A match as the program joins it: GameManager (its inspector state: the main screen), assets and
    // services loaded as after the update check, a loopback server peer.

    [Fact]
    public void MatchLoadsMapThenJoystickSkillHitAndEndReachTheBattleWindows()
    {
        const long Me = 9001, Mate = 9003;
        GamePeer peer = null;
        try
        {
            GameManager gm = TestSupport.mainState();
            PlayerPrefs.SetInt("fixedJoystick", 0);
            PlayerInfo.Singleton.Init(new ResPlayerInfo { roleId = Me, name = "me", level = 1 });
            PlayerInfo.Singleton.guideOver = true;
            peer = new GamePeer();

            // A teammate listed before me is an ally.
            ResMapAllInfo map = new ResMapAllInfo { type = (int)ReqFightType.Solo, mapId = 1 };
            map.roles.Add(new MapRole { roleId = Mate, heroId = 101, skinId = 1011, camp = 1, x = 3.5f, y = 1.5f, maxHp = 100, curHp = 100 });
            map.roles.Add(new MapRole { roleId = Me, heroId = 101, skinId = 1011, camp = 1, x = 1.5f, y = 1.5f, maxHp = 100, curHp = 100, maxMp = 10, curMp = 10 });
            map.roles.Add(new MapRole { roleId = Other, heroId = 101, skinId = 1011, camp = 2, x = 5.5f, y = 5.5f, maxHp = 100, curHp = 100 });
            peer.reply(map);
            peer.expect<ReqLoadMapState>(m => m.amount == 100);
            Assert.Equal(GameManager.GameState.InPreparation, gm.CurrentState);
            Assert.NotNull(PlayerManager.Singleton.getPlayer(Other));
            Assert.True(PlayerManager.Singleton.getPlayer(Mate).isActorType(ActorType.Player));
            ActorPlayer me = PlayerManager.Singleton.MainPlayer;
            Assert.Equal(Me, me.getActorId());

            peer.reply(new ResStartBattle());
            pump(() => WindowManager.Singleton.isWindowOpen("WindowBattling"));

            // A thumb dragged right on the joystick walks the hero; lifted, it stops him.
            drag();
            Assert.Equal(1f, peer.expect<ReqMove>().dir.x);
            Input.SetTouches();
            peer.expect<ReqStopMove>();

            // Skill button 1 sends the first skill; the reply plays it and starts its cool-down.
            ui<Button>("btnSkill1").onClick.Invoke();
            ReqUseSkill use = peer.expect<ReqUseSkill>();
            Assert.Equal(1001, use.skillId);
            peer.reply(new ResUseSkill { roleId = Me, skillId = 1001, dir = use.dir, startPos = use.startPos });
            pump(() => me.skillManager.IsUseSkill(1001));
            pump(() => ui<Image>("imgCd1").fillAmount > 0);

            // A skill whose cool-down is under a second leaves its button free to take the next tap.
            BeanFactory.getSkillBean(1002).t_cooldown = 500;
            ui<Button>("btnSkill2").onClick.Invoke();
            use = peer.expect<ReqUseSkill>();
            peer.reply(new ResUseSkill { roleId = Me, skillId = 1002, dir = use.dir, startPos = use.startPos });
            TestSupport.pumpUntil(() => false, 200);
            Assert.False(ui<Image>("imgCd2").raycastTarget);

            // Confused by buff 3, the same drag walks the other way.
            peer.reply(new ResAddBuff { roleId = Me, buffId = 3 });
            pump(() => me.isBeChaos);
            drag();
            Assert.Equal(-1f, peer.expect<ReqMove>().dir.x);
            Input.SetTouches();

            // Hit, death (the revive countdown), revive.
            peer.reply(new ResSynHP { roleId = Me, maxHp = 100, curHp = 40 });
            peer.reply(new ResBeAttact { roleId = Me, die = true });
            pump(() => WindowManager.Singleton.isWindowOpen(WinNames.WindowDeathPrompts));
            Assert.Equal(ActorState.Dead, me.getCurState());
            peer.reply(new ResRelive { roleId = Me, maxHp = 100, curHp = 100, x = 2.5f, y = 2.5f });
            pump(() => !WindowManager.Singleton.isWindowOpen(WinNames.WindowDeathPrompts));
            Assert.Equal(100, me.getProperty(ActorPropertyType.HP));

            // With the hero's bar gone, a mana change still greys the skill it no longer pays for.
            UnityEngine.Object.DestroyImmediate(me.mHpBar);
            peer.reply(new ResSynMP { roleId = Me, maxMp = 10, curMp = 1 });
            pump(() => ui<Image>("img_skillIcon1").color != Color.white);

            // The end: the result effect, then the settlement window in its own state.
            ResMapBattleInfo end = new ResMapBattleInfo { type = (int)ReqFightType.Solo, isWin = true, selfCamp = new BattleCampInfo { camp = 1, score = 3 } };
            end.selfCamp.members.Add(new BattleRoleInfo { roleId = Me, heroId = 101, skinId = 1011, headId = 1, touchCount = 2 });
            end.otherCamps.Add(new BattleCampInfo { camp = 2, score = 1 });
            peer.reply(end);
            pump(() => WindowManager.Singleton.isWindowOpen("WindowPlayEnd"));
            pump(() => gm.CurrentState == GameManager.GameState.BattleJiesuan);
            Assert.Equal("3:1", ui<Text>("txt_score").text);
            Assert.Equal("2", ui<Text>("txt_killCount").text);
            // The detail tab shown, left and shown again lists each player once.
            ui<Button>("btn_jiesuaType1").onClick.Invoke();
            ui<Button>("btn_jiesuaType2").onClick.Invoke();
            ui<Button>("btn_jiesuaType1").onClick.Invoke();
            Assert.Single(TestSupport.shown(WindowManager.Singleton.getPanel(UILayer.HUD).Find("WindowJiesuan/WindowJiesuanDetail"), "txt_name"));
            Assert.Null(PlayerManager.Singleton.MainPlayer);
        }
        finally
        {
            if (peer != null) peer.Dispose();
        }
    }

    [Fact]
    public void JoystickTakesTheDirectionWhileMyHeroIsNotOnTheMap()
    {
        GamePeer peer = null;
        try
        {
            TestSupport.mainState();
            PlayerPrefs.SetInt("fixedJoystick", 0);
            PlayerInfo.Singleton.Init(new ResPlayerInfo { roleId = 9001, name = "me", level = 1 });
            PlayerInfo.Singleton.guideOver = true;
            peer = new GamePeer();
            // A map whose roles do not list my hero: a drag still sets the joystick's direction.
            ResMapAllInfo map = new ResMapAllInfo { type = (int)ReqFightType.Solo, mapId = 1 };
            map.roles.Add(new MapRole { roleId = Other, heroId = 101, skinId = 1011, camp = 2, x = 5.5f, y = 5.5f, maxHp = 100, curHp = 100 });
            peer.reply(map);
            peer.expect<ReqLoadMapState>(m => m.amount == 100);
            peer.reply(new ResStartBattle());
            pump(() => WindowManager.Singleton.isWindowOpen("WindowBattling"));
            drag();
            EngineLoop.Frame();
            Assert.Equal(new Vector3(1, 0, 0), JoystickManager.Singleton.MoveDirection);
        }
        finally
        {
            if (peer != null) peer.Dispose();
        }
    }

    static void drag()
    {
        Input.SetTouches(new Touch { fingerId = 1, phase = TouchPhase.Began, position = new Vector2(200, 200) });
        EngineLoop.Frame();
        Input.SetTouches(new Touch { fingerId = 1, phase = TouchPhase.Moved, position = new Vector2(400, 200) });
    }

    static T ui<T>(string name) where T : Component
    {
        foreach (T c in WindowManager.Singleton.getPanel(UILayer.HUD).GetComponentsInChildren<T>())
            if (c.name == name) return c;
        return null;
    }

    static void pump(Func<bool> done)
    {
        TestSupport.pumpUntil(done);
        Assert.True(done());
    }
}
