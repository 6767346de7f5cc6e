using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The UI framework through WindowManager: a window (WindowPopup) opened as the program
// opens it (PublicWindowManager), clicked and closed; the wait window (WaitData) of a request left unanswered.
[Collection("engine")]
public class UiFrameworkTests
{
    WindowManager wm;

    public UiFrameworkTests()
    {
        wm = TestSupport.freshScene();
    }

    [Fact]
    public void PopupConfirmsOrCancelsClosingAndANewOneReplacesIt()
    {
        int yes = 0;
        PublicWindowManager.Singleton.openPopWindow("content", delegate { yes++; }, null, "ok", "no", "first");
        Assert.True(wm.isWindowOpen("WindowPopup"));
        Transform view = wm.getPanel(UILayer.Popup).Find("WindowPopup");
        Assert.Equal("first", view.Find("txtTitle").GetComponent<Text>().text);
        Assert.Equal("ok", view.Find("rightBtn/text").GetComponent<Text>().text);

        // The right button confirms: the callback runs and the window closes.
        view.Find("rightBtn").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, yes);
        Assert.False(wm.isWindowOpen("WindowPopup"));
        EngineLoop.Frame();
        Assert.False(wm.hasWindowOnLayer(UILayer.Popup));

        // Opened again it gets a fresh view; a second call while it is open shows the new one, whose
        // left button runs its "NO" callback and closes it.
        PublicWindowManager.Singleton.openPopWindow("content", delegate { }, null, "ok", "no", "second");
        Assert.Equal("second", wm.getPanel(UILayer.Popup).Find("WindowPopup/txtTitle").GetComponent<Text>().text);
        int no = 0;
        PublicWindowManager.Singleton.openPopWindow("content", delegate { }, delegate { no++; }, "ok", "no", "third");
        EngineLoop.Frame();
        view = wm.getPanel(UILayer.Popup).Find("WindowPopup");
        Assert.Equal("third", view.Find("txtTitle").GetComponent<Text>().text);
        view.Find("leftBtn").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, no);
        Assert.False(wm.isWindowOpen("WindowPopup"));
    }

    [Fact]
    public void WaitWindowWithoutReplyOffersLoginAfterTwentySeconds()
    {
        // A watched request, as SignInService registers its sign request, goes out and no reply comes.
        WaitData.Singleton.AddStartUpWait((int)OP.C2S.Sign);
        WaitData.Singleton.StartUp((int)OP.C2S.Sign);
        for (int i = 0; i < 60 && !wm.isWindowOpen("WindowWait"); i++) EngineLoop.Frame();
        Assert.True(wm.isWindowOpen("WindowWait"));
        for (int i = 0; i < 1300 && !wm.isWindowOpen("WindowPopup"); i++) EngineLoop.Frame();
        Assert.True(wm.isWindowOpen("WindowPopup"));
        Assert.False(wm.isWindowOpen("WindowWait"));
    }
}
