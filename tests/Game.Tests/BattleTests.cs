using System;
using System.IO;
using Message;
using UnityEngine;
using Xunit;

// The battle through FightService's message handlers: actors made by ActorManager on a 10x10 map,
// server messages pumped through CrossThreadQueue, frames run by EngineLoop with PlayerManager updates.
[Collection("engine")]
public class BattleTests
{
    const long Other = 9002;

    public BattleTests()
    {
        EngineLoop.Reset();
        ConfLoader.Singleton.init("123456");
        BeanFactory.loadAll();
        GameDataManager.Instance.t_globalContainer.loadDataFromBin();
        ConfLoader.Singleton.kill();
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

        receive(new ResStopMove { roleId = Other, curVec = new Vec3 { x = 3.5f, z = 1.5f } });
        Assert.Equal(ActorState.Idle, p.getCurState());
    }

    [Fact]
    public void SkillReplyPlaysTheSkillAndBuffEndsAfterItsTime()
    {
        NetPlayer p = makePlayer(Other, 2, 2);
        receive(new ResUseSkill { roleId = Other, skillId = 1001, dir = new Vec3 { x = 1 }, startPos = new Vec3 { x = 2.5f, z = 2.5f } });
        Assert.True(p.skillManager.IsUseSkill(1001));
        Assert.Equal(p.getActionId(ActorAction.Entry), p.HeroAnim.currentAnimId);
        run(() => !p.skillManager.IsUseSkill(1001), 5);
        Assert.False(p.skillManager.IsUseSkill(1001));

        // Buff 3 confuses the input for 2 s of game time.
        receive(new ResAddBuff { roleId = Other, buffId = 3 });
        Assert.True(p.buffManager.IsExist(3));
        Assert.True(p.isBeChaos);
        float start = Time.time;
        run(() => !p.buffManager.IsExist(3));
        Assert.False(p.isBeChaos);
        Assert.True(Time.time - start >= 2f);
    }

    [Fact]
    public void DeathHidesTheHeroAndReliveBringsItBack()
    {
        NetPlayer p = makePlayer(Other, 3, 3);
        receive(new ResBeAttact { roleId = Other, die = true, destroy = true });
        Assert.Equal(ActorState.Dead, p.getCurState());
        Assert.False(p.getShowObj.activeSelf);

        receive(new ResRelive { roleId = Other, maxHp = 100, curHp = 100, x = 5.5f, y = 5.5f });
        Assert.Equal(ActorState.Revive, p.getCurState());
        Assert.True(p.getShowObj.activeSelf);
        Assert.Equal(100, p.getProperty(ActorPropertyType.HP));
        run(() => p.getCurState() == ActorState.Idle);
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
    }
}
