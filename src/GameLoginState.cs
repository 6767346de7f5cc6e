/*
 * Opens the login window and starts the saved login on entry; leaving closes both the login and
 * character creation windows.
 */
using UnityEngine;

/// <summary>
/// 登录状态: opens the login window and tries the saved login.
/// </summary>
public class GameLoginState : GameBaseState
{
    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowLogin, obj, UILayout.Center, UILayer.Popup);
        SingletonTemplate<LoginManager>.Singleton.autoLogin();
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowLogin);
        // LoginService.resNeedCreateRole may have swapped the login window for creation, so either
        // window can be open here.
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowCreateCharacter);
    }
}
