using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Xunit;

// The UI framework through WindowManager: the root from "globalui", registration, and a first-commit
// window (WindowPopup) opened, re-opened, clicked and closed.
[Collection("engine")]
public class UiFrameworkTests
{
    WindowManager wm;

    public UiFrameworkTests()
    {
        EngineLoop.Reset();
        wm = new WindowManager();
        wm.initAllWindows();
    }

    static Hashtable popup(string title, UnityAction yes)
    {
        Hashtable hash = new Hashtable();
        hash.Add("Title", title);
        hash.Add("Content", "content");
        hash.Add("YES", yes);
        hash.Add("NO", null);
        hash.Add("leftBtnTxt", "ok");
        hash.Add("rightBtnTxt", "no");
        return hash;
    }

    [Fact]
    public void InitAllWindowsBuildsRootAndRegistersWindows()
    {
        Assert.Equal("PanelPopup", wm.getPanel(UILayer.Popup).name);
        Assert.Equal("PanelHUD", wm.getPanel(UILayer.HUD).name);
        Assert.NotNull(wm.UICamera);
        Assert.IsType<WindowPopup>(wm.getWindow("WindowPopup"));
        Assert.IsType<WindowMainScreen>(wm.getWindow("WindowMainScrene"));
        Assert.False(wm.hasWindowOnLayer(UILayer.Popup));
    }

    [Fact]
    public void OpenClickReopenAndClosePopup()
    {
        int yes = 0;
        wm.open("WindowPopup", popup("first", delegate { yes++; }), UILayout.Center, UILayer.Popup);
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

        // Opened again it gets a fresh view; repeatOpen on the open window shows the new parameter.
        wm.open("WindowPopup", popup("second", delegate { }), UILayout.Center, UILayer.Popup);
        wm.repeatOpen("WindowPopup", popup("third", delegate { }), UILayout.Center, UILayer.Popup);
        view = wm.getPanel(UILayer.Popup).Find("WindowPopup");
        Assert.Equal("third", view.Find("txtTitle").GetComponent<Text>().text);
        wm.close("WindowPopup");
        Assert.False(wm.isWindowOpen("WindowPopup"));
    }
}
