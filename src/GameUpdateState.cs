using UnityEngine;

/// <summary>
/// 资源检查与更新状态: shows the update view, runs the version check, extraction and download,
/// then goes on to login.
/// </summary>
public class GameUpdateState : GameBaseState
{
    public override void onEnter(object obj)
    {
        base.onEnter(obj);
        // The progress view is a scene object that AssetsUpdateManager finds by type.
        if (Object.FindObjectOfType<WindowUpdateRes>() == null)
        {
            Object.Instantiate(Resources.Load<GameObject>("UI/WindowUpdateRes"));
        }
        SingletonBehaviourTemp<AssetsUpdateManager>.Singleton.Init(() =>
        {
            SingletonBehaviour<GameManager>.Singleton.changeState(GameManager.GameState.Login, null);
        });
    }
}
