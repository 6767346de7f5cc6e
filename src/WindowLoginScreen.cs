/*
 * Drives the login screen through two panels. onShow shows the login-button group and hides the
 * enter-game panel, and a successful account login swaps the panels and binds the displayed
 * server. When a server connection succeeds, the player logs in with the stored user id and token,
 * and the heartbeat starts. The player-info reply initializes PlayerInfo and, when reConnectState
 * is 0, loads the main UI scene. Failed or timed-out connections show a tip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WindowLoginScreen : BaseUIWindow
{
    UILoginBtnGroup btnGroup;
    UIEnterGame enterGame;
    protected override void cacheComponents()
    {
        base.cacheComponents();

        // Both panels wrap child UIInterface objects found by name, so those names must exist in
        // the window.
        UIInterface ins_LoginBtnGroup = getComponent<UIInterface>("ins_LoginBtnGroup");
        btnGroup = new UILoginBtnGroup(ins_LoginBtnGroup, this);

        UIInterface ins_EnterGame = getComponent<UIInterface>("ins_EnterGame");
        enterGame = new UIEnterGame(ins_EnterGame, this);
    }
    protected override void addListeners()
    {
        base.addListeners();
        // The login success event is the same one that closes the ID login and register windows, so this
        // screen switches panels on any successful login.
        SingletonTemplate<GED>.Singleton.ED.addListener((int)EventId.LoginServerSucess, setDefService);
        MessageUtils.addNetworkListener((int)MHeroMsgID.M_CONNECT_SUCCESS, connectCallback);
        MessageUtils.addNetworkListener((int)MHeroMsgID.M_CONNECT_FAILED, connectFailed);
        MessageUtils.addNetworkListener((int)MHeroMsgID.M_CONNECT_TIMEOUT, connectFailed);

        SingletonTemplate<GED>.Singleton.ED.addListener(101004, recordLastService);
    }
    /// <summary>
    /// Listeners are removed here rather than in removeListeners, and each one added in
    /// addListeners has a matching removal in this method.
    /// </summary>
    protected override void clearComponents()
    {
        base.clearComponents();
        SingletonTemplate<GED>.Singleton.ED.removeListener((int)EventId.LoginServerSucess, setDefService);
        MessageUtils.removeNetworkListener((int)MHeroMsgID.M_CONNECT_SUCCESS, connectCallback);
        MessageUtils.removeNetworkListener((int)MHeroMsgID.M_CONNECT_FAILED, connectFailed);
        MessageUtils.removeNetworkListener((int)MHeroMsgID.M_CONNECT_TIMEOUT, connectFailed);

        SingletonTemplate<GED>.Singleton.ED.removeListener(101004, recordLastService);
    }



    protected override void onShow()
    {
        base.onShow();
        ShowGameNotify();
        btnGroup.Init();
        enterGame.SetActive(false);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 10301);
        SingletonTemplate<PopoTDMrg>.Singleton.codingGameInit(5f);
        bindProperty(SingletonTemplate<LoginService>.Singleton.obs_resPlayerInfo, resPlayerInfo, false);
    }

    /// <summary>
    /// The null default lets this method serve both as an event handler and as a direct call.
    /// </summary>
    void setDefService(BaseEvent e = null)
    {
        SingletonTemplate<PopoTDMrg>.Singleton.codingGameInit(6f);
        enterGame.SetActive(true);
        btnGroup.SetActive(false);
        enterGame.Init();

        // Loads the last entered server's id and the service to display before binding, and the
        // true flag pushes the current value to the panel immediately.
        SingletonTemplate<ServiceListManager>.Singleton.getLoginedServiceId();
        SingletonTemplate<ServiceListManager>.Singleton.getLoginShowService();
        bindProperty(SingletonTemplate<ServiceListManager>.Singleton.LoginShowService, enterGame.setService, true);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(GameEvent.COLLECT_GAME_EVENT, 10701);
    }

    void connectCallback(RMessage rMsg)
    {
        Logger.dbg("服务器连接成功,正在登录");
        SingletonTemplate<LoginService>.Singleton.reqLogin(SingletonTemplate<PlayerInfo>.Singleton.userId, SingletonTemplate<PlayerInfo>.Singleton.token);
        // The heartbeat starts right after the login request is sent, and only on a successful
        // connection.
        SingletonTemplate<HeartBeatManager>.Singleton.Init();
    }

    void connectFailed(RMessage rMsg)
    {
        SingletonTemplate<PublicWindowManager>.Singleton.openTipWindow(1046);
    }

    void resPlayerInfo(Message.ResPlayerInfo res)
    {
        SingletonTemplate<PlayerInfo>.Singleton.Init(res);
        SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101016, null);
        // Only state 0 is handled; any other value leaves the player on this screen.
        switch (res.reConnectState)
        {
            case 0:
                SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Main);
                break;
        }
    }

    void recordLastService(BaseEvent e)
    {
        // Stores the id field of the currently displayed server as the last used one.
        SingletonTemplate<ServiceListManager>.Singleton.setLastServiceID(SingletonTemplate<ServiceListManager>.Singleton.LoginShowService.getProperty().HashToString("id"));
    }


    static bool isShowGameNotify = false;
    /// <summary>
    /// Opens the game notice at most once per app run because of the static flag, and not at all
    /// when the global bean's int parameter is 0. Nothing in this window writes the gameNotify key.
    /// </summary>
    void ShowGameNotify()
    {
        if (BeanFactory.getGlobalBean(1117).t_int_param == 0)
        {
            return;
        }
        if (isShowGameNotify)
        {
            return;
        }
        isShowGameNotify = true;

        // -1 never equals a day of the month, so a missing key always opens the notice. With a
        // stored 14, today being the 15th opens it and today being the 14th skips it.
        int day = -1;
        if (PlayerPrefs.HasKey("gameNotify"))
        {
            day = PlayerPrefs.GetInt("gameNotify");
        }

        if (System.DateTime.Now.Day != day)
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowGameNotify, null, UILayout.Center, UILayer.Popup);
        }
    }
}
