using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// loading阶段: closes the last state's windows, loads GameManager.CurrentScene, then enters
/// GameManager.NextState with the parameter this state was entered with. Server data is not handled
/// here.
/// </summary>
public class GameLoadingState : GameBaseState
{
    object mParam;

    /// <summary>
    /// The screen before the current one, which the title bar's return button goes back to.
    /// </summary>
    static TitleReturnParam mLastUI;
    static TitleReturnParam mCurrentUI;

    public static TitleReturnParam GetLastUI()
    {
        return mLastUI;
    }

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        mParam = obj;
        GameManager gm = SingletonBehaviour<GameManager>.Singleton;
        recordUI(gm.NextState, obj);
        SingletonTemplate<WindowManager>.Singleton.closeAll();
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowLoading, null, UILayout.Center, UILayer.Loading);
        gm.StartCoroutine(loadScene(gm.CurrentScene));
    }

    static void recordUI(GameManager.GameState state, object param)
    {
        TitleReturnParam ui = new TitleReturnParam();
        ui.gameState = state;
        ui.param = param;
        Hashtable ht = param as Hashtable;
        ui.uiName = ht == null ? null : ht.HashToString("ui");
        mLastUI = mCurrentUI != null ? mCurrentUI : ui;
        mCurrentUI = ui;
    }

    IEnumerator loadScene(string sceneName)
    {
        yield return SceneManager.LoadSceneAsync(sceneName);
        GameManager gm = SingletonBehaviour<GameManager>.Singleton;
        gm.changeState(gm.NextState, mParam);
    }

    public override void onLeave(int stateID)
    {
        base.onLeave(stateID);
        mParam = null;
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowLoading);
    }
}
