/*
 * Wires the five login buttons of a view when it is built. Guest, WeChat and QQ go straight to the
 * login manager. Account login and register each open a popup window unless that window is already
 * open. Init only shows the panel.
 */
using UnityEngine.UI;

/// <summary>
/// Login screen's first panel: guest login, account login (WindowIDLoginGame), register
/// (WindowRegisterGame) and the WeChat / QQ logins.
/// </summary>
public class UILoginBtnGroup : UIInterfaceItem
{
    Button mBtnGuest;
    Button mBtnIDLogin;
    Button mBtnRegister;
    Button mBtnWeChat;
    Button mBtnQQ;

    public UILoginBtnGroup(UIInterface ins, BaseWindow window) : base(ins, window)
    {
        mBtnGuest = getComponent<Button>("btnGuest");
        mBtnIDLogin = getComponent<Button>("btnIDLogin");
        mBtnRegister = getComponent<Button>("btnRegister");
        mBtnWeChat = getComponent<Button>("btnWeChat");
        mBtnQQ = getComponent<Button>("btnQQ");
        addButtonListener(mBtnGuest, onBtnGuestClick);
        addButtonListener(mBtnIDLogin, onBtnIDLoginClick);
        addButtonListener(mBtnRegister, onBtnRegisterClick);
        // The login manager's methods are passed as listeners directly, so the singleton is
        // resolved once, when the panel is built, not on each click.
        addButtonListener(mBtnWeChat, SingletonTemplate<LoginManager>.Singleton.reqWeChatLogin);
        addButtonListener(mBtnQQ, SingletonTemplate<LoginManager>.Singleton.reqQQLogin);
    }

    public override void Init(object param = null)
    {
        SetActive(true);
    }

    void onBtnGuestClick()
    {
        SingletonTemplate<LoginManager>.Singleton.guestLogin();
    }

    void onBtnIDLoginClick()
    {
        // The open check keeps repeated clicks from opening a second copy of the window.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowIDLoginGame))
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowIDLoginGame, null, UILayout.Center, UILayer.Popup);
    }

    void onBtnRegisterClick()
    {
        // false: a new account, not binding the guest one.
        if (!SingletonTemplate<WindowManager>.Singleton.isWindowOpen(WinNames.WindowRegisterGame))
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowRegisterGame, false, UILayout.Center, UILayer.Popup);
    }
}
