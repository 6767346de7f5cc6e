/*
 * Each test builds a logged-in lobby with lobby() and scripts the server side through the returned
 * GamePeer. peer.reply pushes a server message into the client, and peer.expect takes the next
 * request the client sent. TestSupport.click and TestSupport.button press the UI, and pumpUntil
 * runs engine frames until a condition holds. The windows, services and singletons live in one
 * shared engine, which is why the class sits in the "engine" xUnit collection and its tests run
 * one at a time. Disposing the peer at the end of each using block closes that test's connection.
 */
using System.Collections.Generic;
using System.Linq;
using Com.Proto;
using Message;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The lobby's jobs from the main screen, each opened by its button (or its task jump) as the player
// opens it, against a loopback game server: sign-in, the VIP card, sharing, ranking, heroes and skins,
// runes, the settings and the CD key, an offline friend's private chat, and the team (its start and its lobby's chat).
[Collection("engine")]
public class LobbyJobTests
{
    /// <summary>
    /// Player id 7 is the player's own role id, and the team tests reuse it for the leader's member
    /// entry; the large gold, diamond and rmb amounts keep purchases from failing for lack of
    /// funds.
    /// </summary>
    static GamePeer lobby()
    {
        return TestSupport.mainScreen(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, gold = 100000, diamond = 100000, rmb = 100000, guideOver = true });
    }

    /// <summary>
    /// The assert makes the test fail right here if pumping ends without the window having opened.
    /// </summary>
    static void waitOpen(string window)
    {
        TestSupport.pumpUntil(() => WindowManager.Singleton.isWindowOpen(window));
        Assert.True(WindowManager.Singleton.isWindowOpen(window));
    }

    [Fact]
    public void SignInTodaySendsTheSign()
    {
        using (GamePeer peer = lobby())
        {
            // Day 1 is marked signed (state 1) and day 2 unsigned (state 0), with the current day
            // set to 2, so the sign button has an open day to act on.
            ResSignInfo info = new ResSignInfo { curDay = 2 };
            info.signInfo.Add(new SignInfo { id = 1, state = 1 });
            info.signInfo.Add(new SignInfo { id = 2, state = 0 });
            peer.reply(info);
            // Waiting for the sign-in system to record the reply before clicking lets the window
            // open on the received days rather than on empty data.
            TestSupport.pumpUntil(() => SigninSystem.Singleton.curDay == 2);
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_sin");
            waitOpen("WindowSigninToday");
            TestSupport.click(UILayer.Popup, "WindowSigninToday/com_DailySignBox/btnSignin");
            // The sign request for today is expected to carry type 0.
            Assert.Equal(0, peer.expect<ReqSign>().type);
        }
    }

    [Fact]
    public void BoughtVipCardShowsItsDaysLeft()
    {
        using (GamePeer peer = lobby())
        {
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_VipCard");
            waitOpen("WindowVipCard");
            TestSupport.click(UILayer.Popup, "WindowVipCard/itfWeekCard/btnBuy");
            ReqBuyCard buy = peer.expect<ReqBuyCard>();
            // The card type is read from the outgoing request and echoed in the reply, so
            // whichever card the week-card button buys is the one the reply reports as having 30
            // days.
            Assert.True(buy.type > 0);
            ResCardInfo res = new ResCardInfo { op = 1 };
            res.cards.Add(new VipCardInfo { type = buy.type, day = 30 });
            peer.reply(res);
            Transform week = WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowVipCard/itfWeekCard");
            TestSupport.pumpUntil(() => week.Find("com_GetCompent").gameObject.activeSelf);
            // Language entry 952 is a format string, and the day count of 30 is filled into it,
            // which is the text the day label must show.
            Assert.Equal(string.Format(BeanFactory.getLanguageContent(952), 30), week.Find("txtDay").GetComponent<UnityEngine.UI.Text>().text);
        }
    }

    [Fact]
    public void ShareWithoutSignedInPlatformShowsItsFailure()
    {
        using (GamePeer peer = lobby())
        {
            // The share window is reached through the task system's jump, not a main-screen
            // button.
            TaskSystem.Singleton.jumpScene((int)TaskJumpType.分享);
            waitOpen("WindowShareUI");
            // The channel's row allows sharing, so the WeChat buttons show.
            Assert.True(WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowShareUI/mBtnWx").gameObject.activeSelf);
            TestSupport.click(UILayer.Popup, "WindowShareUI/mBtnWx");
            Transform root = WindowManager.Singleton.getPanel(UILayer.Popup).root;
            // The failure tip can appear under any window, so the search covers every txtContent
            // under the popup panel's root transform.
            TestSupport.pumpUntil(() => TestSupport.shown(root, "txtContent").Contains("分享失败"));
            Assert.Contains("分享失败", TestSupport.shown(root, "txtContent"));
        }
    }

    [Fact]
    public void RankingListsTheFirstGroupUnderItsStatColumns()
    {
        using (GamePeer peer = lobby())
        {
            // The path is kept exactly as written here, including its trailing space.
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_Rank ");
            waitOpen("WindowRankingList");
            // Opening the ranking window sends a rank request for type 1, and the reply answers
            // that same type.
            Assert.Equal(1, peer.expect<ReqGetRank>().type);
            ResRanks res = new ResRanks { type = 1 };
            // The args "12_30" carry two stat values, which the view splits across two columns: 12
            // under the first heading and 30 under the second.
            res.ranks.Add(new RankerInfo { roleId = 9, rankId = 1, name = "Ann", headId = 1, args = "12_30" });
            peer.reply(res);
            Transform v = WindowManager.Singleton.getPanel(UILayer.HUD).Find("WindowRankingList");
            TestSupport.pumpUntil(() => TestSupport.shown(v, "mTxtStr1").Contains("12"));

            Assert.Equal(new[] { "等级" }, TestSupport.shown(v, "txtStr1"));
            Assert.Equal(new[] { "胜场" }, TestSupport.shown(v, "txtStr2"));
            Assert.Contains("30", TestSupport.shown(v, "mTxtStr2"));
            // One main tab a rank group.
            Assert.Equal(GameDataManager.Instance.t_rankContainer.getList().Select(b => b.t_group).Distinct().Count(), v.Find("com_MainTag").childCount);
        }
    }

    [Fact]
    public void HeroesAreListed()
    {
        using (GamePeer peer = lobby())
        {
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_charcter");
            waitOpen("WindowHeroAttribute");
            Transform view = WindowManager.Singleton.getPanel(UILayer.HUD).Find("WindowHeroAttribute");
            // Hero 101's table name must be among the shown names.
            Assert.Contains(BeanFactory.getHeroBean(101).t_name, TestSupport.shown(view, "txtName"));
        }
    }

    [Fact]
    public void OfflineFriendsChatTagIsGreyed()
    {
        using (GamePeer peer = lobby())
        {
            ResFriendInfo res = new ResFriendInfo();
            // Friend 31 is sent as offline, and that state is what the chat tag later shows.
            res.friends.Add(new PlayerForFriendInfo { roleId = 31, name = "away", level = 3, state = (int)PlayerState.Offline, headIcon = 1 });
            peer.reply(res);
            // The friends window is opened only after the friend service knows the friend, so the
            // chat tag is built from that entry.
            TestSupport.pumpUntil(() => FriendService.Singleton.getPlayerIsMyFriend(31));
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_friends");
            waitOpen("WindowFriendMain");
            // The chat button is found by name under the friends window and invoked directly.
            TestSupport.button(WindowManager.Singleton.getPanel(UILayer.HUD).Find("WindowFriendMain"), "btnChat").onClick.Invoke();
            waitOpen("WindowMainChat");
            Transform tags = WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowMainChat/ContainerTag");
            Image head = tags.GetComponentsInChildren<Image>().Single(i => i.name == "imgHead");
            // A head colour other than white is how the test recognises the greyed, offline tag.
            Assert.NotEqual(Color.white, head.color);
        }
    }

    static List<string> tips()
    {
        // Every txtContent under the root of the notice panel's hierarchy, which is where tips
        // appear.
        return TestSupport.shown(WindowManager.Singleton.getPanel(UILayer.Notice).root, "txtContent");
    }

    [Fact]
    public void SettingsKeepAToggleAndCDKeyIsSentAndAnswered()
    {
        using (GamePeer peer = lobby())
        {
            Transform hud = WindowManager.Singleton.getPanel(UILayer.HUD);
            TestSupport.button(hud, "btn_setting").onClick.Invoke();
            waitOpen("WindowSystemSetting");
            Transform setting = WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowSystemSetting");
            // Nothing saved yet: push shows on.
            Assert.True(setting.Find("com_BoxTog").GetComponent<Toggle>().isOn);
            // The left-hand toggle is switched on so the test can check it survives the window
            // being closed and reopened.
            setting.Find("com_useLeft").GetComponent<Toggle>().isOn = true;
            TestSupport.button(setting, "btnClose").onClick.Invoke();
            Assert.False(WindowManager.Singleton.isWindowOpen("WindowSystemSetting"));
            // Unity's overloaded == reports a destroyed object as null, so this waits until the
            // old window object is actually gone.
            TestSupport.pumpUntil(() => setting == null);
            TestSupport.button(hud, "btn_setting").onClick.Invoke();
            // The window is looked up straight after the click, so the test relies on the reopen
            // being immediate.
            setting = WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowSystemSetting");
            Assert.True(setting.Find("com_useLeft").GetComponent<Toggle>().isOn);

            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_gift");
            waitOpen("WindowCDKey");
            Transform cd = WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowCDKey");
            // With the input field still empty, pressing the button only shows tip 1058 and sends
            // nothing.
            TestSupport.button(cd, "mBtnGet").onClick.Invoke();
            Assert.Contains(BeanFactory.getLanguageContent(1058), tips());
            cd.Find("mCom_InputField").GetComponent<InputField>().text = "GIFT2024";
            TestSupport.button(cd, "mBtnGet").onClick.Invoke();
            // Once text is typed, the same button sends the entered code unchanged.
            Assert.Equal("GIFT2024", peer.expect<ReqUseCode>().code);
            peer.reply(new ResUseCode { result = true });
            // A true result from the server brings up tip 1056.
            TestSupport.pumpUntil(() => tips().Contains(BeanFactory.getLanguageContent(1056)));
            Assert.Contains(BeanFactory.getLanguageContent(1056), tips());
        }
    }

    [Fact]
    public void RuneSlotsShowNoSelectionWhenTheScreenOpens()
    {
        using (GamePeer peer = lobby())
        {
            // The hero-level message gives the player hero 101, so the rune screen has a hero to
            // show.
            peer.reply(new ResUpdateHeroLevelInfo { heroId = 101, level = 1 });
            TestSupport.pumpUntil(() => PlayerInfo.Singleton.playerHero.HasHero(101));
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_rune");
            waitOpen("WindowRuneSys");
            Transform units = WindowManager.Singleton.getPanel(UILayer.HUD).Find("WindowRuneSys/ins_RuneUnitItems/units");
            Assert.Contains(units.GetComponentsInChildren<Transform>(), t => t.name == "btn_unit");
            // Slot buttons must exist, but none of them may carry the selection marker while
            // nothing has been chosen.
            Assert.DoesNotContain(units.GetComponentsInChildren<Transform>(), t => t.name == "obj_select");
        }
    }

    [Fact]
    public void TeamBattleStartsATeam()
    {
        using (GamePeer peer = lobby())
        {
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_match");
            waitOpen("WindowModelSelect");
            TestSupport.click(UILayer.Popup, "WindowModelSelect/btn_3v3");
            // A first start from mode select sends again = false.
            Assert.False(peer.expect<ReqStartTeam>().again);

            // The team made, and an online friend joining it at once: the friend is no longer offered an invite.
            ResFriendInfo friends = new ResFriendInfo();
            // State 1 marks this friend as online, in contrast to the offline state used in the
            // chat test.
            friends.friends.Add(new PlayerForFriendInfo { roleId = 31, name = "ace", level = 5, state = 1, headIcon = 1 });
            peer.reply(friends);
            ResTeamInfo team = new ResTeamInfo();
            team.members.Add(new TeamMemberInfo { roleId = 7, name = "me", isLeader = true, headIcon = 1 });
            // A team reply whose only member is the player, as leader, stands for the team just
            // made.
            peer.reply(team);
            bool refreshed = false;
            // The listener is added before the member reply so the event that reply raises is not
            // missed.
            GED.Singleton.ED.addListener(101074, e => refreshed = true);
            peer.reply(new ResAddTeamMember { member = new TeamMemberInfo { roleId = 31, name = "ace", headIcon = 1 } });
            waitOpen("WindowTeamFight");
            TestSupport.pumpUntil(() => refreshed);
            Assert.True(refreshed);
            Transform fight = WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowTeamFight");
            Assert.Contains("ace", TestSupport.shown(fight.Find("ContainerFriend"), "txtName"));
            // Once friend 31 is listed in ContainerFriend without an invite button, the member add
            // has removed the invite.
            Assert.DoesNotContain(fight.Find("ContainerFriend").GetComponentsInChildren<Button>(), b => b.name == "btnInvite");
        }
    }

    [Fact]
    public void ASecondTeamInviteIsTheOneAnswered()
    {
        using (GamePeer peer = lobby())
        {
            peer.reply(new ResTeamInvite { inviter = new TeamMemberInfo { roleId = 8, name = "Eight", headIcon = 1 } });
            waitOpen("WindowFightInvite");
            // The second invite arrives while the first invite's window is still open.
            peer.reply(new ResTeamInvite { inviter = new TeamMemberInfo { roleId = 9, name = "Nine", headIcon = 1 } });
            Transform v = WindowManager.Singleton.getPanel(UILayer.Popup).Find("WindowFightInvite");
            // The wait lasts until the open window shows the second inviter's name.
            TestSupport.pumpUntil(() => TestSupport.shown(v, "txtName").Contains("Nine"));
            TestSupport.button(v, "btnYes").onClick.Invoke();
            // Accepting answers the invite from 9, not the first one from 8.
            Assert.Equal(9, peer.expect<ReqIsAgreeInvite>().inviteId);
        }
    }

    [Fact]
    public void TeamLobbyChatSendsAndShowsTeamMessages()
    {
        using (GamePeer peer = lobby())
        {
            // What the server sends once a team is made (after ReqStartTeam, or an invite accepted).
            ResTeamInfo team = new ResTeamInfo();
            // A team info message on its own, without any ReqStartTeam, is enough to open the team
            // window.
            team.members.Add(new TeamMemberInfo { roleId = 7, name = "me", isLeader = true, headIcon = 1 });
            peer.reply(team);
            waitOpen("WindowTeamFight");
            Transform popup = WindowManager.Singleton.getPanel(UILayer.Popup);
            TestSupport.button(popup.Find("WindowTeamFight"), "btnOpenChat").onClick.Invoke();
            // The chat window is looked up right after the button press, with no wait in between.
            Transform v = popup.Find("WindowMainChat");
            TestSupport.button(v, "btnInput").onClick.Invoke();
            Transform input = popup.Find("WindowChatMessageNew");
            input.Find("inputContent").GetComponent<InputField>().text = "go";
            TestSupport.button(input, "btnSend").onClick.Invoke();
            ReqSendChatInfo sent = peer.expect<ReqSendChatInfo>();
            // Chat sent from the team lobby goes out as the TEAM chat type.
            Assert.Equal(ChatType.TEAM, sent.type);

            // The server's broadcast is simulated by echoing the sent type and data back to the
            // client.
            peer.reply(new ResChatInfoRes { type = sent.type, data = sent.data });
            // Shown lines are trimmed before comparing, so any whitespace around the text does not
            // matter.
            TestSupport.pumpUntil(() => TestSupport.shown(v, "txtContent").Any(t => t.Trim() == "go"));
            Assert.Contains("go", TestSupport.shown(v, "txtContent").Select(t => t.Trim()));
        }
    }
}
