/*
 * Exercises mail, tasks, head choice, friends, the mall, the exchange shop and runes without a
 * GameManager. The constructor loads the tables, builds a fresh scene, sets the player's info with
 * gold and diamonds, and opens a new peer. Each test initialises the services it needs, replies
 * their server data through the peer, and pumps until the service holds that data. Only then does
 * it open the window with openRoot or open, so the window is built from what has already been
 * received. Requests are read back with peer.expect in the order the game sends them, and Dispose
 * closes the peer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static TestSupport;

// Numbers that one side sets and the other reads, followed through
// mail, tasks, heads, friends, VIP cards, the mall and the rune bag.
[Collection("engine")]
public class SocialAndMallTests : IDisposable
{
    WindowManager wm;
    GamePeer peer;

    public SocialAndMallTests()
    {
        loadTables();
        wm = freshScene();
        PlayerInfo.Singleton.Init(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, gold = 10000, diamond = 1000 });
        peer = new GamePeer();
    }

    public void Dispose()
    {
        peer.Dispose();
    }

    Transform view(UILayer layer, string name)
    {
        return wm.getPanel(layer).Find(name);
    }

    [Fact]
    public void SystemMailIsListedAndTitledAsSystemMail()
    {
        // The service is initialised before the reply so that the mail list reply has a handler.
        MailService.Singleton.initService();
        ResMailInfoList res = new ResMailInfoList();
        // One system mail and one friend mail. The pump waits for mail 6, the second one, and the
        // system window then lists only "notice".
        res.mailList.Add(new MailInfo { mailId = 5, mailType = (int)MailTag.SYSTEM_MAIL, mailTitle = "notice" });
        res.mailList.Add(new MailInfo { mailId = 6, mailType = (int)MailTag.FRIEND_MAIL, mailTitle = "hi" });
        peer.reply(res);
        pumpUntil(() => MailService.Singleton.mailList.Any(m => m.mailId == 6));

        // The task jump to the mail inbox is what opens WindowMailSystem here.
        SingletonTemplate<TaskSystem>.Singleton.jumpScene((int)TaskJumpType.邮件收件箱);
        Transform v = view(UILayer.Popup, "WindowMailSystem");
        pumpUntil(() => shown(v, "txtTitle").Count > 0);
        Assert.Equal(new[] { "notice" }, shown(v, "txtTitle"));
        button(v, "btnCell").onClick.Invoke();
        Transform info = view(UILayer.Popup, "WindowSingleMailInfo");
        // A system mail's detail shows language entry 1132 in mTxtMailName, not its mailTitle.
        Assert.Equal(BeanFactory.getLanguageContent(1132), info.Find("mTxtMailName").GetComponent<Text>().text);
    }

    [Fact]
    public void ClaimedActivityChestShowsOpened()
    {
        TaskService.Singleton.initService();
        ResAllTaskInfo all = new ResAllTaskInfo();
        // Task 1 is at 0 of 5, while task 201 is complete at 20 of 20. The activity task's box
        // list holds one box, which the pump waits for.
        all.tasks.Add(new TaskInfo { taskId = 1, percent = 0, totalPercent = 5 });
        all.tasks.Add(new TaskInfo { taskId = 201, percent = 20, totalPercent = 20 });
        peer.reply(all);
        pumpUntil(() => SingletonTemplate<TaskSystem>.Singleton.GetTask<ActivityTask>(TaskType.Activity).GetTaskBox().Count == 1);

        wm.openRoot("WindowTaskSystem", null, UILayout.Center, UILayer.HUD);
        Transform v = view(UILayer.HUD, "WindowTaskSystem");
        // OnPointerClick(null) switches to the Activity tab without any real pointer event.
        v.Find("com_MainTag/Activity").GetComponent<UGUITab>().OnPointerClick(null);
        // Index 0 is the template's, 1 the chest of task 201.
        v.GetComponentsInChildren<Button>(true).Where(b => b.name == "btnBox").ElementAt(1).onClick.Invoke();
        // The chest's click sends ReqOpenAward for task 201, and the reply with rec = true marks
        // its reward as taken.
        Assert.Equal(201, peer.expect<ReqOpenAward>().taskId);
        peer.reply(new ResUpdateTaskInfo { taskId = 201, percent = 20, totalPercent = 20, rec = true });
        // The lookup runs again on each call and includes inactive objects. Index 1 matches the
        // btnBox above, because index 0 is the template's.
        Func<GameObject> opened = () => v.GetComponentsInChildren<Transform>(true).Where(t => t.name == "objOpened").ElementAt(1).gameObject;
        pumpUntil(() => opened().activeSelf);
        Assert.True(opened().activeSelf);
    }

    [Fact]
    public void PresetHeadsShowTheirPictures()
    {
        wm.open("WindowChangeHead", null);
        Transform v = view(UILayer.Popup, "WindowChangeHead");
        // A sprite that isn't set gives null, so a preset head without a picture shows up as null
        // in the list.
        List<string> pictures = v.GetComponentsInChildren<Button>().Where(b => b.name == "mBtnChoose")
            .Select(b => b.GetComponent<Image>().sprite == null ? null : b.GetComponent<Image>().sprite.name).ToList();
        Assert.Contains("head_1", pictures);
        Assert.Contains("head_2", pictures);
        // GetComponentsInChildren without true sees only active objects, so no selection mark may
        // be showing on any head.
        Assert.DoesNotContain(v.GetComponentsInChildren<Transform>(), t => t.name == "mImgChoose");
    }

    static PlayerForFriendInfo friend(long id, string name, int state, int level = 3)
    {
        return new PlayerForFriendInfo { roleId = id, name = name, level = level, state = state, headIcon = 1 };
    }

    [Fact]
    public void OnlineFriendsSortFirstAndMallGiftGoesToTheFriend()
    {
        FriendService.Singleton.initService();
        MallStoreService.Singleton.initService();
        ResFriendInfo res = new ResFriendInfo();
        // "off" is offline, while "on" and "top" are both in state 1, at levels 3 and 5.
        res.friends.Add(friend(21, "off", (int)PlayerState.Offline));
        res.friends.Add(friend(22, "on", 1));
        res.friends.Add(friend(23, "top", 1, 5));
        peer.reply(res);
        bool mall = false;
        // reqOpenMall sends ReqOpenMall, and the reply is built with the shopId that request
        // carried. The callback sets mall once the reply has been handled.
        MallStoreService.Singleton.reqOpenMall(0, () => mall = true);
        ResMallSoldItems items = new ResMallSoldItems();
        MallInfo info = new MallInfo { shopId = peer.expect<ReqOpenMall>().shopId };
        // surplus -1 is used for an item that isn't counted.
        info.itemInfo.Add(new MallItemInfo { itemId = 1, surplus = -1 });
        items.mallInfoList.Add(info);
        peer.reply(items);
        pumpUntil(() => mall && FriendService.Singleton.reqAddList != null);

        wm.openRoot("WindowFriendMain", null, UILayout.Center, UILayer.HUD);
        Transform v = view(UILayer.HUD, "WindowFriendMain");
        // Online first, the higher level first among them.
        Assert.Equal(new[] { "top", "on", "off" }, shown(v.Find("ContainerVertical"), "txtName"));
        // Index 1 in the sorted list is "on", role 22, the friend the gift must go to. The click
        // asks for the mall again.
        button(v, "btnGiveGift", 1).onClick.Invoke();
        peer.expect<ReqOpenMall>();

        // As the UI scene opens the mall in gift mode once the mall answers.
        wm.openRoot("WindowMallStore", MallCellIsBuyOrSend.Send, UILayout.Center, UILayer.HUD);
        button(view(UILayer.HUD, "WindowMallStore"), "btnBuy").onClick.Invoke();
        button(view(UILayer.Popup, "WindowBuyHeroOnMall"), "mBtnGoldBuy").onClick.Invoke();
        ReqSendGift gift = peer.expect<ReqSendGift>();
        Assert.Equal(22, gift.toRoleId);
        // The gift names friend 22 as its receiver and item 1 of the mall.
        Assert.Equal(1, gift.mallId);
    }

    [Fact]
    public void DiscountedUntitledItemShowsPricesAndCountedItemBuysByCount()
    {
        MallStoreService.Singleton.initService();
        bool opened = false;
        MallStoreService.Singleton.reqOpenMall(0, () => opened = true);
        ResMallSoldItems res = new ResMallSoldItems();
        MallInfo mall = new MallInfo { shopId = peer.expect<ReqOpenMall>().shopId };
        // Item 2 has a discount lasting 3600 and no count, while item 6 has 5 left.
        mall.itemInfo.Add(new MallItemInfo { itemId = 2, surplus = -1, discountTime = 3600 });
        mall.itemInfo.Add(new MallItemInfo { itemId = 6, surplus = 5 });
        res.mallInfoList.Add(mall);
        peer.reply(res);
        pumpUntil(() => opened);

        wm.openRoot("WindowMallStore", MallCellIsBuyOrSend.Buy, UILayout.Center, UILayer.HUD);
        // Both discounted prices are 80% of the full ones: 6000 × 0.8 = 4800 and 300 × 0.8 = 240.
        Transform v = view(UILayer.HUD, "WindowMallStore");
        // 冰霜骑士: 6000 gold at 4800 and 300 diamonds at 240, each beside its struck full price.
        Assert.Equal(new[] { "4800", "240", "6000", "300" }, shown(v.Find("ContainerGridVertical"), "txtPrice"));

        v.Find("com_tab/tab4").GetComponent<UGUITab>().OnPointerClick(null);
        // The frame lets the cells of tab4 be built before its btnBuy is looked up.
        EngineLoop.Frame();
        button(v, "btnBuy").onClick.Invoke();
        Transform buy = view(UILayer.Popup, "WindowBuyItemOnMall");
        // A single add gives a count of 2 in the request, so the buy window starts at 1.
        button(buy, "btnAdd").onClick.Invoke();
        button(buy, "btnBuy").onClick.Invoke();
        ReqBuyMallItem req = peer.expect<ReqBuyMallItem>();
        // Shop 0, item 6 and count 2 are sent together in the request.
        Assert.Equal(new[] { 0, 6, 2 }, new[] { req.shopId, req.itemId, req.count });
    }

    [Fact]
    public void ExchangeBuysFromTheExchangeShop()
    {
        MallStoreService.Singleton.initService();
        BagService.Singleton.initService();
        ResBagInfo bag = new ResBagInfo();
        // The bag holds 50 of item 2002 before the exchange shop opens, and the pump waits for
        // them.
        bag.grids.Add(new BagGrid { gridId = 1, item = new BagItem { modelId = 2002, count = 50 } });
        peer.reply(bag);
        bool opened = false;
        MallStoreService.Singleton.reqOpenMall(0, () => opened = true);
        peer.expect<ReqOpenMall>();
        ResMallSoldItems res = new ResMallSoldItems();
        // The exchange shop's id comes from ShopType.Exchange rather than from the requested
        // shopId, and the purchase is sent to that shop.
        MallInfo ex = new MallInfo { shopId = (int)ShopType.Exchange };
        ex.itemInfo.Add(new MallItemInfo { itemId = 1, surplus = -1 });
        res.mallInfoList.Add(ex);
        peer.reply(res);
        pumpUntil(() => opened && BagService.Singleton.getItemNum(2002) == 50);

        wm.openRoot("WindowExchangeStore", null, UILayout.Center, UILayer.HUD);
        button(view(UILayer.HUD, "WindowExchangeStore"), "mBtnBuy").onClick.Invoke();
        ReqBuyMallItem req = peer.expect<ReqBuyMallItem>();
        Assert.Equal((int)ShopType.Exchange, req.shopId);
        Assert.Equal(1, req.itemId);
    }

    [Fact]
    public void RuneBagListsRunesWhenItOpensAndBuysWithRuneMoney()
    {
        RuneService.Singleton.initService();
        MallStoreService.Singleton.initService();
        ResRuneBagInfo res = new ResRuneBagInfo();
        res.runes.Add(new Com.Proto.RuneInfo { runeId = 101, count = 2 });
        res.runes.Add(new Com.Proto.RuneInfo { runeId = 103, count = 1 });
        peer.reply(res);
        pumpUntil(() =>
        {
            // InitRuneBag is called again on every pump, because the rune bag only lists the runes
            // after the reply has been handled.
            RuneSystem.Singleton.InitRuneBag();
            return RuneSystem.Singleton.Bag.GetRuneItem(0, 0, false).Count == 2;
        });
        // The first three balances are set to zero and the fourth to 100 before the purchase,
        // which is made with rune money.
        PlayerInfo.Singleton.setPlayerGolds(0, 0, 0, 100);

        wm.openRoot("WindowRuneSys", null, UILayout.Center, UILayer.HUD);
        // Closed before its tabs report their selection on its first frame, then opened again.
        wm.openRoot("WindowRuneBag", null, UILayout.Center, UILayer.HUD);
        // A frame passes between closing and reopening the window, so the second window is built
        // after the first one is gone.
        wm.close("WindowRuneBag");
        EngineLoop.Frame();
        wm.openRoot("WindowRuneBag", null, UILayout.Center, UILayer.HUD);
        Transform v = view(UILayer.HUD, "WindowRuneBag");
        pumpUntil(() => shown(v, "txtName").Contains("攻击符文I"));
        Assert.Contains("攻击符文I", shown(v, "txtName"));
        Assert.Contains("暴击符文II", shown(v, "txtName"));

        button(v, "btn_click").onClick.Invoke();
        button(view(UILayer.Popup, "WindowRuneBuyAndSell"), "btn_buy").onClick.Invoke();
        // The purchase from the rune bag sends its price type as MoneyType.rune.
        Assert.Equal((int)MoneyType.rune, peer.expect<ReqBuyMallItem>().priceType);
        // The server's update of the bought rune's mall item (a type with no mall list) still refreshes the mall.
        bool refreshed = false;
        GED.Singleton.ED.addListener(ED.refreshMallWindow, e => refreshed = true);
        // Shop Mall with itemId 101 has no list in the mall service, and refreshMallWindow is
        // still expected to fire.
        peer.reply(new ResUpdateMallItem { shopId = (int)ShopType.Mall, itemId = 101, surplus = 4 });
        pumpUntil(() => refreshed);
        Assert.True(refreshed);
    }

    // A friend's photo, downloaded again after the friend changed it, and shown on the tag of the
    // private chat that the friend starts.
    [Fact]
    public void FriendsNewPhotoIsKeptAndShownOnTheTagOfItsPrivateChat()
    {
        using (StubServer.StubServers http = new StubServer.StubServers(StubServer.Script.Parse(
            @"{ ""httpPort"": 0, ""tcpPort"": 0, ""udpPort"": 0, ""http"": { ""/a.png"": ""a"", ""/b.png"": ""b"" } }")))
        {
            http.Start();
            TestProxy.Address = new Uri("http://127.0.0.1:" + http.HttpPort + "/");
            FriendService.Singleton.initService();
            ChatService.Singleton.initService();
            string urls = GameConfig.DataPath + "HeadImage/text/UrlText.json";
            // The same friend arrives twice with different userHead URLs. Each time the test pumps
            // until the URL has been written to UrlText.json under the data path, so the second
            // photo is downloaded and recorded as well.
            foreach (string url in new[] { "http://res.example/a.png", "http://res.example/b.png" })
            {
                ResFriendInfo res = new ResFriendInfo();
                res.friends.Add(new PlayerForFriendInfo { roleId = 30, name = "pal", state = 1, headIcon = 2, headType = 1, userHead = url });
                peer.reply(res);
                pumpUntil(() => System.IO.File.Exists(urls) && System.IO.File.ReadAllText(urls).Contains(url));
            }
            Assert.Contains("b.png", System.IO.File.ReadAllText(urls));

            ChatCellData chat = new ChatCellData { type = ChatCellType.WORD, word = new ChatWordCellData { content = "hi" } };
            chat.playerData = new ChatPlayerData { roldId = 30, name = "pal", headId = 2, headType = 1, headUrl = "http://res.example/b.png" };
            chat.toData = new ChatToPlayerData { toRoleId = 7, toName = "me", headId = 1 };
            // A private chat from role 30 to the player creates a chat tag for 30, which the pump
            // waits for before the chat window is opened.
            peer.reply(new ResChatInfoRes { type = ChatType.PRIVATE, data = chat });
            pumpUntil(() => ChatService.Singleton.getChatTagData(30) != null);
            wm.open("WindowMainChat", null, UILayout.Center, UILayer.Popup);
            // Single throws unless the tag container holds exactly one imgHead.
            Image head = view(UILayer.Popup, "WindowMainChat/ContainerTag").GetComponentsInChildren<Image>().Single(i => i.name == "imgHead");
            // The friend's photo (a 128 by 128 texture), not the portrait of head 2.
            Assert.Equal(128, head.sprite.texture.width);
        }
    }

    [Fact]
    public void RuneSaleBeforeAnyTickSendsAnEmptyList()
    {
        RuneService.Singleton.initService();
        // The window is opened and given one frame, with no rune chosen. btnRuneBuy then still
        // sends ReqSellSuneMore, with an empty runeIds.
        wm.open(WinNames.WindowSellRune, null, UILayout.Center, UILayer.Popup);
        Transform v = view(UILayer.Popup, "WindowSellRune");
        EngineLoop.Frame();
        button(v, "btnRuneBuy").onClick.Invoke();
        Assert.Empty(peer.expect<ReqSellSuneMore>().runeIds);
    }
}
