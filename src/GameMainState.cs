using UnityEngine;

/// <summary>
/// 主界面状态: the main screen with the player's money bar.
/// </summary>
public class GameMainState : GameBaseState
{
    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        SingletonTemplate<WindowManager>.Singleton.openRoot(WinNames.WindowMainScrene, obj, UILayout.Center, UILayer.HUD);
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowMainScrene);
    }
}
