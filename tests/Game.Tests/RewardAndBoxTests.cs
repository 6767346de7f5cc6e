/*
 * Sends reward, bag, skin, match, popo-level, time-box and challenge messages through the loopback
 * peer and checks the windows and requests that follow. The constructor gives every test the
 * GameManager from mainState, the player's info with the guide marked over, and a new peer, which
 * is disposed after each test. The UIScene isn't loaded in the constructor, so the tests that need
 * the main screen first reply the friend info, wait for it, and load the scene themselves. The
 * open helper pumps until a window is both registered as open and present under its layer, and
 * then returns it.
 */
using System;
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestSupport;

// What the player gains, the bag after a sale, owned skins, popo levels, the time box and
// the PVE challenges, each from a server message through the services and windows as GameManager
// starts them (its inspector state: the main screen).
[Collection("engine")]
public class RewardAndBoxTests : IDisposable
{
    GameManager gm;
    WindowManager wm;
    GamePeer peer;

    public RewardAndBoxTests()
    {
        gm = mainState();
        wm = WindowManager.Singleton;
        PlayerInfo.Singleton.Init(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, gold = 100 });
        // guideOver is set after Init because the ResPlayerInfo given here leaves it unset.
        PlayerInfo.Singleton.guideOver = true;
        peer = new GamePeer();
    }

    public void Dispose()
    {
        peer.Dispose();
    }

    Transform open(UILayer layer, string name)
    {
        pumpUntil(() => wm.isWindowOpen(name) && wm.getPanel(layer).Find(name) != null);
        return wm.getPanel(layer).Find(name);
    }

    static ResBagAddItemShow.ShowItem item(int type, int modelId, int count)
    {
        return new ResBagAddItemShow.ShowItem { type = type, modelId = modelId, count = count };
    }

    [Fact]
    public void GainedItemsShowInTheListAndAHeroInItsOwnWindow()
    {
        ResBagAddItemShow res = new ResBagAddItemShow();
        // Two of item 2001, 100 gold and hero 101. Only the first two appear in the list, with
        // counts 2 and 100, while the hero gets its own WindowGetHeroSkinShow.
        res.items.Add(item(0, 2001, 2));
        res.items.Add(item(2, (int)MoneyType.gold, 100));
        res.items.Add(item(3, 101, 1));
        peer.reply(res);

        Transform list = open(UILayer.Popup, "WindowGetItemListShow");
        Assert.Equal(new[] { "2", "100" }, shown(list, "txtNum"));
        Assert.Equal("改名卡", shown(list, "txtName")[0]);
        Assert.Equal(new[] { "泡泡小子" }, shown(open(UILayer.Popup, "WindowGetHeroSkinShow"), "txtName"));
    }

    // Two grids of the same item: the sale's amount stops at the chosen grid's count, and the cell
    // shows the count of the sale's reply.
    [Fact]
    public void BagCellSellsUpToItsGridsCountAndShowsTheCountOfTheSaleReply()
    {
        ResBagInfo bag = new ResBagInfo();
        // Two grids of model 2001 holding 3 and 1, a total of 4, which the pump checks through
        // getItemNum.
        bag.grids.Add(new BagGrid { gridId = 5, item = new BagItem { modelId = 2001, count = 3 } });
        bag.grids.Add(new BagGrid { gridId = 6, item = new BagItem { modelId = 2001, count = 1 } });
        peer.reply(bag);
        peer.reply(new ResFriendInfo());
        pumpUntil(() => BagService.Singleton.getItemNum(2001) == 4 && FriendService.Singleton.reqAddList != null);
        gm.loadScene("UIScene", GameManager.GameState.Main);
        button(open(UILayer.HUD, WinNames.WindowMainScrene), "btn_bag").onClick.Invoke();
        Transform v = open(UILayer.HUD, "WindowBackpack");

        // The first btnCell is grid 5 with count 3, as the request's gridId confirms.
        button(v, "btnCell").onClick.Invoke();
        button(v.root, "btnSell").onClick.Invoke();
        Transform sell = open(UILayer.Popup, "WindowItemSell");
        // Four adds stop at 3, the chosen grid's count, not at the item's total of 4. The two
        // minus clicks then leave 1 to sell.
        for (int i = 0; i < 4; i++)
            button(sell, "mBtnAdd").onClick.Invoke();
        Assert.Equal(new[] { "3" }, shown(sell, "mTxtSellNum"));
        for (int i = 0; i < 2; i++)
            button(sell, "mBtnMinus").onClick.Invoke();
        button(sell, "mBtnEnsure").onClick.Invoke();
        ReqSellItem req = peer.expect<ReqSellItem>();
        Assert.Equal(5, req.gridId);
        Assert.Equal(1, req.count);
        // The reply sets grid 5 to 2, so the cells then show 2 and 1 while grid 6 keeps its 1.
        peer.reply(new ResUpdateBagGrid { grid = new BagGrid { gridId = 5, item = new BagItem { modelId = 2001, count = 2 } } });
        pumpUntil(() => shown(v, "txtNum")[0] == "2");
        Assert.Equal(new[] { "2", "1" }, shown(v, "txtNum"));
    }

    [Fact]
    public void SkinTheServerSaysIsOwnedIsChosenOnTheReadyScreen()
    {
        // Hero 101's level and owned skin 1012 arrive before the match, so the ready screen's
        // second skin button can pick 1012 even though the role wears 1011.
        peer.reply(new ResUpdateHeroLevelInfo { heroId = 101, level = 1 });
        ResHeroSkinInfo skins = new ResHeroSkinInfo();
        skins.skinIds.Add(1012);
        peer.reply(skins);
        ResMatchRoles match = new ResMatchRoles { type = 1, mapId = 1, remainTime = 30 };
        match.roles.Add(new MatchRole { roleId = 7, name = "me", level = 1, heroId = 101, skinId = 1011, bombId = 1, headId = 1 });
        peer.reply(match);

        Transform ready = open(UILayer.HUD, "WindowReadyScreen");
        button(ready, "btn_skin", 1).onClick.Invoke();
        ReqSelectHero select = peer.expect<ReqSelectHero>();
        Assert.Equal(101, select.heroId);
        Assert.Equal(1012, select.skinId);
    }

    [Fact]
    public void ReadySlotLeftAndTakenWithTheSameSkinShowsTheModelAgain()
    {
        ResMatchRoles match = new ResMatchRoles { type = 1, mapId = 1, remainTime = 30 };
        match.roles.Add(new MatchRole { roleId = 7, name = "me", level = 1, heroId = 101, skinId = 1011, bombId = 1, headId = 1 });
        match.roles.Add(new MatchRole { roleId = 8, name = "Ann", level = 1, heroId = 101, skinId = 1011, bombId = 1, headId = 1 });
        peer.reply(match);
        // ins_ModelPreview1 is the slot that holds Ann's hero, as the pump below confirms.
        Transform slot = open(UILayer.HUD, "WindowReadyScreen").Find("ins_ModelPreview1");
        pumpUntil(() => shown(slot, "txt_heroName").Contains("Ann"));

        // Removing the role hides obj_show. A newcomer with the same hero and skin as Ann's must
        // turn it back on.
        peer.reply(new ResRemoveMatchRole { roleId = 8 });
        pumpUntil(() => !slot.Find("obj_show").gameObject.activeSelf);
        peer.reply(new ResAddMatchRole { role = new MatchRole { roleId = 9, name = "Bob", level = 1, heroId = 101, skinId = 1011, bombId = 1, headId = 1 } });
        pumpUntil(() => shown(slot, "txt_heroName").Contains("Bob"));
        Assert.True(slot.Find("obj_show").gameObject.activeSelf);
    }

    [Fact]
    public void PopoLevelsComeFromTheServerAndALevelUpOpensItsWindow()
    {
        ResPopoLevelInfo info = new ResPopoLevelInfo();
        info.levels.Add(new PopoLevel { bombId = 1, level = 2 });
        peer.reply(info);
        pumpUntil(() => PlayerInfo.Singleton.playerHero.GetPopoLevel(1) == 2);
        Assert.Equal(2, PlayerInfo.Singleton.playerHero.GetPopoLevel(1));

        peer.reply(new ResPopoLevelUp { popo = new PopoLevel { bombId = 1, level = 3 } });
        Transform v = open(UILayer.HUD, "WindowPopoLevelup");
        // After the push to level 3, the window's two level texts read Lv.3 and then Lv.1.
        Assert.Equal(new[] { "Lv.3", "Lv.1" }, shown(v, "txtLevel"));
        Assert.Equal(1, PopoLevelupData.Singleton.bombId);
        List<string> marked = new List<string>();
        // Each imgUp's sibling txtName is collected, and exactly one marked name is expected.
        foreach (Image img in v.GetComponentsInChildren<Image>())
            if (img.name == "imgUp") marked.Add(img.transform.parent.Find("txtName").GetComponent<Text>().text);
        Assert.Equal(new[] { "普通泡泡" }, marked);
    }

    [Fact]
    public void BoxDotLightsOnTheServersWordAndAClaimShowsItsReward()
    {
        peer.reply(new ResFriendInfo());
        pumpUntil(() => FriendService.Singleton.reqAddList != null);
        gm.loadScene("UIScene", GameManager.GameState.Main);
        Transform main = open(UILayer.HUD, WinNames.WindowMainScrene);
        GameObject dot = main.Find("btn_box/imegBoxTip").gameObject;
        Assert.False(dot.activeSelf);
        ResTimeBoxInfo boxes = new ResTimeBoxInfo();
        // Box 1 has no time left and isn't opened, box 2 has 300 left, and box 3 is opened.
        // Together they light the dot, and only box 2 shows a time.
        boxes.boxes.Add(new TimeBox { boxId = 1 });
        boxes.boxes.Add(new TimeBox { boxId = 2, leftTime = 300 });
        boxes.boxes.Add(new TimeBox { boxId = 3, opened = true });
        peer.reply(boxes);
        pumpUntil(() => dot.activeSelf);
        Assert.True(dot.activeSelf);

        button(main, "btn_box").onClick.Invoke();
        Transform box = open(UILayer.HUD, WinNames.WindowTimeBox);
        Assert.Equal(new[] { "铜宝箱", "银宝箱", "金宝箱" }, shown(box, "txtName"));
        Assert.Equal(new[] { "300" }, shown(box, "txtTime"));
        // The first btnOpen belongs to box 1, the one with no time left.
        button(box, "btnOpen").onClick.Invoke();
        Assert.Equal(1, peer.expect<ReqOpenTimeBox>().boxId);
        ResOpenTimeBox reward = new ResOpenTimeBox { boxId = 1 };
        reward.items.Add(item(0, 2001, 2));
        peer.reply(reward);
        Transform shownReward = open(UILayer.Popup, "WindowBoxReward");
        Assert.Equal(new[] { "改名卡" }, shown(shownReward, "txt_name"));
        Assert.Equal(new[] { "2" }, shown(shownReward, "txt_count"));
    }

    [Fact]
    public void ChallengeListStartsTheChosenChallenge()
    {
        // The PVE screen is opened directly with openFullScene, without loading the main screen.
        wm.openFullScene(WinNames.WindowPVE);
        button(open(UILayer.HUD, WinNames.WindowPVE), "btnChallenge").onClick.Invoke();
        Transform v = open(UILayer.Popup, WinNames.WindowPVEChallenge);
        Assert.Equal(new[] { "1", "2", "3" }, shown(v, "txtIndex"));
        // Index 1 is the second challenge, so challengeId 2 is sent.
        button(v, "btnStart", 1).onClick.Invoke();
        Assert.Equal(2, peer.expect<ReqStartChallenge>().challengeId);
    }
}
