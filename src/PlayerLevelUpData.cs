/*
 * Shows the level-up window once the battle state is over. SetData stores the level and schedules
 * LevelUp after 1 s in battle or 0.5 s otherwise. LevelUp re-schedules itself every second while
 * the state is still Battle, and opens WindowPlayerLevelUp with the stored level only outside it.
 */
using UnityEngine;

public class PlayerLevelUpData : SingletonTemplate<PlayerLevelUpData>
{

    private int curLevel;


    public void SetData(int level)
    {
        curLevel = level;

        //因为标题消失的动画时长是1s,所以要在1s后播放升级动画，否则两者会叠加
        if (SingletonBehaviour<GameManager>.Singleton.CurrentState == GameManager.GameState.Battle)
        {
            CoroutineManager.Singleton.delayedCall(1,LevelUp);
        }
        else
        {
            CoroutineManager.Singleton.delayedCall(0.5f, LevelUp);
        }
    }

    private void LevelUp()
    {
        //升级之前等待之前的提示UI都退出，关掉后再弹出
        if (SingletonBehaviour<GameManager>.Singleton.CurrentState == GameManager.GameState.Battle)//等待之前的提示UI都退出
        {
            CoroutineManager.Singleton.delayedCall(1, LevelUp);
        }
        else
        {
            SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowPlayerLevelUp, curLevel, UILayout.Center, UILayer.Popup);
        }
    }
}
