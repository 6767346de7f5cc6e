using System.Collections.Generic;
using Message;
using UnityEngine;
using Xunit;

// The lobby's jobs from the main screen, each opened by its button (or its task jump) as the player
// opens it, against a loopback game server: sign-in, the VIP card, sharing, ranking, heroes and skins,
// runes and the team.
[Collection("engine")]
public class LobbyJobTests
{
    static GamePeer lobby()
    {
        return TestSupport.mainScreen(new ResPlayerInfo { roleId = 7, name = "me", level = 1, headId = 1, gold = 100000, diamond = 100000, rmb = 100000, guideOver = true });
    }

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
            ResSignInfo info = new ResSignInfo { curDay = 2 };
            info.signInfo.Add(new SignInfo { id = 1, state = 1 });
            info.signInfo.Add(new SignInfo { id = 2, state = 0 });
            peer.reply(info);
            TestSupport.pumpUntil(() => SigninSystem.Singleton.curDay == 2);
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_sin");
            waitOpen("WindowSigninToday");
            TestSupport.click(UILayer.Popup, "WindowSigninToday/com_DailySignBox/btnSignin");
            Assert.Equal(0, peer.expect<ReqSign>().type);
        }
    }

    [Fact]
    public void VipCardIsBought()
    {
        using (GamePeer peer = lobby())
        {
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_VipCard");
            waitOpen("WindowVipCard");
            TestSupport.click(UILayer.Popup, "WindowVipCard/itfWeekCard/btnBuy");
            Assert.True(peer.expect<ReqBuyCard>().type > 0);
        }
    }

    [Fact]
    public void ShareWithoutSignedInPlatformShowsItsFailure()
    {
        using (GamePeer peer = lobby())
        {
            TaskSystem.Singleton.jumpScene((int)TaskJumpType.分享);
            waitOpen("WindowShareUI");
            TestSupport.click(UILayer.Popup, "WindowShareUI/mBtnWx");
            Transform root = WindowManager.Singleton.getPanel(UILayer.Popup).root;
            TestSupport.pumpUntil(() => TestSupport.shown(root, "txtContent").Contains("分享失败"));
            Assert.Contains("分享失败", TestSupport.shown(root, "txtContent"));
        }
    }

    [Fact]
    public void RankingAsksForTheFirstList()
    {
        using (GamePeer peer = lobby())
        {
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_Rank ");
            waitOpen("WindowRankingList");
            peer.expect<ReqGetRank>();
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
            Assert.Contains(BeanFactory.getHeroBean(101).t_name, TestSupport.shown(view, "txtName"));
        }
    }

    [Fact]
    public void RunesOpen()
    {
        using (GamePeer peer = lobby())
        {
            TestSupport.click(UILayer.HUD, "WindowMainScrene/btn_rune");
            waitOpen("WindowRuneSys");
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
            Assert.False(peer.expect<ReqStartTeam>().again);
        }
    }
}
