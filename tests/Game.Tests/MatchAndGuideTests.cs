using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Com.Proto;
using Data.Beans;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Rows cloned beside their template, the day-7 sign-in preview, a match row for every fight type,
// the new player's guide, and the prefab defaults they show.
[Collection("engine")]
public class MatchAndGuideTests : IDisposable
{
    WindowManager wm;
    GamePeer peer;

    public MatchAndGuideTests()
    {
        TestSupport.loadTables();
        wm = TestSupport.freshScene();
        PlayerInfo.Singleton.Init(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, guideOver = true });
        peer = new GamePeer();
    }

    public void Dispose()
    {
        peer.Dispose();
    }

    static int count(Transform t)
    {
        int n = 1;
        for (int i = 0; i < t.childCount; i++)
            n += count(t.GetChild(i));
        return n;
    }

    [Fact]
    public void SettlementShowsEachRewardBesideTheTemplateAndEmptySlotsLockedOnly()
    {
        ResMapBattleInfo end = new ResMapBattleInfo { type = (int)ReqFightType.Solo, isWin = true, selfCamp = new BattleCampInfo { camp = 1, score = 3 } };
        BattleRoleInfo me = new BattleRoleInfo { roleId = 7, name = "me", heroId = 101, skinId = 1011, headId = 1 };
        me.reward.Add(new BattleRoleInfo.BattleItemInfo { itemId = 2001, count = 2 });
        me.reward.Add(new BattleRoleInfo.BattleItemInfo { itemId = 2002, count = 1 });
        end.selfCamp.members.Add(me);
        // As GameBattleJiesuanState opens the window WindowPlayEnd names.
        wm.open("WindowJiesuan", end, UILayout.Center, UILayer.HUD);
        Transform v = wm.getPanel(UILayer.HUD).Find("WindowJiesuan");

        Assert.Equal(new[] { "改名卡", "兑换券" }, TestSupport.shown(v, "txt_name"));
        Transform template = v.Find("obj_reward/ins_item");
        // The template and its two clones side by side; nothing nested under the template.
        Assert.Equal(3, template.parent.childCount);
        Assert.Equal(3, template.childCount);

        // The empty outline slots show their lock, not the MVP mark.
        Transform outline = v.GetComponentsInChildren<Transform>().First(t => t.name == "WindowJiesuanOutline");
        Assert.True(outline.Find("ins_Item1/obj_lock").gameObject.activeSelf);
        Assert.False(outline.Find("ins_Item1/obj_optimum").gameObject.activeSelf);
        Assert.False(outline.Find("ins_Item2/obj_lock").gameObject.activeSelf);

        wm.close("WindowJiesuan");
        Assert.False(wm.isWindowOpen("WindowJiesuan"));
    }

    [Fact]
    public void HeroAttributesListOneRowEachBesideTheTemplate()
    {
        // As GameUISceneState opens the window that the main screen's hero button names.
        wm.openRoot("WindowHeroAttribute", null, UILayout.Center, UILayer.HUD);
        Transform v = wm.getPanel(UILayer.HUD).Find("WindowHeroAttribute");
        List<string> names = TestSupport.shown(v, "txt_name");
        Assert.Contains("生命值", names);
        Assert.True(count(v) < 400);
        wm.close("WindowHeroAttribute");
        Assert.False(wm.isWindowOpen("WindowHeroAttribute"));
    }

    [Fact]
    public void NewUserSigninPreviewsTheDaySevenSkin()
    {
        SigninSystem.Singleton.newuserSignList = Enumerable.Range(1, 7).Select(i => new NewPlayerSignInfo { id = i }).ToList();
        // As TodayPopWindowManager opens the queued pop-up.
        wm.open("WindowNewUserSignin", null, UILayout.Center, UILayer.Popup);
        Transform v = wm.getPanel(UILayer.Popup).Find("WindowNewUserSignin");
        Assert.Equal(new[] { "泡泡小子" }, TestSupport.shown(v.Find("ins"), "txt_heroName"));
        Assert.True(v.Find("ins/raw_hero").gameObject.activeSelf);
    }

    [Fact]
    public void EveryFightTypeHasItsMatchRowForTheLoadingAndBattleWindows()
    {
        foreach (ReqFightType type in Enum.GetValues(typeof(ReqFightType)))
        {
            BattingData.Clear();
            // As GlobalServerMessageListener.resMapAllInfo keeps the map's type.
            BattingData.matchId = (int)type;
            Assert.NotNull(BattingData.MacthBean);
            Assert.False(string.IsNullOrEmpty(BattingData.MacthBean.name));
        }
        BattingData.Clear();
    }

    [Fact]
    public void NewPlayerFollowsTheGuideToTheGuideBattle()
    {
        PlayerInfo.Singleton.guideOver = false;
        MapService.Singleton.initService();
        FriendService.Singleton.initService();
        peer.reply(new ResFriendInfo());
        TestSupport.pumpUntil(() => FriendService.Singleton.reqAddList != null);
        wm.openRoot(WinNames.WindowMainScrene, null, UILayout.Center, UILayer.HUD);
        Transform guide = wm.getPanel(UILayer.Guide);
        TestSupport.button(guide, "btn_yes").onClick.Invoke();
        Assert.Equal(new[] { "欢迎来到泡泡大作战！跟着指引熟悉一下吧。" }, TestSupport.shown(guide, "txt_content"));

        // The welcome times out; the next step lifts the start button into the guide with its arrow.
        TestSupport.pumpUntil(() => guide.Find("WindowGuide/obj_uiLayer/btn_startGame") != null);
        Transform start = guide.Find("WindowGuide/obj_uiLayer/btn_startGame");
        Assert.NotNull(start);
        Assert.True(start.Find("obj_arrow").gameObject.activeSelf);
        start.GetComponent<Button>().onClick.Invoke();
        Assert.Equal((int)ReqFightType.GuideMap, peer.expect<ReqMatch>().type);

        // The battle's first step puts the start button back; the main screen closing later leaves
        // the guide shown and its step's timer running.
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(80001, null);
        wm.close(WinNames.WindowMainScrene);
        TestSupport.pumpUntil(() => TestSupport.shown(guide, "txt_content").Contains("点击炸弹按钮，放下一个泡泡炸弹。"));
        Assert.True(guide.Find("WindowGuide").gameObject.activeSelf);
        Assert.Equal(new[] { "点击炸弹按钮，放下一个泡泡炸弹。" }, TestSupport.shown(guide, "txt_content"));
        PlayerInfo.Singleton.guideOver = true;
    }

    [Fact]
    public void OwnSpaceHidesAddFriendAndFollow()
    {
        wm.open("WindowPlayerSpace", 7L, UILayout.Center, UILayer.Popup);
        Transform v = wm.getPanel(UILayer.Popup).Find("WindowPlayerSpace");
        Assert.DoesNotContain(v.GetComponentsInChildren<Button>(), b => b.name == "btnAddFriends" || b.name == "btnFollow");
        Assert.True(v.Find("btnEditorMood").gameObject.activeSelf);
    }
}
