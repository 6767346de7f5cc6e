using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// loading阶段: loads GameManager.CurrentScene, then enters GameManager.NextState with the
/// parameter this state was entered with. Server data is not handled here.
/// </summary>
public class GameLoadingState : GameBaseState
{
    object mParam;

    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        mParam = obj;
        GameManager gm = SingletonBehaviour<GameManager>.Singleton;
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowLoading, null, UILayout.Center, UILayer.Loading);
        gm.StartCoroutine(loadScene(gm.CurrentScene));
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
