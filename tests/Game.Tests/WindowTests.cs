using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Message;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

// The windows of issue 7, each opened from its first-commit opener, filled from a server reply sent
// by a loopback peer, and clicked until the peer receives the request its service offers; and the
// services and managers of issue 8 started as GameManager starts them.
[Collection("engine")]
public class WindowTests : IDisposable
{
    TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    NetworkStream peer;
    BlockingCollection<KeyValuePair<int, byte[]>> received = new BlockingCollection<KeyValuePair<int, byte[]>>();
    WindowManager wm;

    public WindowTests()
    {
        EngineLoop.Reset();
        ConfLoader.Singleton.init("123456");
        BeanFactory.loadAll();
        GameDataManager.Instance.LanguageContainer.loadDataFromBin();
        GameDataManager.Instance.t_globalContainer.loadDataFromBin();
        ConfLoader.Singleton.kill();
        new GameObject("queue").AddComponent<CrossThreadQueue>();
        WaitData.Singleton.Init();
        WindowManager.Singleton.Destroy();
        wm = WindowManager.Singleton;
        wm.initAllWindows();
        PlayerInfo.Singleton.Init(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, gold = 10000 });
        listener.Start();
        Thread t = new Thread(() =>
        {
            TcpClient c = listener.AcceptTcpClient();
            peer = c.GetStream();
            try
            {
                while (true)
                {
                    int id;
                    byte[] body = NetworkManager.readFrame(peer, out id);
                    received.Add(new KeyValuePair<int, byte[]>(id, body));
                }
            }
            catch (Exception) { }
        });
        t.IsBackground = true;
        t.Start();
        NetworkManager.Singleton.connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
        pumpUntil(() => peer != null && NetworkManager.Singleton.isConnected());
    }

    public void Dispose()
    {
        NetworkManager.Singleton.close();
        listener.Stop();
    }

    static void pumpUntil(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < 5000)
        {
            EngineLoop.Frame();
            Thread.Sleep(5);
        }
    }

    void reply<M>(M msg)
    {
        MemoryStream body = new MemoryStream();
        ProtoBuf.Serializer.Serialize(body, msg);
        byte[] frame = NetworkManager.pack(BaseService<MailService>.getMsgId<M>(), body.ToArray());
        peer.Write(frame, 0, frame.Length);
    }

    // Pumps frames until the peer has received a request of type M (others are skipped).
    M expect<M>()
    {
        int id = BaseService<MailService>.getMsgId<M>();
        Stopwatch sw = Stopwatch.StartNew();
        while (sw.ElapsedMilliseconds < 5000)
        {
            EngineLoop.Frame();
            KeyValuePair<int, byte[]> got;
            while (received.TryTake(out got, 5))
                if (got.Key == id)
                    return ProtoBuf.Serializer.Deserialize<M>(new MemoryStream(got.Value));
        }
        throw new Exception("no " + typeof(M).Name + " received");
    }

    // As GameUISceneState opens the full-scene window that the main screen and task jumps name.
    void openScene(string ui, object param)
    {
        wm.openRoot(ui, param, UILayout.Center, UILayer.HUD);
    }

    Transform view(UILayer layer, string name)
    {
        return wm.getPanel(layer).Find(name);
    }

    // The texts shown (active) under the objects named `name` in a view.
    static List<string> shown(Transform root, string name)
    {
        List<string> list = new List<string>();
        foreach (Text t in root.GetComponentsInChildren<Text>())
            if (t.name == name) list.Add(t.text);
        return list;
    }

    static Button button(Transform root, string name, int index = 0)
    {
        List<Button> list = new List<Button>();
        foreach (Button b in root.GetComponentsInChildren<Button>())
            if (b.name == name) list.Add(b);
        return list[index];
    }

    static MailInfo mail(long id, string title, bool attach)
    {
        MailInfo m = new MailInfo { mailId = id, mailType = (int)MailTag.SYSTEM_MAIL, mailTitle = title, hasAttachment = attach };
        if (attach) m.itemList.Add(new MailItem { itemId = 2001, count = 1 });
        return m;
    }

    [Fact]
    public void MailListOpensSingleMailAndClaimsAttachments()
    {
        MailService.Singleton.initService();
        ResMailInfoList res = new ResMailInfoList();
        res.mailList.Add(mail(11, "first", true));
        res.mailList.Add(mail(12, "second", false));
        reply(res);
        pumpUntil(() => MailService.Singleton.mailList.Count == 2);

        SingletonTemplate<TaskSystem>.Singleton.jumpScene((int)TaskJumpType.邮件收件箱);
        Transform v = view(UILayer.Popup, "WindowMailSystem");
        Assert.Equal(new[] { "first", "second" }, shown(v, "txtTitle"));

        button(v, "btnReceiveAll").onClick.Invoke();
        Assert.Equal(new List<long> { 11 }, expect<ReqOneClickReceiveMailAttach>().mailIdList);

        button(v, "btnCell", 1).onClick.Invoke();
        Assert.True(wm.isWindowOpen("WindowSingleMailInfo"));
        Assert.Equal(12, expect<ReqReadMail>().mailId);
    }

    [Fact]
    public void BackpackItemExplainSellsThroughBagService()
    {
        BagService.Singleton.initService();
        ResBagInfo res = new ResBagInfo();
        res.grids.Add(new BagGrid { gridId = 5, item = new BagItem { modelId = 2001, count = 3 } });
        res.grids.Add(new BagGrid { gridId = 6, item = new BagItem { modelId = 3001, count = 1 } });
        reply(res);
        pumpUntil(() => BagService.Singleton.getItemNum(2001) == 3);

        openScene("WindowBackpack", null);
        Transform v = view(UILayer.HUD, "WindowBackpack");
        Assert.Equal(new[] { "3", "1" }, shown(v, "txtNum"));

        button(v, "btnCell").onClick.Invoke();
        Assert.True(wm.isWindowOpen("WindowChildItemExplain"));
        button(v.root, "btnSell").onClick.Invoke();
        Assert.True(wm.isWindowOpen("WindowItemSell"));
        button(view(UILayer.Popup, "WindowItemSell"), "mBtnEnsure").onClick.Invoke();
        ReqSellItem sell = expect<ReqSellItem>();
        Assert.Equal(5, sell.gridId);
        Assert.True(sell.count >= 1);
    }

    static PlayerForFriendInfo player(long id, string name)
    {
        return new PlayerForFriendInfo { roleId = id, name = name, level = 3, state = 1, headIcon = 1 };
    }

    [Fact]
    public void FriendListsShownAndRequestsSent()
    {
        FriendService.Singleton.initService();
        ResFriendInfo res = new ResFriendInfo();
        res.friends.Add(player(21, "ann"));
        res.friends.Add(player(22, "bob"));
        res.reqAdds.Add(player(31, "cid"));
        res.reqAdds.Add(player(32, "dan"));
        reply(res);
        pumpUntil(() => FriendService.Singleton.reqAddList != null && FriendService.Singleton.reqAddList.Count == 2);

        openScene("WindowFriendMain", null);
        Transform v = view(UILayer.HUD, "WindowFriendMain");
        List<string> names = shown(v, "txtName");
        Assert.Contains("ann", names);
        Assert.Contains("bob", names);

        button(v, "btnGiveGold", 1).onClick.Invoke();
        Assert.True(expect<ReqSendGift>().sendType == 1);

        button(v, "btnReqList").onClick.Invoke();
        Transform reqs = view(UILayer.Popup, "WindowFriendReqAddList");
        Assert.Contains("dan", shown(reqs, "txtName"));
        button(reqs, "btnYes").onClick.Invoke();
        ReqAcceptFriendOneKey accept = expect<ReqAcceptFriendOneKey>();
        Assert.True(accept.isAccept);
    }

    static ResChatInfoRes chat(long roleId, string name, string content)
    {
        ChatCellData data = new ChatCellData { type = ChatCellType.WORD };
        data.playerData = new ChatPlayerData { roldId = roleId, name = name, headId = 1 };
        data.word = new ChatWordCellData { content = content };
        return new ResChatInfoRes { type = ChatType.WORLD, data = data };
    }

    [Fact]
    public void ChatShowsWorldChannelAndSendsChat()
    {
        ChatService.Singleton.initService();
        FriendService.Singleton.initService();
        ResFriendInfo friends = new ResFriendInfo();
        friends.blackPeoples.Add(player(43, "gus"));
        reply(friends);
        reply(chat(41, "eve", "hello"));
        reply(chat(43, "gus", "spam"));
        reply(chat(42, "fay", "hi"));
        pumpUntil(() => ChatService.Singleton.getChatListByOnlyId(10000).Count >= 2);

        wm.open("WindowMainChat", null, UILayout.Center, UILayer.Popup);
        expect<ReqChatRead>();
        Transform v = view(UILayer.Popup, "WindowMainChat");
        List<string> names = shown(v, "txtName");
        Assert.Contains("eve", names);
        Assert.Contains("fay", names);
        Assert.DoesNotContain("gus", names);

        button(v, "btnInput").onClick.Invoke();
        Transform input = view(UILayer.Popup, "WindowChatMessageNew");
        input.Find("inputContent").GetComponent<InputField>().text = "yo";
        button(input, "btnSend").onClick.Invoke();
        ReqSendChatInfo sent = expect<ReqSendChatInfo>();
        Assert.Equal(ChatType.WORLD, sent.type);
        Assert.Equal("yo", sent.data.word.content);
        Assert.False(wm.isWindowOpen("WindowChatMessageNew"));
    }

    [Fact]
    public void MallOpensAfterReplyAndBuysItem()
    {
        MallStoreService.Singleton.initService();
        bool opened = false;
        MallStoreService.Singleton.reqOpenMall(0, () => opened = true);
        Assert.Equal(0, expect<ReqOpenMall>().shopId);
        ResMallSoldItems res = new ResMallSoldItems();
        MallInfo mall = new MallInfo { shopId = (int)ShopType.Mall };
        mall.itemInfo.Add(new MallItemInfo { itemId = 1, surplus = -1 });
        mall.itemInfo.Add(new MallItemInfo { itemId = 2, surplus = -1 });
        res.mallInfoList.Add(mall);
        reply(res);
        pumpUntil(() => opened);
        Assert.True(opened);

        openScene("WindowMallStore", MallCellIsBuyOrSend.Buy);
        Transform v = view(UILayer.HUD, "WindowMallStore");
        List<string> names = shown(v, "txtName");
        Assert.Contains("火焰少女", names);
        Assert.Contains("冰霜骑士", names);

        button(v, "btnBuy", 1).onClick.Invoke();
        Transform buy = view(UILayer.Popup, "WindowBuyHeroOnMall");
        Assert.NotNull(buy);
        button(buy, "mBtnGoldBuy").onClick.Invoke();
        ReqBuyMallItem req = expect<ReqBuyMallItem>();
        Assert.Equal(2, req.itemId);
        Assert.Equal((int)MoneyType.gold, req.priceType);
    }

    [Fact]
    public void DailyTasksListedAndAwardClaimed()
    {
        TaskService.Singleton.initService();
        ResAllTaskInfo res = new ResAllTaskInfo();
        res.tasks.Add(new TaskInfo { taskId = 1, percent = 0, totalPercent = 5 });
        res.tasks.Add(new TaskInfo { taskId = 101, percent = 1, totalPercent = 1 });
        res.tasks.Add(new TaskInfo { taskId = 102, percent = 0, totalPercent = 3 });
        reply(res);
        pumpUntil(() => SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily).GetTasksList().Count == 2);

        openScene("WindowTaskSystem", null);
        Transform v = view(UILayer.HUD, "WindowTaskSystem");
        v.Find("com_MainTag/Daily").GetComponent<UGUITab>().OnPointerClick(null);
        v = v.Find("WindowDailyTask");
        // The task waiting to be claimed is listed first.
        Assert.Equal(new[] { "完成3场对战", "赢得1场对战" }, shown(v, "txtTaskExplain"));
        Assert.Equal(new[] { "1/1", "0/3" }, shown(v, "txtProgress"));
        button(v, "btnGet", 0).onClick.Invoke();
        Assert.Equal(101, expect<ReqOpenAward>().taskId);
    }

    [Fact]
    public void InputWindowHandsTypedTextToCaller()
    {
        string got = null;
        PublicWindowManager.Singleton.openInputWindow((InputWindowType)0, s => got = s, null, "no", "ok");
        Transform v = view(UILayer.Popup, "WindowInputAction");
        Assert.Equal("ok", v.Find("btnRight/text").GetComponent<Text>().text);
        v.Find("inputText").GetComponent<InputField>().text = "name1";
        button(v, "btnRight").onClick.Invoke();
        Assert.Equal("name1", got);
        Assert.False(wm.isWindowOpen("WindowInputAction"));
    }
}

