/*
 * Listens for server messages that matter in any game state and turns them into scene loads. Init
 * subscribes to MapService's map-info and match-roles observables. A map-info message fills in
 * BattingData and loads the Battle scene heading for InPreparation. A match-roles message loads
 * UIScene heading for Macth. GameManager forwards app pause and resume here, and they become
 * global events plus a back-page request.
 */
using System;
using System.Collections;
using UnityEngine;
using Message;

/// <summary>
/// 全局的服务器消息监听器 用来监听一些全局情况下需要处理的消息,例如 地图信息,匹配成功等
/// </summary>
public class GlobalServerMessageListener : SingletonTemplate<GlobalServerMessageListener>
{
    public void Init()
    {
        // Removing before adding means repeated Init calls leave exactly one subscription per
        // handler.
        SingletonTemplate<MapService>.Singleton.obs_resMapAllInfo.removeListener(resMapAllInfo);
        SingletonTemplate<MapService>.Singleton.obs_resMapAllInfo.addListener(resMapAllInfo);
        SingletonTemplate<MapService>.Singleton.obs_resMatchRoles.removeListener(resMatchRoles);
        SingletonTemplate<MapService>.Singleton.obs_resMatchRoles.addListener(resMatchRoles);

    }

    public void resMapAllInfo(ResMapAllInfo res)
    {
        // Ignored once the current scene is already "Battle". The string comparison is
        // case-sensitive.
        if (SingletonBehaviour<GameManager>.Singleton.CurrentScene.Equals("Battle")) return;
        BattingData.matchId = res.type;

        long roleId = SingletonTemplate<PlayerInfo>.Singleton.roleId;
        MapRole mapRole = null;
        // Finds the local player's own entry among the map roles by roleId. If there is no match,
        // level and exp fall back to 0.
        foreach (var item in res.roles)
        {
            if (roleId == item.roleId)
            {
                mapRole = item;
                break;
            }
        }
        if (mapRole != null)
        {
            Hashtable hash = SingletonTemplate<PlayerInfo>.Singleton.playerHero.GetHeroLevelInfo(mapRole.heroId);
            // The hero info table carries an "error" flag. When it is set, level and exp are
            // zeroed instead of read.
            if (!hash.HashToBool("error"))
            {
                BattingData.curUseHeroLevel = hash.HashToInt("level");
                BattingData.curUseHeroExp = hash.HashToInt("exp");
            }
            else{
                BattingData.curUseHeroLevel = 0;
                BattingData.curUseHeroExp = 0;
            }
        }
        else
        {
            BattingData.curUseHeroLevel = 0;
            BattingData.curUseHeroExp = 0;
        }
        // The whole message is passed on as the loading parameter, so the loading and preparation
        // states receive the map data.
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("Battle", GameManager.GameState.InPreparation, res);
    }
    private void resMatchRoles(ResMatchRoles res)
    {
        // A match message that arrives while already in Macth is dropped, so the match screen is
        // not reloaded.
        if (SingletonBehaviour<GameManager>.Singleton.CurrentState == GameManager.GameState.Macth) return;
        SingletonBehaviour<GameManager>.Singleton.loadSceneWithLoadingParam("UIScene", GameManager.GameState.Macth, res);
    }

    /// <summary>
    /// 收到程序的前后台切换
    /// </summary>
    /// <param name="paused"></param>
    public void OnApplicationPause(bool paused)
    {
        if (CoroutineManager.Singleton == null)
            return;

        if (!paused)
        {
            // On resume the event fires after a 0.5 second delay rather than at once.
            CoroutineManager.Singleton.delayedCall(0.5f, () => {
                SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101081, null);
            });          
        }
        else
        {
            // On pause the event fires immediately, and the back-page request is sent only while
            // the network reports a connection.
            SingletonTemplate<GED>.Singleton.ED.dispatchEvent(101080, null);
               
            //返回的请求判断
            bool connected = NetworkManager.Singleton.isConnected();
            if (!connected)
                return;
            SingletonTemplate<PlayerService>.Singleton.reqEnterBackPage();
        }
    }
}
