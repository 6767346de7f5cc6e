using UnityEngine;

/// <summary>
/// 匹配界面状态: entered with the ResMatchRoles that GlobalServerMessageListener received, which
/// the ready screen shows.
/// </summary>
public class GameMacthState : GameBaseState
{
    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowReadyScreen, obj, UILayout.Center, UILayer.HUD);
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowReadyScreen);
    }
}
