/*
 * Each test starts from a main screen connected to a loopback GamePeer and sends a server reply
 * through the peer. It waits with pumpUntil until the owning service has stored the reply, then
 * opens the window and finds texts and buttons by object name. Clicks are checked on the peer's
 * side: expect pumps frames and decodes the first request of the asked type, skipping any others
 * sent meanwhile. xUnit builds a new instance for each test, so the constructor and Dispose give
 * every test its own connection.
 */
using System.Collections.Generic;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Windows of the main screen's systems (mail, friends, chat, mall, tasks), each opened as the player
// opens it (a main-screen button, a task jump), filled from a server reply sent by a loopback peer, and
// clicked until the peer receives the request its service offers.
[Collection("engine")]
public class WindowTests : System.IDisposable
{
    GamePeer peer;
    WindowManager wm;

    public WindowTests()
    {
        // guideOver is true, so the main screen opens without the guide.
        peer = TestSupport.mainScreen(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, gold = 10000, guideOver = true });
        wm = WindowManager.Singleton;
    }

    public void Dispose()
    {
        // Closes the game's connection and stops the peer's listener so the next test's peer can
        // connect.
        peer.Dispose();
    }

    // A main-screen button that loads the lobby scene with a full-scene window.
    void openScene(string button, string ui)
    {
        // The button's path is under the main screen's view on the HUD layer.
        TestSupport.click(UILayer.HUD, "WindowMainScrene/" + button);
        TestSupport.pumpUntil(() => wm.isWindowOpen(ui));
    }

    Transform view(UILayer layer, string name)
    {
        // Transform.Find gives null when nothing has that name, so a window that never opened
        // shows up as a failed assertion or a null access.
        return wm.getPanel(layer).Find(name);
    }

    static MailInfo mail(long id, string title, bool attach)
    {
        MailInfo m = new MailInfo { mailId = id, mailType = (int)MailTag.SYSTEM_MAIL, mailTitle = title, hasAttachment = attach };
        // Only mails with an attachment carry an item: one of item 2001.
        if (attach) m.itemList.Add(new MailItem { itemId = 2001, count = 1 });
        return m;
    }

    [Fact]
    public void MailListOpensSingleMailAndClaimsAttachments()
    {
                // Mail 11 has an attachment and mail 12 has none.
                ResMailInfoList res = new ResMailInfoList();
        res.mailList.Add(mail(11, "first", true));
        res.mailList.Add(mail(12, "second", false));
        peer.reply(res);
        TestSupport.pumpUntil(() => MailService.Singleton.mailList.Count == 2);

        // Opens the mail window through a task jump, the way a task's go button does.
        SingletonTemplate<TaskSystem>.Singleton.jumpScene((int)TaskJumpType.邮件收件箱);
        Transform v = view(UILayer.Popup, "WindowMailSystem");
        Assert.Equal(new[] { "first", "second" }, TestSupport.shown(v, "txtTitle"));

        TestSupport.button(v, "btnReceiveAll").onClick.Invoke();
        // Only mail 11 has an attachment, so the one-click claim asks for that id alone.
        Assert.Equal(new List<long> { 11 }, peer.expect<ReqOneClickReceiveMailAttach>().mailIdList);

        // The second cell is mail 12, and opening it sends the read request for that id.
        TestSupport.button(v, "btnCell", 1).onClick.Invoke();
        Assert.True(wm.isWindowOpen("WindowSingleMailInfo"));
        Assert.Equal(12, peer.expect<ReqReadMail>().mailId);
    }

    static PlayerForFriendInfo player(long id, string name)
    {
        return new PlayerForFriendInfo { roleId = id, name = name, level = 3, state = 1, headIcon = 1 };
    }

    [Fact]
    public void FriendListsShownAndRequestsSent()
    {
        ResFriendInfo res = new ResFriendInfo();
        res.friends.Add(player(21, "ann"));
        res.friends.Add(player(22, "bob"));
        res.reqAdds.Add(player(31, "cid"));
        res.reqAdds.Add(player(32, "dan"));
        peer.reply(res);
        // Waits for both requests, not just a non-null list, because the list is already set by
        // the reply sent in mainScreen.
        TestSupport.pumpUntil(() => FriendService.Singleton.reqAddList != null && FriendService.Singleton.reqAddList.Count == 2);

        openScene("btn_friends", "WindowFriendMain");
        Transform v = view(UILayer.HUD, "WindowFriendMain");
        List<string> names = TestSupport.shown(v, "txtName");
        Assert.Contains("ann", names);
        Assert.Contains("bob", names);

        // Presses the second gift button, one of the two friends' rows.
        TestSupport.button(v, "btnGiveGold", 1).onClick.Invoke();
        Assert.True(peer.expect<ReqSendGift>().sendType == 1);

        TestSupport.button(v, "btnReqList").onClick.Invoke();
        Transform reqs = view(UILayer.Popup, "WindowFriendReqAddList");
        Assert.Contains("dan", TestSupport.shown(reqs, "txtName"));
        // The first Yes on the request list sends the one-key accept with isAccept set.
        TestSupport.button(reqs, "btnYes").onClick.Invoke();
        ReqAcceptFriendOneKey accept = peer.expect<ReqAcceptFriendOneKey>();
        Assert.True(accept.isAccept);
    }

    static ResChatInfoRes chat(long roleId, string name, string content)
    {
        ChatCellData data = new ChatCellData { type = ChatCellType.WORD };
        // roldId is the reply's own field name for the sender.
        data.playerData = new ChatPlayerData { roldId = roleId, name = name, headId = 1 };
        data.word = new ChatWordCellData { content = content };
        return new ResChatInfoRes { type = ChatType.WORLD, data = data };
    }

    [Fact]
    public void ChatShowsWorldChannelAndSendsChat()
    {
        ResFriendInfo friends = new ResFriendInfo();
        // gus is blacklisted before his message arrives, so the chat window must leave his "spam"
        // out while still listing eve and fay.
        friends.blackPeoples.Add(player(43, "gus"));
        peer.reply(friends);
        peer.reply(chat(41, "eve", "hello"));
        peer.reply(chat(43, "gus", "spam"));
        peer.reply(chat(42, "fay", "hi"));
        TestSupport.pumpUntil(() => ChatService.Singleton.getChatListByOnlyId(10000).Count >= 2);

        TestSupport.button(wm.getPanel(UILayer.HUD), "btnOpenChat").onClick.Invoke();
        // Opening the chat sends a read request, which is consumed here before the view is read.
        peer.expect<ReqChatRead>();
        Transform v = view(UILayer.Popup, "WindowMainChat");
        List<string> names = TestSupport.shown(v, "txtName");
        Assert.Contains("eve", names);
        Assert.Contains("fay", names);
        Assert.DoesNotContain("gus", names);

        TestSupport.button(v, "btnInput").onClick.Invoke();
        Transform input = view(UILayer.Popup, "WindowChatMessageNew");
        input.Find("inputContent").GetComponent<InputField>().text = "yo";
        TestSupport.button(input, "btnSend").onClick.Invoke();
        ReqSendChatInfo sent = peer.expect<ReqSendChatInfo>();
        Assert.Equal(ChatType.WORLD, sent.type);
        Assert.Equal("yo", sent.data.word.content);
        // Sending closes the input window.
        Assert.False(wm.isWindowOpen("WindowChatMessageNew"));
    }

    [Fact]
    public void MallOpensAfterReplyAndBuysItem()
    {
        TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_store");
        // The store button only asks for the mall (shop 0); the window waits for the sold-items
        // reply below.
        Assert.Equal(0, peer.expect<ReqOpenMall>().shopId);
        ResMallSoldItems res = new ResMallSoldItems();
        MallInfo mall = new MallInfo { shopId = (int)ShopType.Mall };
        mall.itemInfo.Add(new MallItemInfo { itemId = 1, surplus = -1 });
        mall.itemInfo.Add(new MallItemInfo { itemId = 2, surplus = -1 });
        res.mallInfoList.Add(mall);
        peer.reply(res);
        TestSupport.pumpUntil(() => wm.isWindowOpen("WindowMallStore"));
        Transform v = view(UILayer.HUD, "WindowMallStore");
        List<string> names = TestSupport.shown(v, "txtName");
        // The reply carries only item ids, so these names are table text for items 1 and 2.
        Assert.Contains("火焰少女", names);
        Assert.Contains("冰霜骑士", names);

        // The second buy button belongs to item 2, as the request's itemId confirms.
        TestSupport.button(v, "btnBuy", 1).onClick.Invoke();
        Transform buy = view(UILayer.Popup, "WindowBuyHeroOnMall");
        Assert.NotNull(buy);
        TestSupport.button(buy, "mBtnGoldBuy").onClick.Invoke();
        ReqBuyMallItem req = peer.expect<ReqBuyMallItem>();
        Assert.Equal(2, req.itemId);
        Assert.Equal((int)MoneyType.gold, req.priceType);
    }

    [Fact]
    public void DailyTasksListedAndAwardClaimed()
    {
        ResAllTaskInfo res = new ResAllTaskInfo();
        res.tasks.Add(new TaskInfo { taskId = 1, percent = 0, totalPercent = 5 });
        res.tasks.Add(new TaskInfo { taskId = 101, percent = 1, totalPercent = 1 });
        res.tasks.Add(new TaskInfo { taskId = 102, percent = 0, totalPercent = 3 });
        peer.reply(res);
        // Three tasks are sent but the daily list is expected to hold two, 101 and 102; task 1 is
        // not among them.
        TestSupport.pumpUntil(() => SingletonTemplate<TaskSystem>.Singleton.GetTask<DailyTask>(TaskType.Daily).GetTasksList().Count == 2);

        openScene("btn_task", "WindowTaskSystem");
        Transform v = view(UILayer.HUD, "WindowTaskSystem");
        // A null event is enough to switch to the Daily tab and show its child view.
        v.Find("com_MainTag/Daily").GetComponent<UGUITab>().OnPointerClick(null);
        v = v.Find("WindowDailyTask");
        // The task waiting to be claimed is listed first.
        Assert.Equal(new[] { "完成3场对战", "赢得1场对战" }, TestSupport.shown(v, "txtTaskExplain"));
        // Progress reads percent over totalPercent: task 101 is 1/1 and task 102 is 0/3.
        Assert.Equal(new[] { "1/1", "0/3" }, TestSupport.shown(v, "txtProgress"));
        // The first Get button belongs to the finished task 101, which is listed first.
        TestSupport.button(v, "btnGet", 0).onClick.Invoke();
        Assert.Equal(101, peer.expect<ReqOpenAward>().taskId);
    }
}
