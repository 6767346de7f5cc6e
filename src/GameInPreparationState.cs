/*
 * Prepares a battle. On entry it starts loading the map described by a ResMapAllInfo, preloads
 * that map's background music clip and shows a loading window while it waits for the server's
 * start-battle message. When that message arrives, it enters Battle if the map has finished
 * loading. Otherwise it closes the connection and shows a popup whose two callbacks both load
 * UIScene into the Login state. Leaving removes the listener and closes the loading window.
 */
using UnityEngine;
using System.Collections;
using Message;

/// <summary>
/// 战斗准备状态
/// </summary>
public class GameInPreparationState : GameBaseState
{
    Hashtable battleStateData;
	public override void onEnter(object obj)
	{
        // A new table is made on each entry; its "BGM" entry becomes the Battle state's entry
        // data.
        battleStateData = new Hashtable();
        ResMapAllInfo data = obj as ResMapAllInfo;
        //开始加载地图数据和地图
        SingletonBehaviourTemp<MapLoder>.Singleton.StartLoadMap(data);
        Data.Beans.t_mapBean t_map = BeanFactory.getMapBean(data.mapId);
        SingletonBehaviour<AudioManager>.Singleton.loadClipBeforeLoadScene(t_map.BGM);
        battleStateData.Add("BGM",t_map.BGM);

        SingletonTemplate<MapService>.Singleton.obs_resStartBattle.addListener(resStartBattle);
        SingletonTemplate<WindowManager>.Singleton.open(WinNames.WindowBattleLoading, null, UILayout.Center, UILayer.Popup); 
	}

    void resStartBattle(Message.ResStartBattle res)
    {
        if (SingletonBehaviourTemp<MapLoder>.Singleton.loadFinished)//数据加载完毕，进入战斗状态
        {
            SingletonBehaviour<GameManager>.Singleton.changeState(GameManager.GameState.Battle, battleStateData);
        }
        else //加载失败，弹窗告诉玩家
        {
            SingletonTemplate<ConnectManager>.Singleton.Close();

            SingletonTemplate<PublicWindowManager>.Singleton.openPopWindow(959, 
                () =>
                {
                    SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
                },
                ()=>
                {
                    SingletonBehaviour<GameManager>.Singleton.loadScene("UIScene", GameManager.GameState.Login);
                }
               ,946,947,948);
        }
    }


    public override void onLeave(int stateID)
    {
        // This removal pairs with the addListener in onEnter, so a later start-battle message
        // cannot change state from here once this state has been left.
        SingletonTemplate<MapService>.Singleton.obs_resStartBattle.removeListener(resStartBattle);
        SingletonTemplate<WindowManager>.Singleton.close(WinNames.WindowBattleLoading); 
    }
}
