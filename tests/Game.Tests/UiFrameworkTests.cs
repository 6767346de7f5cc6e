using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The UI framework through WindowManager: a first-commit window (WindowPopup) opened as the program
// opens it (PublicWindowManager), clicked and closed.
[Collection("engine")]
public class UiFrameworkTests
{
    WindowManager wm;

    public UiFrameworkTests()
    {
        wm = TestSupport.freshScene();
    }

    [Fact]
    public void PopupConfirmsClosesAndTogglesShut()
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

        // Opened again it gets a fresh view; a second call while it is open only closes it.
        PublicWindowManager.Singleton.openPopWindow("content", delegate { }, null, "ok", "no", "second");
        Assert.Equal("second", wm.getPanel(UILayer.Popup).Find("WindowPopup/txtTitle").GetComponent<Text>().text);
        PublicWindowManager.Singleton.openPopWindow("content", delegate { }, null, "ok", "no", "third");
        Assert.False(wm.isWindowOpen("WindowPopup"));
    }
}
