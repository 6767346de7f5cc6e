/*
 * Runs a robot-only mode popup whose three mode buttons each request a robot match from MapService
 * at once, with no function-switch check and no collect event.
 */
using System.Collections;

public class WindowModelSelectRobot : BaseUIWindow
{
    protected override void cacheComponents()
    {
        base.cacheComponents();
    }

    protected override void clearComponents()
    {
        base.clearComponents();
    }

    protected override void addListeners()
    {
        base.addListeners();
        addButtonListener("btn_close", OnClickClose);
        addButtonListener("btn_help", OnClickHelp);
        addButtonListener("btn_1v1", OnClick1V1);
        addButtonListener("btn_3v3", OnClick3V3);
        addButtonListener("btn_random", OnClickRandom);

    }

    protected override void removeListeners()
    {
        base.removeListeners();
    }

    private void OnClickClose()
    {
        // Closing does not call onClose; it reloads UIScene with WindowPVE as the window to show.
        Hashtable data = new Hashtable();
        data.Add("ui", WinNames.WindowPVE);
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.UIScene, data);
    }

    private void OnClickHelp()
    {
    }

    private void OnClick1V1()
    {
        SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.SoloRobot);
    }

    private void OnClick3V3()
    {
        SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.TeamRobot);
    }

    private void OnClickRandom()
    {
        SingletonTemplate<MapService>.Singleton.reqMatch(ReqFightType.ChaosFightRobot);
    }
}