[Collection("engine")]
public class ServiceStartTests
{
    [Fact]
    public void GameManagerStartsManagersAndEveryServiceRegistersItsHandlers()
    {
        EngineLoop.Reset();
        WindowManager.Singleton.Destroy();
        GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(CrossThreadQueue)));
        Assert.NotNull(gm.GetComponent<AudioManager>());
        Assert.NotNull(gm.GetComponent<Core.Utils.EventHandle>());
        Assert.NotNull(UnityEngine.Object.FindObjectOfType(typeof(QuickManager)));

        gm.initServices();
        // The handlers the services registered; ChallengeService, BombService and BoxService have no reply
        // of their own (MapService, FightService and the bag's item show take them), by the service they belong to.
        IDictionary map = (IDictionary)typeof(CrossThreadQueue).GetField("mHandlers", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(CrossThreadQueue.Singleton);
        HashSet<object> owners = new HashSet<object>();
        foreach (IList list in map.Values)
            foreach (Delegate d in list) owners.Add(d.Target);
        object[] services = { LoginService.Singleton, MapService.Singleton, FightService.Singleton, ChatService.Singleton,
            BagService.Singleton, MallStoreService.Singleton, FriendService.Singleton, TeamService.Singleton, TaskService.Singleton,
            RuneService.Singleton, MailService.Singleton, SignInService.Singleton, CardService.Singleton,
            PlayerService.Singleton, RechargeService.Singleton, FunctionService.Singleton,
            RankService.Singleton };
        List<string> missing = new List<string>();
        foreach (object s in services)
            if (!owners.Contains(s)) missing.Add(s.GetType().Name);
        Assert.Empty(missing);

        // A reply delivered as the network thread delivers it reaches a started service.
        ResBagInfo bag = new ResBagInfo();
        bag.grids.Add(new BagGrid { gridId = 1, item = new BagItem { modelId = 2001, count = 2 } });
        bag.grids.Add(new BagGrid { gridId = 2, item = new BagItem { modelId = 3001, count = 1 } });
        MemoryStream body = new MemoryStream();
        ProtoBuf.Serializer.Serialize(body, bag);
        CrossThreadQueue.Singleton.sendMsg((int)ResBagInfo.MsgID.eMsgID, body.ToArray());
        EngineLoop.Frame();
        Assert.Equal(2, BagService.Singleton.getItemNum(2001));
        EngineLoop.Reset();
    }
}
